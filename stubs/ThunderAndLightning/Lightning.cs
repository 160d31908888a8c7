// Stand-in for Thunder and Lightning (DigitalRuby.ThunderAndLightning): no bolts are drawn.
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
    public class LightningBoltParameters
    {
        public Vector3 Start, End;
        public int Generations;
        public float LifeTime, Delay, ChaosFactor, TrunkWidth, GlowIntensity, GlowWidthMultiplier, Forkedness,
            FadePercent, GrowthMultiplier;
        public System.Random Random;
    }

    public class LightningBoltScript : MonoBehaviour
    {
        /// <summary>Bolts asked for so far.</summary>

        public virtual void CreateLightningBolt(LightningBoltParameters p) { }
    }
}
