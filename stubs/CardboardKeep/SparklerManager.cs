// Stand-in for the CardboardKeep sparkler (CardboardKeep.SparklerManager): no particles; emits are
// counted by name and forgotten on EngineLoop.OnReset.
using System.Collections.Generic;
using UnityEngine;

namespace CardboardKeep
{
    public static class SparklerManager
    {
        static readonly Dictionary<string, int> Emits = new Dictionary<string, int>();

        static SparklerManager() { EngineLoop.OnReset += Emits.Clear; }

        /// <summary>How often each sparkler name was emitted.</summary>
        public static IReadOnlyDictionary<string, int> EmitCounts { get { return Emits; } }

        public static void Emit(string name, Vector3 position)
        {
            Emits[name] = Emits.TryGetValue(name, out var n) ? n + 1 : 1;
        }
    }
}
