/*
 * Ties app-level events to the game state machine. Once the kernel loads, it starts the intro and
 * polls input every frame; on Android the back key publishes an ExitEvent. Losing focus or pausing
 * records the current state and moves the game to Paused. Regaining focus or resuming transitions
 * back to the recorded state if it was Intro, Menu or Match. Screen sleep is turned off on
 * entering Match, and set back to the system setting on Menu, Paused and quit.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using System.Text.RegularExpressions;
using Invert.StateMachine;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using DG.Tweening;
using DG.Tweening.Core;
using HedgehogTeam.EasyTouch;


namespace BlockingFiveNamespace
{
    public class GameView : GameViewBase
    {
        /// <summary>
        /// State to return to after a pause; it is null until the first pause, in which case
        /// resuming transitions nowhere.
        /// </summary>
        private State _lastState;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
            // The options' audio switch mutes or unmutes all sound.
            this.BindProperty(Game.IsAudioOnProperty, on => DarkTonic.MasterAudio.MasterAudio.MixerMuted = !on, false);
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();

            ExecuteStartIntro();

            UpdateAsObservable().Subscribe(_ => CheckInput());
        }

        void CheckInput()
        {
            // Back-key handling is limited to Android, where the back button arrives as Escape.
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                Publish(new ExitEvent());
            }
        }

        public override void GameStateChanged(State state)
        {
            if (state is GameLoading)
            {
            }
            else if (state is GameIntro)
            {
            }
            else if (state is GameMenu)
            {
                Screen.sleepTimeout = SleepTimeout.SystemSetting;
            }
            else if (state is GameMatch)
            {
                // Keeps the device awake through a match; menu and pause hand sleep back to the
                // system setting.
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
            }
            else if (state is GamePaused)
            {
                Screen.sleepTimeout = SleepTimeout.SystemSetting;
            }
        }

        public void OnApplicationFocus(bool focus)
        {
            // Focus and pause events can arrive before the kernel loads, and nothing is
            // transitioned until it has.
            if (!uFrameKernel.IsKernelLoaded)
            {
                return;
            }

            if (focus)
            {
                // Only Intro, Menu and Match are resumed; any other saved state, such as Loading,
                // leaves the game as the pause left it.
                if (_lastState is GameIntro)
                {
                    Game.GameStateProperty.Transition(GameTrans.Intro.ToString());
                }
                else if (_lastState is GameMenu)
                {
                    Game.GameStateProperty.Transition(GameTrans.Menu.ToString());
                }
                else if (_lastState is GameMatch)
                {
                    Game.GameStateProperty.Transition(GameTrans.Match.ToString());
                }
            }
            else
            {
                // The state is saved before pausing, because afterwards CurrentState is Paused.
                // Focus and pause can both fire; only the first one saves the state.
                if (!(Game.GameState is GamePaused)) _lastState = Game.GameState.StateMachine.CurrentState;
                Game.GameStateProperty.Transition(GameTrans.Paused.ToString());
            }
        }

        /// <summary>
        /// Uses the same save-and-pause and resume logic as OnApplicationFocus, driven by the pause
        /// flag instead of the focus flag.
        /// </summary>
        public void OnApplicationPause(bool pause)
        {
            if (!uFrameKernel.IsKernelLoaded)
            {
                return;
            }

            if (pause)
            {
                if (!(Game.GameState is GamePaused)) _lastState = Game.GameState.StateMachine.CurrentState;
                Game.GameStateProperty.Transition(GameTrans.Paused.ToString());
            }
            else
            {
                if (_lastState is GameIntro)
                {
                    Game.GameStateProperty.Transition(GameTrans.Intro.ToString());
                }
                else if (_lastState is GameMenu)
                {
                    Game.GameStateProperty.Transition(GameTrans.Menu.ToString());
                }
                else if (_lastState is GameMatch)
                {
                    Game.GameStateProperty.Transition(GameTrans.Match.ToString());
                }
            }
        }

        public void OnApplicationQuit()
        {
            // Sets screen sleep back to the system setting on quit, undoing the match's
            // never-sleep setting.
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

}
