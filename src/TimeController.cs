/*
 * Runs each player's turn countdown and keeps the two players' delays in step. InitializeTime
 * subscribes handlers to match, move, blocking, short circuit, win line, resume, tutorial and
 * options messages, and most of them move the time state machine and adjust Delay, DelayP1 and
 * DelayP2. DelaySetup starts a once-per-second countdown for whoever Match.IsP1Turn names. Each
 * DelayCountdown tick keeps DelayP1 + DelayP2 at twice MoveDelay, updates MatchServ's machine
 * delay factors and accumulators, and raises warnings. At zero it blocks touches and publishes
 * TimeUpEvent once per countdown.
 */
using System;
using UniRx;
using uFrame.MVVM.Bindings;

namespace BlockingFiveNamespace
{

    public class TimeController : TimeControllerBase
    {
        /// <summary>
        /// Injected service that supplies MoveDelay, MinDelay, MaxDelay and the synced remote
        /// delays, and receives the accumulators and machine delay factors.
        /// </summary>
        [uFrame.IOC.Inject]
        public MatchService MatchServ = null;

        /// <summary>
        /// Snapshot of MatchServ.DelayAccuP1 taken when a P1 countdown starts. Each tick rewrites
        /// the accumulator as snapshot plus remaining delay rather than adding to it, e.g. snapshot
        /// 30 with Delay 9 gives 39, then 38.
        /// </summary>
        private int _lastDelayAccuP1 = 0;
        private int _lastDelayAccuP2 = 0;
        /// <summary>
        /// Set when a countdown reaches zero so the time-up work runs only once. DelaySetup resets
        /// it for the next countdown.
        /// </summary>
        private bool _isTimeUp;
        private bool _isAfterOptions;

        /// <summary>
        /// MoveDoneEvent and CollectingEvent share MoveSetTime, and ResumeEvent restarts the
        /// countdown through DelaySetup without resetting any delay.
        /// </summary>
        public override void InitializeTime(TimeViewModel viewModel)
        {
            base.InitializeTime(viewModel);

            this.OnEvent<MatchStartEvent>().Subscribe(evt =>
            {
                MatchstartTime(viewModel);
            });
            this.OnEvent<MatchOverEvent>().Subscribe(evt =>
            {
                MatchendTime(viewModel);
            });
            this.OnEvent<MoveDoneEvent>().Subscribe(evt =>
            {
                MoveSetTime(viewModel);
            });
            this.OnEvent<CollectingEvent>().Subscribe(evt =>
            {
                MoveSetTime(viewModel);
            });
            this.OnEvent<ShortcircuitEvent>().Subscribe(evt =>
            {
                ShortcircuitSetTime(viewModel);
            });
            this.OnEvent<ResumeEvent>().Subscribe(evt =>
            {
                DelaySetup(viewModel);
            });
            this.OnEvent<WinlineEvent>().Subscribe(evt =>
            {
                WinlineSetTime(viewModel);
            });
            this.OnEvent<BlockingEvent>().Subscribe(evt =>
            {
                BlockingSetTime(viewModel);
            });
            this.OnEvent<TutorialCommand>().Subscribe(cmd =>
            {
                OnTutorialTime(viewModel, cmd.TutorialState);
            });
            this.OnEvent<ShowOptionsCommand>().Subscribe(cmd =>
            {
                OnShowOptionsTime(viewModel, cmd.IsVisible);
            });
        }
                
        public override void OnTutorialTime(TimeViewModel viewModel, string tutState)
        {
            base.OnTutorialTime(viewModel, tutState);

            // Any tutorial state other than "Idle" stops the clock.
            if (tutState != "Idle")
                viewModel.TimeStateProperty.Transition(TimeTrans.Stop.ToString());
        }

        public override void OnShowOptionsTime(TimeViewModel viewModel, bool visible)
        {
            base.OnShowOptionsTime(viewModel, visible);

            // Only showing the options stops time; restarting is left to DelaySetup, for example
            // through ResumeEvent.
            if (!visible)
                return;

            // Marks that the next DelaySetup, when it is on P1's turn, must keep the current P1
            // delay instead of clamping it.
            _isAfterOptions = true;
            viewModel.TimeStateProperty.Transition(TimeTrans.Stop.ToString());
        }

        public override void MatchstartTime(TimeViewModel viewModel)
        {
            base.MatchstartTime(viewModel);

            viewModel.TimeStateProperty.Transition(TimeTrans.Matchstart.ToString());
            // Both players start from MoveDelay before DelaySetup clamps the current one and
            // starts counting.
            viewModel.Delay = viewModel.DelayP1 = viewModel.DelayP2 = MatchServ.MoveDelay;
            DelaySetup(viewModel);
        }

        public override void MoveSetTime(TimeViewModel viewModel)
        {
            base.MoveSetTime(viewModel);

            viewModel.TimeStateProperty.Transition(TimeTrans.MoveDone.ToString());
        }

        public override void BlockingSetTime(TimeViewModel viewModel)
        {
            base.BlockingSetTime(viewModel);

            // A block gives the current player a full extra MoveDelay. For example, DelayP1 7 with
            // MoveDelay 10 becomes 17, and DelaySetup below then clamps it into
            // MinDelay..MaxDelay.
            if (Match.IsP1Turn)
            {
                viewModel.DelayP1 += MatchServ.MoveDelay;
                viewModel.Delay = viewModel.DelayP1;
            }
            else
            {
                viewModel.DelayP2 += MatchServ.MoveDelay;
                viewModel.Delay = viewModel.DelayP2;
            }
            viewModel.TimeStateProperty.Transition(TimeTrans.Blocking.ToString());
            DelaySetup(viewModel);
        }

        public override void ShortcircuitSetTime(TimeViewModel viewModel)
        {
            base.ShortcircuitSetTime(viewModel);
    
            // The opponent of the current player gains MoveDelay - 3, and the current player gets
            // what is left of MaxDelay. For example, MoveDelay 10, MaxDelay 20 and DelayP2 8 on
            // P1's turn give DelayP2 15 and Delay = DelayP1 5. No countdown is started here.
            if (Match.IsP1Turn)
            {
                viewModel.DelayP2 += (MatchServ.MoveDelay - 3);
                viewModel.Delay = viewModel.DelayP1 = MatchServ.MaxDelay - viewModel.DelayP2;
            }
            else
            {
                viewModel.DelayP1 += (MatchServ.MoveDelay - 3);
                viewModel.Delay = viewModel.DelayP2 = MatchServ.MaxDelay - viewModel.DelayP1;
            }
            viewModel.TimeStateProperty.Transition(TimeTrans.Shortcircuit.ToString());
        }

        public override void WinlineSetTime(TimeViewModel viewModel)
        {
            base.WinlineSetTime(viewModel);
            
            // A win line resets the current and both player delays to MoveDelay.
            viewModel.Delay = viewModel.DelayP1 = viewModel.DelayP2 = MatchServ.MoveDelay;
            viewModel.TimeStateProperty.Transition(TimeTrans.Winline.ToString());
        }

        public override void MatchendTime(TimeViewModel viewModel)
        {
            base.MatchendTime(viewModel);

            viewModel.TimeStateProperty.Transition(TimeTrans.Matchover.ToString());
            // Matchover lasts one second, after which the time state returns to Idle.
            Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ => 
                viewModel.TimeStateProperty.Transition(TimeTrans.Idle.ToString()));
        }

        public override void DelaySetup(TimeViewModel viewModel)
        {
            base.DelaySetup(viewModel);

            // In remote play the synced values from MatchServ replace both local player delays
            // before the turn's delay is picked.
            if (Game.GameScope == GameScopes.Remote)
            {
                viewModel.DelayP1 = MatchServ.SyncDelayP1;
                viewModel.DelayP2 = MatchServ.SyncDelayP2;
            }
            if (Match.IsP1Turn)
            {
                viewModel.TimeStateProperty.Transition(TimeTrans.P1Delay.ToString());
                _lastDelayAccuP1 = MatchServ.DelayAccuP1;
                // special handling for fastened time reset after options menu
                if (_isAfterOptions)
                {
                    viewModel.Delay = viewModel.DelayP1;
                    _isAfterOptions = false;
                }
                else
                    viewModel.Delay = viewModel.DelayP1 = Helper.ClampInt(
                        viewModel.DelayP1, MatchServ.MinDelay, MatchServ.MaxDelay);
            }
            else
            {
                viewModel.TimeStateProperty.Transition(TimeTrans.P2Delay.ToString());
                _lastDelayAccuP2 = MatchServ.DelayAccuP2;
                _isAfterOptions = false;
                viewModel.Delay = viewModel.DelayP2 = Helper.ClampInt(
                    viewModel.DelayP2, MatchServ.MinDelay, MatchServ.MaxDelay);
            }
            // A new countdown may reach zero and fire time-up again.
            _isTimeUp = false;

            // Ticks once per second at most Delay times; the subscription is tied to the time
            // state machine through DisposeWhenChanged. With Delay 10, the tenth tick brings Delay
            // to 0 and reaches the time-up case.
            Observable.Take(
                Observable.Interval(TimeSpan.FromMilliseconds(1000)),
                viewModel.Delay
                ).Subscribe(_ => DelayCountdown(viewModel)
                ).DisposeWhenChanged(viewModel.TimeState.StateMachine, true);
        }

        /// <summary>
        /// One tick of the current player's countdown. Delay and that player's delay go down by
        /// one, the other player gets the rest of 2 × MoveDelay, and the shared factors and warning
        /// level are updated from the new values.
        /// </summary>
        public override void DelayCountdown(TimeViewModel viewModel)
        {
            base.DelayCountdown(viewModel);

            // A negative Delay is left as it is and the tick does nothing.
            if (viewModel.Delay < 0) // in case it skips: disallowed 
                return;

            viewModel.Delay -= 1;

            if (Match.IsP1Turn)
            {
                // With MoveDelay 10, Delay 9 gives DelayP1 9 and DelayP2 11, so the sum stays 20.
                viewModel.DelayP1 = viewModel.Delay;
                // keep sum delay equal
                viewModel.DelayP2 = MatchServ.MoveDelay * 2 - viewModel.DelayP1;
                MatchServ.DelayAccuP1 = _lastDelayAccuP1 + viewModel.Delay;
            }
            else
            {
                viewModel.DelayP2 = viewModel.Delay;
                // keep sum delay equal
                viewModel.DelayP1 = MatchServ.MoveDelay * 2 - viewModel.DelayP2;
                MatchServ.DelayAccuP2 = _lastDelayAccuP2 + viewModel.Delay;
            }
            // set machine delay factor
            float _denominatorDelay = viewModel.DelayP1 + viewModel.DelayP2;
            if (_denominatorDelay > 0) // avoid divide by zero
                MatchServ.FactorMachineDelay = (100 / (_denominatorDelay) * viewModel.DelayP2) / 100;
            // set machine delay accumulation factor
            float _denominatorDelayAccu = MatchServ.DelayAccuP1 + MatchServ.DelayAccuP2;
            if (_denominatorDelayAccu > 0) // avoid divide by zero
                MatchServ.FactorMachineDelayAccu = (100 / (_denominatorDelayAccu) * MatchServ.DelayAccuP1) / 100;
            // set less warning when running
            Match.Backcolor.TimeWarningActivator = 0;

            // From 4 down to 1 the background warning is raised, with 1.8 at the last second, and
            // the warning sound grows louder from 3 to 1; any other remaining value keeps the
            // warning at 0.
            switch (viewModel.Delay)
            {
                case 4:
                    Match.Backcolor.TimeWarningActivator = 0.5f;
                    Publish(new TimeWarningEvent());
                    break;
                case 3:
                    DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget(
                        "TimeWarningShort", 0.25f, 1, 0, null);
                    Match.Backcolor.TimeWarningActivator = 0.5f;
                    // tutorial
                    if ((Game.GameMode == GameModes.Tutorial) && (Match.IsP1Turn) && 
                        (MatchServ.IsTimeExplained == false))
                    {
                        // In tutorial mode the time tutorial fires only on P1's turn and only
                        // until time has been explained.
                        Publish(new TutorialCommand() { TutorialState = "Time" });
                    }
                    break;
                case 2:
                    DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget(
                        "TimeWarningShort", 0.5f, 1, 0, null);
                    Match.Backcolor.TimeWarningActivator = 0.5f;
                    break;
                case 1:
                    DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget(
                        "TimeWarningShort", 0.75f, 1, 0, null);
                    Match.Backcolor.TimeWarningActivator = 1.8f;
                    break;
                case 0:
                    // Touches stay blocked from here until other code sets IsTouchAllowed again.
                    Match.IsTouchAllowed = false;
                    if (!_isTimeUp)
                    {
                        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("TimeWarningLong", 1, 1, 0, null);
                        // The short circuit shift is applied first, and then the current player's
                        // delay is forced to 0, overriding the value it just set.
                        ShortcircuitSetTime(viewModel);
                        viewModel.IsDelayShortcircuit = true;
                        Publish(new TimeUpEvent());
                        if (Match.IsP1Turn)
                            viewModel.DelayP1 = 0;
                        else
                            viewModel.DelayP2 = 0;
                    }
                    _isTimeUp = true;
                    break;
            }
        }
    }
}
