// Stand-in for Thunder and Lightning (DigitalRuby.ThunderAndLightning): no bolts are drawn; the script
// only counts the bolts asked for.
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
        public int BoltCount { get; private set; }

        public virtual void CreateLightningBolt(LightningBoltParameters p) { BoltCount++; }
    }
}
