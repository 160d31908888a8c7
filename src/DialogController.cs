/*
 * Drives the in-game dialog. For each dialog view model it subscribes to game events (exit, give
 * up, refresh, resume, time up, error, tutorial and match over) and routes each one to a handler
 * override. The handlers fill DialogText and DialogName and fire transitions on the dialog's state
 * machine. The same overrides are also reached through the view model's own commands, which the
 * base class wires during InitializeDialog. Subscriptions are kept per view model and disposed
 * when the framework disposes it. A confirmed give-up is passed on by publishing
 * ConfirmsGiveupEvent, and a confirmed exit quits the application.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.IOC;
using UniRx;
namespace BlockingFiveNamespace
{
    public class DialogController : DialogControllerBase
    {
        
        [Inject]
        public GameService GameServ;
        
        [Inject]
        public MatchService MatchServ;


        /// <summary>
        /// Holds the subscription list for each view model. InitializeDialog fills an entry and
        /// DisposingViewModel empties it, so the two calls must be paired for each view model.
        /// </summary>
        private readonly Dictionary<uFrame.MVVM.ViewModel, List<IDisposable>> _subscriptions = new Dictionary<uFrame.MVVM.ViewModel, List<IDisposable>>();

        /// <summary>
        /// Each call adds fresh subscriptions bound to that view model and keeps them until it is
        /// disposed, so every initialized dialog reacts to these events.
        /// </summary>
        public override void InitializeDialog(DialogViewModel viewModel)
        {
            // Runs first so the command actions are wired and the view model is registered with
            // the dialog manager before any event can reach it.
            base.InitializeDialog(viewModel);

            // Assigning through the indexer creates or replaces the entry for this view model. The
            // list it returns is the one DisposingViewModel later disposes.
            var subscriptions = _subscriptions[viewModel] = new List<IDisposable>();
            subscriptions.Add(OnEvent<ExitEvent>().Subscribe(evt => { ExitDia(viewModel);}));
            subscriptions.Add(OnEvent<GiveupEvent>().Subscribe(evt => {GivingupDia(viewModel); }));
            subscriptions.Add(OnEvent<RefreshEvent>().Subscribe(evt => {   RefreshDia(viewModel); }));
            // A resume and a time-up both just return the dialog to idle.
            subscriptions.Add(OnEvent<ResumeEvent>().Subscribe(evt => { CloseDia(viewModel);}));
            subscriptions.Add(OnEvent< TimeUpEvent >().Subscribe(evt => { CloseDia(viewModel);}));
            subscriptions.Add(OnEvent<ErrorEvent>().Subscribe(evt => { ErrorDia(viewModel); }));
            // The command is consumed as an event here, so a TutorialCommand published on the
            // aggregator reaches every initialized dialog with its TutorialState string.
            subscriptions.Add(OnEvent<TutorialCommand>().Subscribe(cmd => { OnTutorialDia(viewModel, cmd.TutorialState); }));
            subscriptions.Add(OnEvent<MatchoverCommand>().Subscribe(cmd => { OnMatchoverDia( viewModel, cmd.WinType);}));
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Requires an entry made by InitializeDialog; for a view model never initialized here,
            // the dictionary indexer throws KeyNotFoundException. Disposing each subscription
            // stops further events from reaching the view model.
            _subscriptions[viewModel].ForEach(subscription => subscription.Dispose());
            _subscriptions.Remove(viewModel);
        }
        


        public override void OnTutorialDia(DialogViewModel viewModel, string tutState)
        {
            base.OnTutorialDia(viewModel, tutState);

          // Any tutorial state other than the exact string "Idle" closes the dialog; "Idle" leaves
          // the dialog as it is.
          if ( tutState != "Idle") CloseDia(viewModel);
        }

        public override void OnMatchoverDia(DialogViewModel viewModel, string winType)
        {
            base.OnMatchoverDia(viewModel, winType);

            // Only these six strings are handled; any other winType, including null, leaves the
            // dialog text and state unchanged. Win-line results show the winner at once. Give-up
            // and walk-over results set the text now and switch to the winner state after a
            // one-second Observable.Timer.
            switch (winType)
            {
                case "WinlinesP1":
                     // The winner's score comes first. With ScoreP1 5 and ScoreP2 3 the text shows
                     // NameP1, then "won fair by", then "5 to 3", each on its own line.
                     viewModel.DialogText = Game.NameP1 + "\nwon fair by\n" + Match.ScoreP1 + " to " +Match.ScoreP2;
                    WinnerDia(viewModel);

                    break;
                case "WinlinesP2":
                    // Mirrors the P1 case with ScoreP2 printed first, so ScoreP2 4 and ScoreP1 2
                    // gives "4 to 2".
                    viewModel.DialogText = Game.NameP2 + "\nwon fair by\n" +Match.ScoreP2 + " to " + Match.ScoreP1;
                    WinnerDia(viewModel);
                    break;
                case "GiveupP1":
                    viewModel.DialogText = Game.NameP1 + "\nwon when\n" + Game.NameP2 + "\ngave up";
                    Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ => { WinnerDia(viewModel) ; });
                    break;
                case "GiveupP2":
                    viewModel.DialogText = Game.NameP2 + "\nwon when\n" + Game.NameP1 + "\ngave up";
                    Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ => { WinnerDia(viewModel); });
                    break;
                case "WalkoverP1":
                    viewModel.DialogText = Game.NameP1 + "\nwon on\nwalk over";
                    Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ => { WinnerDia(viewModel); });
                    break;
                case "WalkoverP2":
                    viewModel.DialogText = Game.NameP2 + "\nwon on\nwalk over";
                    Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ => { WinnerDia(viewModel); });
                    break;
            }
        }


        public override void CloseDia(DialogViewModel viewModel)
        {
            base.CloseDia(viewModel);

            // A close while already idle does nothing. Repeated close requests from resume, time
            // up, tutorial or a confirmed give-up therefore never fire an Idle transition from
            // Idle.
            if (viewModel.DialogState.StateMachine.CurrentState is DiaIdle) return;

            viewModel.DialogStateProperty.Transition(DialogTrans.Idle.ToString());            
        }

        public override void GivingupDia(DialogViewModel viewModel)
        {
            base.GivingupDia(viewModel);

            viewModel.DialogText = "give up\nthis match?";
            // Cleared so no name from an earlier dialog stays on screen with the prompt.
            viewModel.DialogName = string.Empty;
            viewModel.DialogStateProperty.Transition(DialogTrans.Giveup.ToString());
        }

        public override void WalkoverDia(DialogViewModel viewModel)
        {
            base.WalkoverDia(viewModel);
        }

        public override void ConfirmGiveupDia( DialogViewModel viewModel)
        {
            base.ConfirmGiveupDia(viewModel);
            // The confirmation is published first; CloseDia then returns the dialog to idle.
            Publish(new ConfirmsGiveupEvent());
            CloseDia(viewModel);
        }

        public override void WinnerDia(DialogViewModel viewModel)
        {
            base.WinnerDia(viewModel);
            viewModel.DialogStateProperty.Transition(DialogTrans.Winner.ToString());
        }

        public override void RefreshDia(DialogViewModel viewModel)
        {
            base.RefreshDia(viewModel);

            viewModel.DialogText = "refreshing\nthe board";
            viewModel.DialogName = string.Empty;
            viewModel.DialogStateProperty.Transition(DialogTrans.Refresh.ToString());          
        }

        public override void ErrorDia(DialogViewModel viewModel)
        {
            base.ErrorDia(viewModel);
            // Only the state changes; DialogText keeps whatever the previous dialog left in it.
            viewModel.DialogStateProperty.Transition(DialogTrans.Error.ToString());
        }

        public override void ExitDia(DialogViewModel viewModel)
        {
            base.ExitDia(viewModel);
            viewModel.DialogText = "shut down\nBlockingfive?";
            viewModel.DialogStateProperty.Transition(DialogTrans.Exit.ToString());            
        }

        public override void DiaConfirmsExit(DialogViewModel viewModel)
        {
            base.DiaConfirmsExit(viewModel);            
            // Application.Quit ends the player; in the Unity editor the call has no effect.
            Application.Quit();            
        }
    }
}
