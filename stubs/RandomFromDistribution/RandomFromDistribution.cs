// Stand-in for RandomFromDistribution (global namespace): RandomRangeLinear draws from the linear
// distribution on [min, max] whose density has the given slope, by inverting its CDF. The uniform draw
// comes from UnityEngine.Random, so UnityEngine.Random.InitState makes it repeatable.
using System;

public static class RandomFromDistribution
{
    /// <summary>
    /// Density f(x) = a + slope * (x - min) on [min, max], a = 1/w - slope*w/2 with w = max - min, so
    /// it integrates to 1. The slope is clamped to [-2/w², 2/w²] so the density stays non-negative.
    /// </summary>
    public static float RandomRangeLinear(float min, float max, float slope = 0)
    {
        double w = max - min;
        if (w <= 0) return min;
        double limit = 2 / (w * w);
        double s = Math.Max(-limit, Math.Min(limit, slope));
        double a = 1 / w - s * w / 2;
        double u = UnityEngine.Random.value;
        // Solves s/2 t² + a t = u for t in [0, w], written so it holds for s = 0 and a = 0 too.
        double root = Math.Sqrt(Math.Max(0, a * a + 2 * s * u));
        double t = a + root > 0 ? 2 * u / (a + root) : 0;
        return (float)(min + Math.Max(0, Math.Min(w, t)));
    }
}
