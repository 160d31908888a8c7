/*
 * Plays a timed logo intro on a panel and keeps that panel rotated to match the device's
 * orientation or aspect ratio. OnEnable resets every animated element to its starting pose and
 * hooks the device events. It then starts a three-second timer that marks loading as done.
 * IntroStepChanged with step 1 waits for that flag and then runs LogoAnimation. LogoAnimation
 * schedules four tween stages and a final shutdown on independent timers. Step 4 hands off to
 * ExecuteIntroOver.
 */
using System;
using System.Collections;
using DarkTonic.MasterAudio;
using Assets.BlockingFiveProject.HelperScripts;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using UniRx;

namespace BlockingFiveNamespace
{
    public class IntroView : IntroViewBase
    {
        /// <summary>
        /// Symbol target colours are half transparent. Stage two tweens to them with DOColor, which
        /// also tweens alpha, so a symbol faded to 0.4 ends at 0.5.
        /// </summary>
        public static Color ColorGreen        = new Color(0f, 0.55f, 0.18f, 0.5f);
        public static Color ColorRed          = new Color(0.65f, 0.26f, 0.13f, 0.5f);
        public static Color ColorYellow       = new Color(0.8f, 0.6f, 0f, 0.5f);
        public static Color ColorLightGrey    = new Color(0.45f, 0.47f, 0.5f, 0.5f);
        public static Color ColorGrey         = new Color(0.31f, 0.33f, 0.35f, 0.5f);
        public static Color ColorWhite        = new Color(1f, 1f, 1f, 1f);
        /// <summary>
        /// Fully opaque, so the splash covers the panel until stage one fades it out.
        /// </summary>
        public static Color ColorSplash       = new Color(0.76f, 0.78f, 0.83f, 1f);

        public RectTransform     IntroPanel;
        public CanvasGroup       AnimCanvas;
        public Image             WhiteSymbol;
        public Image             GreenSymbol;
        public Image             RedSymbol;
        public Image             YellowSymbol;
        public Image             SplashImage;
        public TextMeshProUGUI   GameNameText;

        /// <summary>
        /// Seconds for each orientation rotation. It stays 0 until the loading timer fires, so
        /// early orientation events snap the panel into place instantly.
        /// </summary>
        private float _uiRotationSpeed;
        /// <summary>
        /// Set only by the loading timer in OnEnable and polled every frame by StartAnimation.
        /// </summary>
        private bool  _isLoadingDone;

        private Vector3 _uiPort         = new Vector3(0, 0, 0);
        /// <summary>
        /// Euler angles for IntroPanel, a quarter turn about z for landscape.
        /// </summary>
        private Vector3 _uiLandLeft     = new Vector3(0, 0, 270f);

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);

        }

        public override void Bind()
        {
            base.Bind();

        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // Added on every enable; OnDisable removes them, so repeated enables do not stack
            // handlers.
            DeviceChange.OnOrientationChange += OrientationChangeCode;
            DeviceChange.OnResolutionChange += ResolutionChangeCode;

            if (IntroPanel != null)
            {
                IntroPanel.gameObject.SetActive(true);
            }
            if (SplashImage != null)
            {
                SplashImage.gameObject.SetActive(true);
                SplashImage.color = ColorSplash;
            }
            if (AnimCanvas != null)
            {
                // Starting zoom; stage one scales to 1 over five seconds.
                AnimCanvas.rectTransform().localScale = new Vector3(0.7f, 0.7f, 0.7f);
                // A zero-duration tween sets the rotation at once, clearing the -225 degrees left
                // by stage four of an earlier run.
                AnimCanvas.rectTransform().DOLocalRotate(new Vector3(0, 0, 0), 0);
                AnimCanvas.alpha = 1;
                if (WhiteSymbol != null)
                {
                    WhiteSymbol.rectTransform.localPosition = new Vector3(0, 0, 0);
                    WhiteSymbol.color = ColorWhite;
                    // Zero-duration fade runs after the colour assignment, leaving the symbol
                    // invisible until a later stage raises its alpha.
                    WhiteSymbol.DOFade(0, 0);
                }
                if (GreenSymbol != null)
                {
                    // Symbols start at corner offsets of ±110; stage three pulls them to ±50 and
                    // stage four sends them back.
                    GreenSymbol.rectTransform.localPosition = new Vector3(-110, -110, 0);
                    GreenSymbol.color = ColorLightGrey;
                    GreenSymbol.DOFade(0, 0);
                }
                if (RedSymbol != null)
                {
                    RedSymbol.rectTransform.localPosition = new Vector3(110, -110, 0);
                    RedSymbol.color = ColorGrey;
                    RedSymbol.DOFade(0, 0);
                }
                if (YellowSymbol != null)
                {
                    YellowSymbol.rectTransform.localPosition = new Vector3(110, 110, 0);
                    YellowSymbol.color = ColorLightGrey;
                    YellowSymbol.DOFade(0, 0);
                }
                if (GameNameText != null)
                {
                    GameNameText.color = ColorWhite;
                    GameNameText.DOFade(0, 0);
                    GameNameText.rectTransform.DOLocalMove(new Vector3(0, -20, 0), 0);
                }
                // _isLoadingDone is set only here, so the logo animation can begin only when
                // AnimCanvas is assigned and three seconds have passed since enable.
                Observable.Timer(TimeSpan.FromSeconds(3)).Subscribe(_ =>
                {
                    _uiRotationSpeed = 0.2f;
                    // Applies the current orientation with the new 0.2 s rotation time.
                    OrientationChangeCode(Input.deviceOrientation);
                    _isLoadingDone = true;

                });
            }
        }

        /// <summary>
        /// OnEnable adds the handlers again; the engine also disables a view it destroys.
        /// </summary>
        private void OnDisable()
        {
            DeviceChange.OnOrientationChange -= OrientationChangeCode;
            DeviceChange.OnResolutionChange -= ResolutionChangeCode;
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();

        }

        private void OrientationChangeCode(DeviceOrientation orientation)
        {
            // Any other orientation, such as upside down, landscape right or face up, matches no
            // case and leaves the panel as it is.
            switch (orientation)
            {
                case DeviceOrientation.Portrait:
                    Port();
                    break;
                case DeviceOrientation.LandscapeLeft:
                    LandLeft();
                    break;
            }
        }

        private void ResolutionChangeCode(Vector2 resolution)
        {
            // Taller than wide means portrait, e.g. 1080×1920 calls Port; 1920×1080 or a square
            // screen calls LandLeft.
            if (resolution.y > resolution.x)
            {
                Port();
            }
            else
            {
                LandLeft();
            }
        }

        private void Port()
        {
            // DORotate sets world rotation, taking _uiRotationSpeed seconds.
            IntroPanel.rectTransform().DORotate(_uiPort, _uiRotationSpeed).SetEase(Ease.InOutQuad);
        }

        private void LandLeft()
        {
            IntroPanel.rectTransform().DORotate(_uiLandLeft, _uiRotationSpeed).SetEase(Ease.InOutQuad);
        }

        public override void IntroStepChanged(int step)
        {
            base.IntroStepChanged(step);
            // Only steps 1 and 4 act; 2 and 3 pass through after the base call.
            switch (step)
            {
                case 1:
                    // A coroutine lets step 1 arrive before loading finishes without blocking.
                    StartCoroutine(StartAnimation());
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    ExecuteIntroOver();
                    break;
            }
        }

        private IEnumerator StartAnimation()
        {
            // Checks once per frame until the loading timer has fired.
            while (!_isLoadingDone)
            {
                yield return null;
            }
            LogoAnimation();
        }

        /// <summary>
        /// Each timer counts from this call, not from the previous stage, so the stages overlap on
        /// one fixed schedule ending at 7.2 s.
        /// </summary>
        private void LogoAnimation()
        {
            // TWEEN PATH 1:
            // Start Zoom Tween
            // Start Yellow Symbol Fade In
            // Start Green Symbol Fade In
            // Start Red Symbol Fade In
            Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(_ =>
            {
                // First stage at 0.1 s; each of the four stages plays the same servo sound.
                MasterAudio.PlaySoundAndForget("Intro_servo");
                AnimCanvas.rectTransform().DOScale(new Vector3(1, 1, 1), 5f);
                GameNameText.text = "Blockingfive";
                GameNameText.rectTransform.DOLocalMove(new Vector3(0, -160, 0), 5f).SetEase(Ease.InOutQuad);
                GameNameText.DOFade(1, 2f).SetEase(Ease.InOutQuad);
                SplashImage.DOFade(0, 2f).SetEase(Ease.InOutQuad);
                // Delays add to the 0.1 s start: yellow fades at 1.1 s, green at 1.6 s and red at
                // 2.1 s, and all reach 0.4 alpha by 2.6 s.
                YellowSymbol.DOFade(0.4f, 0.5f).SetEase(Ease.InOutQuad).SetDelay(1f);
                GreenSymbol.DOFade(0.4f, 0.5f).SetEase(Ease.InOutQuad).SetDelay(1.5f);
                RedSymbol.DOFade(0.4f, 0.5f).SetEase(Ease.InOutQuad).SetDelay(2f);
            });

            // TWEEN PATH 2:
            // Start Spin Tween
            // Start Yellow Color Fade In
            // Start Green Color Fade In
            // Start Red Color Fade In
            // Start White Color Fade In
            Observable.Timer(TimeSpan.FromSeconds(2f)).Subscribe(_ =>
            {
                MasterAudio.PlaySoundAndForget("Intro_servo");
                // Turns to -45 degrees, finishing at 3.8 s.
                AnimCanvas.rectTransform().DOLocalRotate(new Vector3(0, 0, -45), 1.8f).SetEase(Ease.InOutQuad);
                // Colours start at 2.0, 2.4, 2.9 and 3.7 s. White goes from alpha 0 to 1, ending
                // at 4.5 s.
                YellowSymbol.DOColor(ColorYellow, 0.5f).SetEase(Ease.InOutQuad);
                GreenSymbol.DOColor(ColorGreen, 0.5f).SetEase(Ease.InOutQuad).SetDelay(0.4f);
                RedSymbol.DOColor(ColorRed, 0.5f).SetEase(Ease.InOutQuad).SetDelay(0.9f);
                WhiteSymbol.DOColor(ColorWhite, 0.8f).SetEase(Ease.InOutQuad).SetDelay(1.7f);
            });

            // TWEEN PATH 3:
            // Start Translate Tween
            // Start Game Name Text Fade Out
            Observable.Timer(TimeSpan.FromSeconds(3f)).Subscribe(_ =>
            {
                MasterAudio.PlaySoundAndForget("Intro_servo");
                GreenSymbol.rectTransform.DOLocalMove(new Vector3(-50, -50, 0), 1f).SetEase(Ease.InOutQuad);
                RedSymbol.rectTransform.DOLocalMove(new Vector3(50, -50, 0), 1f).SetEase(Ease.InOutQuad);
                YellowSymbol.rectTransform.DOLocalMove(new Vector3(50, 50, 0), 1f).SetEase(Ease.InOutQuad);
                // Name fades out over 3 to 5 s, while its move and the zoom run until 5.1 s.
                GameNameText.DOFade(0, 2f);
            });

            // TWEEN PATH 4:
            // Start Rotate Up Tween
            // Start Fade Out Tween
            // Start Translate Tween
            Observable.Timer(TimeSpan.FromSeconds(5f)).Subscribe(_ =>
            {
                MasterAudio.PlaySoundAndForget("Intro_servo");
                // InCirc starts the turn from -45 to -225 slowly and speeds up while the whole
                // canvas fades out by 7 s.
                AnimCanvas.rectTransform().DOLocalRotate(new Vector3(0, 0, -225), 2f).SetEase(Ease.InCirc);
                AnimCanvas.DOFade(0, 2f).SetEase(Ease.InOutQuad);
                GreenSymbol.rectTransform.DOLocalMove(new Vector3(-110, -110, 0), 2f).SetEase(Ease.InOutQuad);
                RedSymbol.rectTransform.DOLocalMove(new Vector3(110, -110, 0), 2f).SetEase(Ease.InOutQuad);
                YellowSymbol.rectTransform.DOLocalMove(new Vector3(110, 110, 0), 2f).SetEase(Ease.InOutQuad);
            });

            // Time out 
            // Disable IntroPanel
            Observable.Timer(TimeSpan.FromSeconds(7.2)).Subscribe(_ =>
            {
                // Runs 0.2 s after the canvas fade ends; OnEnable turns both back on for a rerun.
                IntroPanel.gameObject.SetActive(false);
                SplashImage.gameObject.SetActive(false);
            });
        }
    }
}
