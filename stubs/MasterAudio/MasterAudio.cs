// Stand-in for Master Audio (DarkTonic.MasterAudio): no sound. Sounds are always ready; each play is
// counted by sound name, and a played sound's variation raises SoundFinished when its virtual clip of
// ClipLength engine seconds (plus the delay asked) has ended. Group volumes and bus pitches are recorded
// as asked (a fade records its target volume at once), and so is the mixer's mute switch. Everything is forgotten on EngineLoop.OnReset.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class SoundGroupVariation
    {
        public delegate void SoundFinishedEventHandler();
        public event SoundFinishedEventHandler SoundFinished;
        internal float EndsAt;
        internal void Finish() { SoundFinished?.Invoke(); }
    }

    public class PlaySoundResult
    {
        public bool SoundPlayed { get; internal set; }
        public SoundGroupVariation ActingVariation { get; internal set; }
    }

    public static class MasterAudio
    {
        static readonly Dictionary<string, int> Plays = new Dictionary<string, int>();
        static readonly Dictionary<string, float> Volumes = new Dictionary<string, float>();
        static readonly Dictionary<string, float> Pitches = new Dictionary<string, float>();
        static readonly List<SoundGroupVariation> Playing = new List<SoundGroupVariation>();

        static MasterAudio()
        {
            EngineLoop.OnFrame += Update;
            EngineLoop.OnReset += () => { Plays.Clear(); Volumes.Clear(); Pitches.Clear(); Playing.Clear(); LastSound = null; MixerMuted = false; };
        }

        /// <summary>Engine seconds every virtual clip lasts.</summary>
        public static float ClipLength { get; set; } = 2f;

        public static bool SoundsReady { get { return true; } }

        /// <summary>The mute switch of the whole mixer, as last set.</summary>
        public static bool MixerMuted { get; set; }

        /// <summary>How often each sound name was asked to play.</summary>
        public static IReadOnlyDictionary<string, int> PlayCounts { get { return Plays; } }
        /// <summary>The last volume asked for each sound group (SetGroupVolume, FadeSoundGroupToVolume).</summary>
        public static IReadOnlyDictionary<string, float> GroupVolumes { get { return Volumes; } }
        /// <summary>The last pitch asked for each bus (ChangeBusPitch).</summary>
        public static IReadOnlyDictionary<string, float> BusPitches { get { return Pitches; } }
        /// <summary>The name of the last sound asked to play.</summary>
        public static string LastSound { get; private set; }

        public static bool PlaySoundAndForget(string sType, float volumePercentage = 1, float? pitch = null,
            float delaySoundTime = 0, string variationName = null)
        {
            return Play(sType, delaySoundTime).SoundPlayed;
        }

        public static bool PlaySound3DAtVector3AndForget(string sType, Vector3 sourcePosition, float volumePercentage = 1,
            float? pitch = null, float delaySoundTime = 0, string variationName = null)
        {
            return Play(sType, delaySoundTime).SoundPlayed;
        }

        public static PlaySoundResult PlaySound3DAtVector3(string sType, Vector3 sourcePosition, float volumePercentage = 1,
            float? pitch = null, float delaySoundTime = 0, string variationName = null)
        {
            return Play(sType, delaySoundTime);
        }

        public static PlaySoundResult PlaySound3DAtTransform(string sType, Transform sourceTrans)
        {
            return Play(sType, 0);
        }

        public static void SetGroupVolume(string sType, float volumeLevel) { Volumes[sType] = volumeLevel; }

        public static void FadeSoundGroupToVolume(string sType, float newVolume, float fadeTime) { Volumes[sType] = newVolume; }

        public static void ChangeBusPitch(string busName, float pitch) { Pitches[busName] = pitch; }

        static PlaySoundResult Play(string sType, float delay)
        {
            Plays[sType] = Plays.TryGetValue(sType, out var n) ? n + 1 : 1;
            LastSound = sType;
            var variation = new SoundGroupVariation { EndsAt = Time.time + delay + ClipLength };
            Playing.Add(variation);
            return new PlaySoundResult { SoundPlayed = true, ActingVariation = variation };
        }

        static void Update()
        {
            var ended = Playing.Where(v => Time.time >= v.EndsAt - 1e-4f).ToList();
            Playing.RemoveAll(ended.Contains);
            foreach (var v in ended) v.Finish();
        }
    }
}
