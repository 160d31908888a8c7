// Stand-in for Particle Playground (ParticlePlayground): no particles. A system is always ready and
// holds the settings it is given; its particle system object is the object it sits on.
using UnityEngine;

namespace ParticlePlayground
{
    public class PlaygroundParticlesC : MonoBehaviour
    {
        public bool emit;
        public bool loop;
        public float particleTimescale = 1;
        public float scale = 1;
        public Gradient lifetimeColor = new Gradient();

        GameObject _own;

        /// <summary>The object this component sits on (an object of its own when it sits on none).</summary>
        public GameObject particleSystemGameObject
        {
            get { return gameObject ?? (_own ??= new GameObject("PlaygroundParticles")); }
        }

        public bool IsReady() { return true; }
    }
}
