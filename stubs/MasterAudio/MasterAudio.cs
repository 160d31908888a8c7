// Stand-in for Master Audio (DarkTonic.MasterAudio): no sound. Sounds are always ready; a played sound's
// variation raises SoundFinished when its virtual clip of ClipLength engine seconds (plus the delay asked)
// has ended. Volumes and pitches change nothing; the mixer's mute switch is kept as set. Everything is
// forgotten on EngineLoop.OnReset.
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
        static readonly List<SoundGroupVariation> Playing = new List<SoundGroupVariation>();

        static MasterAudio()
        {
            EngineLoop.OnFrame += Update;
            EngineLoop.OnReset += () => { Playing.Clear(); MixerMuted = false; };
        }

        /// <summary>Engine seconds every virtual clip lasts.</summary>
        const float ClipLength = 2f;

        public static bool SoundsReady { get { return true; } }

        /// <summary>The mute switch of the whole mixer, as last set.</summary>
        public static bool MixerMuted { get; set; }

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

        public static void SetGroupVolume(string sType, float volumeLevel) { }

        public static void FadeSoundGroupToVolume(string sType, float newVolume, float fadeTime) { }

        public static void ChangeBusPitch(string busName, float pitch) { }

        static PlaySoundResult Play(string sType, float delay)
        {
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
