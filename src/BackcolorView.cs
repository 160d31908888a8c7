/*
 * Drives the scene's background tint by rewriting the first two colour keys of the background
 * particles' lifetime gradient whenever the Backcolor state machine changes state. KernelLoaded
 * copies the gradient keys into working arrays, and every later recolour edits those arrays and
 * pushes them back with SetKeys. Alongside the per-state colours, UniRx timers run a
 * self-rescheduling spark loop that fires lightning bolts, smoke and camera shake in menu-like
 * states. They also run a fast flicker while a short-circuit is active and brief warning pulses
 * during BcTimeWarning. All these timers share the same key arrays, so whichever callback runs
 * last decides the visible colours.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;
using ParticlePlayground;
using uFrame.MVVM;
using DigitalRuby.ThunderAndLightning;
using uFrame.MVVM.Bindings;
using Invert.StateMachine;
using DG.Tweening;
using UniRx;
using System;

namespace BlockingFiveNamespace {
    
    public class BackcolorView : BackcolorViewBase {
        
        /// <summary>
        /// Palette used for gradient key 0 (the main tint) and key 1 (the second tint, often black)
        /// of the background particles.
        /// </summary>
        public static Color ColorMenu = new Color(0.29f, 0.3f, 0.32f, 1f);
        
        // menu: Color(0.29, 0.30, 0.32)
        
        public static Color ColorMatch = new Color(0.23f, 0.23f, 0.25f, 1f);
        
        // match: Color(0.23, 0.23, 0.25)
        public static Color ColorFlash1 = new Color(0.96f, 0.97f, 1f, 1f);
        
        // flash1: Color(0.96, 0.97, 1.00)
        public static Color ColorFlash2 = new Color(0.76f, 0.85f, 1f, 1f);
        
        // flash2: Color(0.76, 0.85, 1.00)
        public static Color ColorFlashBlue = new Color(0f, 0.38f, 1f, 1f);
        
        // flash_blue: Color(0.00, 0.38, 1.00)
        public static Color ColorBlockingA = new Color(0.8f, 0.3f, 0.1f, 1f);
        
        // blockingA: Color(0.80, 0.30, 0.10)
        public static Color ColorBlockingB = new Color(0.46f, 0.16f, 0.05f, 1f);
        
        // blockingB: Color(0.46, 0.16, 0.05)
        public static Color ColorWarning = new Color(0.77f, 0.06f, 0f, 1f);
        
        // warning: Color(0.77, 0.06, 0.00)
        public static Color ColorReview = new Color(0.01f, 0.24f, 0.26f, 1f);
        
        // review: Color(0.01, 0.24, 0.26)
        public static Color ColorGreen = new Color(0.1f, 0.29f, 0.11f, 1f);
        
        // green: Color(0.10, 0.29, 0.11)
        public static Color ColorYellow = new Color(0.48f, 0.37f, 0.02f, 1f);
        
        // yellow: Color(0.48, 0.37, 0.02)
        public static Color ColorBlack = new Color(0f, 0f, 0f, 1f);
        
        // black: Color(0, 0, 0)
        public static Color ColorWhite = new Color(1f, 1f, 1f, 1f);
        
        // white: Color(1, 1, 1)
        public static Color ColorIntro = new Color(0.12f, 0.13f, 0.14f, 1f);
        
        // intro: Color(0.12, 0.13, 0.14)
        public Camera GameCamera;
        
        /// <summary>
        /// Background particle system whose lifetimeColor gradient is the tint every state change
        /// and flash rewrites.
        /// </summary>
        public PlaygroundParticlesC BkgParticles;
        
        /// <summary>
        /// Working copy of the gradient colour keys, filled in KernelLoaded; only indices 0 and 1
        /// are ever changed, so the gradient needs at least two colour keys.
        /// </summary>
        private GradientColorKey[] _newLifetimeColorKeys;
        
        /// <summary>
        /// Alpha keys copied once in KernelLoaded and passed back unchanged with every SetKeys
        /// call.
        /// </summary>
        private GradientAlphaKey[] _newLifetimeAlphaKeys;
        
        /// <summary>
        /// Smoke emitter moved to each spark's end point; it is switched on per spark and switched
        /// off by the half-wait timer in TimeToNextSpark.
        /// </summary>
        public PlaygroundParticlesC SparkSmokeParticles;
        
        /// <summary>
        /// Lightning component looked up in Awake on this same GameObject and used by SparkBolt to
        /// create bolts.
        /// </summary>
        private LightningBoltScript _boltScript;
        
        /// <summary>
        /// True while a flicker flash is showing, so the next acting flicker tick returns to the
        /// menu colours instead of flashing again.
        /// </summary>
        private bool _isLitByShortcircuit;
        
        /// <summary>
        /// Recomputed on every state change; only BcMenu and BcReview allow Sparks to fire a bolt.
        /// </summary>
        private bool _isSparksOn;
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
        
        public override void KernelLoaded() {
            base.KernelLoaded();
            // The keys must be copied here before any state change runs, because every recolour
            // path indexes these arrays.
            _newLifetimeColorKeys = ((GradientColorKey[])(BkgParticles.lifetimeColor.colorKeys.Clone()));
            _newLifetimeAlphaKeys = ((GradientAlphaKey[])(BkgParticles.lifetimeColor.alphaKeys.Clone()));
            _newLifetimeColorKeys[0].color = BackcolorView.ColorMenu;
            BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
            // Starts the spark loop, which then keeps itself alive through TimeToNextSpark.
            this.TimeToNextSpark();
        }
        
        public void Awake() {
            _boltScript = this.gameObject.GetComponent<LightningBoltScript>();
        }
        
        /// <summary>
        /// Each branch sets emit off, writes the new tint into keys 0 and 1 and applies it. The
        /// coroutine then turns emission back on once the particles report ready. BcIdle and
        /// BcShortcircuit change nothing here; the short-circuit look comes from
        /// IsShortcircuitActiveChanged.
        /// </summary>
        public override void BackcolorStateChanged(State state) {
            _isSparksOn = ((state is BcMenu) 
                        || (state is BcReview));
            if ((state is BcIdle)) {
            }
            else if ((state is BcIntro)) {
                this.StartCoroutine(this.ActivateBkgParticles());
            }
            else if ((state is BcMenu)) {
                BkgParticles.emit = false;
                _newLifetimeColorKeys[0].color = BackcolorView.ColorMenu;
                _newLifetimeColorKeys[1].color = BackcolorView.ColorBlack;
                BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                this.StartCoroutine(this.ActivateBkgParticles());
            }
            else if ((state is BcMatch)) {
                // Finishes any tween with the id "TimeWarningIn" at once, so a warning animation
                // does not carry into the match colours.
                DG.Tweening.DOTween.Complete("TimeWarningIn", false);
                BkgParticles.emit = false;
                // Coming from BcBlockingAlert, the match colours are applied 0.4 s later, leaving
                // the blocking-alert tint visible briefly; otherwise they are applied at once.
                if ((Backcolor.BackcolorState.StateMachine.LastState is BcBlockingAlert)) {
                    UniRx.Observable.Timer(System.TimeSpan.FromSeconds(0.4f)).Subscribe(((long _) => {
                                _newLifetimeColorKeys[0].color = BackcolorView.ColorMatch;
                                _newLifetimeColorKeys[1].color = BackcolorView.ColorBlack;
                                BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                                this.StartCoroutine(this.ActivateBkgParticles());
                            }));
                }
                else {
                    _newLifetimeColorKeys[0].color = BackcolorView.ColorMatch;
                    _newLifetimeColorKeys[1].color = BackcolorView.ColorBlack;
                    BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                    this.StartCoroutine(this.ActivateBkgParticles());
                }
            }
            else if ((state is BcShortcircuit)) {
            }
            else if ((state is BcBlockingAlert)) {
                BkgParticles.emit = false;
                _newLifetimeColorKeys[0].color = BackcolorView.ColorBlockingA;
                _newLifetimeColorKeys[1].color = BackcolorView.ColorBlockingB;
                BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                this.StartCoroutine(this.ActivateBkgParticles());
            }
            else if ((state is BcTimeWarning)) {
                // Pulses the warning colour once per second for five ticks; DisposeWhenChanged
                // ties the subscription to the state machine, so leaving this state can stop the
                // remaining pulses.
                UniRx.Observable.Interval(System.TimeSpan.FromMilliseconds(1000)).Take(5).Subscribe(((long _) => {
                    this.TimeWarning();
                })).DisposeWhenChanged(Backcolor.BackcolorState.StateMachine);
            }
            else if ((state is BcWinline)) {
                BkgParticles.emit = false;
                _newLifetimeColorKeys[0].color = BackcolorView.ColorYellow;
                _newLifetimeColorKeys[1].color = BackcolorView.ColorWarning;
                BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                this.StartCoroutine(this.ActivateBkgParticles());
            }
            else if ((state is BcReview)) {
                BkgParticles.emit = false;
                _newLifetimeColorKeys[0].color = BackcolorView.ColorReview;
                _newLifetimeColorKeys[1].color = BackcolorView.ColorBlack;
                BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                this.StartCoroutine(this.ActivateBkgParticles());
            }
        }
        
        /// <summary>
        /// Polls once per frame until the particle system is ready; only then are loop and emit
        /// set, so setting them earlier has no lasting effect.
        /// </summary>
        private IEnumerator ActivateBkgParticles() {
            for (
            ; (BkgParticles.IsReady() == false); 
            ) {
                yield return null;
            }
            BkgParticles.loop = true;
            BkgParticles.emit = true;
        }
        
        /// <summary>
        /// Captures the current tint before overwriting it. The timer then restores those exact
        /// colours after Backcolor.TimeWarningActivator seconds, so each pulse returns to whatever
        /// tint was showing when it began.
        /// </summary>
        private void TimeWarning() {
            Color oldColor0 = _newLifetimeColorKeys[0].color;
            Color oldColor1 = _newLifetimeColorKeys[1].color;
            _newLifetimeColorKeys[0].color = BackcolorView.ColorWarning;
            _newLifetimeColorKeys[1].color = BackcolorView.ColorWarning;
            BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
            UniRx.Observable.Timer(System.TimeSpan.FromSeconds(Backcolor.TimeWarningActivator)).Subscribe(((long _) => {
                        _newLifetimeColorKeys[0].color = oldColor0;
                        _newLifetimeColorKeys[1].color = oldColor1;
                        BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                    }));
        }
        
        /// <summary>
        /// x is the delay in seconds before the short-circuit turns on and y the delay before it
        /// turns off, both counted from this call; for example (1, 3) gives two seconds of flicker.
        /// A zero vector is ignored, which also stops the reset in IsShortcircuitActiveChanged from
        /// scheduling new timers.
        /// </summary>
        public override void ShortcircuitActivatorChanged(Vector2 delayduration) {
            if ((delayduration == Vector2.zero)) {
                return;
            }
            UniRx.Observable.Timer(System.TimeSpan.FromSeconds(delayduration.x)).Subscribe(((long _) => {
                        Backcolor.IsShortcircuitActive = true;
                    }));
            UniRx.Observable.Timer(System.TimeSpan.FromSeconds(delayduration.y)).Subscribe(((long _) => {
                        Backcolor.IsShortcircuitActive = false;
                    }));
        }
        
        public override void IsShortcircuitActiveChanged(bool active) {
            if (active) {
                // Runs Flickering every 15 ms; the subscription is tied to the state machine
                // through DisposeWhenChanged, and Flickering itself returns early once the
                // short-circuit flag is false.
                UniRx.Observable.Interval(System.TimeSpan.FromMilliseconds(15)).Subscribe(((long _) => {
                            this.Flickering();
                        })).DisposeWhenChanged(Backcolor.BackcolorState.StateMachine);
            }
            else {
                // Clears the activator so a stale delay pair is not kept, then hands over to
                // ExecuteMatchBackcolor.
                Backcolor.ShortcircuitActivator = Vector2.zero;
                this.ExecuteMatchBackcolor();
            }
        }
        
        private void Flickering() {
            if ((Backcolor.IsShortcircuitActive == false)) {
                return;
            }
            // Draws below 0.9 do nothing, so only a minority of the 15 ms ticks change the colour.
            // A draw of 0.97 on an unlit tick shows Flash1, 0.92 shows Flash2, and the next acting
            // tick restores the menu colours.
            float probability = RandomFromDistribution.RandomRangeLinear(0.0f, 1.0f);
            if ((probability < 0.9f)) {
                return;
            }
            if (_isLitByShortcircuit) {
                _newLifetimeColorKeys[0].color = BackcolorView.ColorMenu;
                _newLifetimeColorKeys[1].color = BackcolorView.ColorBlack;
                BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                _isLitByShortcircuit = false;
            }
            else {
                if ((probability > 0.95f)) {
                    _newLifetimeColorKeys[0].color = BackcolorView.ColorFlash1;
                    _newLifetimeColorKeys[1].color = BackcolorView.ColorFlashBlue;
                    BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                }
                else {
                    _newLifetimeColorKeys[0].color = BackcolorView.ColorFlash2;
                    _newLifetimeColorKeys[1].color = BackcolorView.ColorFlashBlue;
                    BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                }
                _isLitByShortcircuit = true;
            }
        }
        
        /// <summary>
        /// When sparks are off, the loop only schedules the next attempt, so it keeps running
        /// through other states and resumes on return to BcMenu or BcReview.
        /// </summary>
        private void Sparks() {
            if ((_isSparksOn == false)) {
                this.TimeToNextSpark();
                return;
            }
            // Truncation yields 2 for any draw below 3, so a draw of exactly 3.0 is the only way
            // to get three bolts.
            int count = ((int)(RandomFromDistribution.RandomRangeLinear(2.0f, 3.0f)));
            float duration = RandomFromDistribution.RandomRangeLinear(0.08f, 0.15f);
            this.SparkBolt(count, duration);
            // Camera shake lasts three times the flash; for example a 0.12 s flash shakes for 0.36
            // s.
            Backcolor.GameCam.CameraShakeActivator = new Vector2(0f, (duration * 3f));
        }
        
        private void SparkBolt(int count, float duration) {
            Vector3 boltStart = (UnityEngine.Random.onUnitSphere * 1f);
            Vector3 boltEnd = (UnityEngine.Random.onUnitSphere * 0.5f);
            Backcolor.GameCam.SparkPosition = boltEnd;
            this.StartCoroutine(this.ActivateSparkSmokeParticles(boltEnd));
            MasterAudio.PlaySound3DAtVector3AndForget("Zap_v", boltStart);
            float boltDelay = 0.0f;
            System.Random random = new System.Random();
            // The duration is split evenly across bolts with a floor of one thirtieth of a second;
            // for example 0.12 s over 2 bolts gives 0.06 s each, and 0.08 s over 3 would be 0.0267
            // s, raised to 0.0333 s.
            float singleBoltDuration = Mathf.Max(0.033333335f, (duration / count));
            Color lightningColor = BackcolorView.ColorFlash2;
            // Longer flashes (over 0.1 s) use the brighter Flash1 tint; shorter ones use Flash2.
            if ((duration > 0.1f)) {
                lightningColor = BackcolorView.ColorFlash1;
            }
            _newLifetimeColorKeys[0].color = lightningColor;
            _newLifetimeColorKeys[1].color = BackcolorView.ColorFlashBlue;
            BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
            // count is decremented before the body runs. With 2 bolts, the first pass sees count 1
            // and gets the exact single duration. The second pass sees count 0 and gets 0.8 to 1.2
            // times it.
            for (
            ; (count-- > 0); 
            ) {
                LightningBoltParameters p = new LightningBoltParameters();
                p.Start = boltStart;
                p.End = boltEnd;
                p.Generations = 6;
                p.LifeTime = (count == 1) ? 
                            singleBoltDuration : 
                            (singleBoltDuration * ((((float)(random.NextDouble())) * 0.4f) + 0.8f));
                p.Delay = boltDelay;
                p.ChaosFactor = 0.2063492f;
                p.TrunkWidth = 0.012f;
                p.GlowIntensity = 0.7f;
                p.GlowWidthMultiplier = 2f;
                p.Forkedness = 0.15f;
                p.Random = random;
                p.FadePercent = 0.5f;
                p.GrowthMultiplier = 0f;
                _boltScript.CreateLightningBolt(p);
                // Each later bolt starts 0.4 to 1.2 single durations after the previous one; with
                // 0.06 s that is 0.024 to 0.072 s.
                boltDelay = (boltDelay + (singleBoltDuration * ((((float)(random.NextDouble())) * 0.8f) + 0.4f)));
            }
            // After 1.5 times the flash duration (0.18 s for 0.12 s), the state's own tint is
            // restored in BcMenu or BcReview. Elsewhere the flash colours remain until the next
            // state change. Either way the next spark is scheduled, keeping the loop going.
            UniRx.Observable.Timer(System.TimeSpan.FromSeconds((duration * 1.5f))).Subscribe(((long _) => {
                        if ((Backcolor.BackcolorState.StateMachine.CurrentState is BcMenu)) {
                            _newLifetimeColorKeys[0].color = BackcolorView.ColorMenu;
                            _newLifetimeColorKeys[1].color = BackcolorView.ColorBlack;
                            BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                        }
                        else {
                            if ((Backcolor.BackcolorState.StateMachine.CurrentState is BcReview)) {
                                _newLifetimeColorKeys[0].color = BackcolorView.ColorReview;
                                _newLifetimeColorKeys[1].color = BackcolorView.ColorBlack;
                                BkgParticles.lifetimeColor.SetKeys(_newLifetimeColorKeys, _newLifetimeAlphaKeys);
                            }
                        }
                        this.TimeToNextSpark();
                    }));
        }
        
        private void TimeToNextSpark() {
            float timeToWait;
            // BcReview waits 6 to 18 s between sparks; every other state waits 2 to 12 s.
            if ((Backcolor.BackcolorState.StateMachine.CurrentState is BcReview)) {
                timeToWait = RandomFromDistribution.RandomRangeLinear(6.0f, 18.0f);
            }
            else {
                timeToWait = RandomFromDistribution.RandomRangeLinear(2.0f, 12.0f);
            }
            UniRx.Observable.Timer(System.TimeSpan.FromSeconds(timeToWait)).Subscribe(((long _) => {
                        this.Sparks();
                    }));
            // The smoke from the previous spark is stopped halfway through the wait; for example
            // an 8 s wait stops it after 4 s.
            UniRx.Observable.Timer(System.TimeSpan.FromSeconds((timeToWait * 0.5f))).Subscribe(((long _) => {
                        SparkSmokeParticles.emit = false;
                    }));
        }
        
        /// <summary>
        /// Waits frame by frame for readiness, then moves the smoke emitter to the bolt's end point
        /// before enabling emission, so the smoke appears where the spark lands.
        /// </summary>
        private IEnumerator ActivateSparkSmokeParticles(Vector3 sparkDestination) {
            for (
            ; (SparkSmokeParticles.IsReady() == false); 
            ) {
                yield return null;
            }
            SparkSmokeParticles.particleSystemGameObject.transform.position = sparkDestination;
            SparkSmokeParticles.emit = true;
        }
    }
}
