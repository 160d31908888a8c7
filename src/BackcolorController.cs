/*
 * Sets the background colour state of each background view model in response to game-flow events
 * published through the event aggregator. Initialising a view model creates one subscription per
 * event type for it and stores them under that view model. Each event calls a handler that first
 * runs the base behaviour and then moves the view model's state machine by the name of a
 * BackcolorTrans member. Disposing the view model disposes its subscriptions and removes the
 * stored entry.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;

namespace BlockingFiveNamespace
{
    public class BackcolorController : BackcolorControllerBase
    {
        /// <summary>
        /// Keyed by view model so DisposingViewModel can find and dispose exactly the subscriptions
        /// made for that one; an entry exists from InitializeBackcolor until disposal.
        /// </summary>
        private readonly Dictionary<ViewModel, List<IDisposable>> _subscriptions = new Dictionary<ViewModel, List<IDisposable>>();

        public override void InitializeBackcolor(BackcolorViewModel viewModel)
        {
            // Base initialisation runs before any subscription is made.
            base.InitializeBackcolor(viewModel);
           // Each initialised view model gets its own twelve subscriptions, each holding on to
           // that view model until it is disposed, so one event updates every background.
           var subscriptions = _subscriptions[viewModel] = new List<IDisposable>();
           subscriptions.Add(this.OnEvent<StartIntroEvent>().Subscribe(evt => IntroBackcolor(viewModel)));
           subscriptions.Add(this.OnEvent<ShowMenuEvent>().Subscribe(evt => MenuBackcolor(viewModel)));
           // Several events lead to the same state: MatchIntroEvent, ResumeEvent and
           // BlockDoneEvent all lead to Match, and ShowMenuEvent, MatchOverEvent and
           // BackToMenuEvent all lead to Menu, so resuming or finishing a block restores the
           // ordinary match background.
           subscriptions.Add(this.OnEvent<MatchIntroEvent>().Subscribe(evt => MatchBackcolor(viewModel)));
           subscriptions.Add(this.OnEvent<ResumeEvent>().Subscribe(evt => MatchBackcolor(viewModel)));
           subscriptions.Add(this.OnEvent<ShortcircuitEvent>().Subscribe(evt => ShortcircuitBackcolor(viewModel)));
           subscriptions.Add(this.OnEvent<BlockingEvent>().Subscribe(evt => BlockingAlertBackcolor(viewModel)));
           subscriptions.Add(this.OnEvent<BlockDoneEvent>().Subscribe(evt => MatchBackcolor(viewModel)));
           subscriptions.Add(this.OnEvent<TimeWarningEvent>().Subscribe(evt => TimeWarningBackcolor(viewModel)));
           subscriptions.Add(this.OnEvent<WinlineEvent>().Subscribe(evt => WinlineBackcolor(viewModel)));
           subscriptions.Add(this.OnEvent<MatchOverEvent>().Subscribe(evt => MenuBackcolor(viewModel)));
           subscriptions.Add(this.OnEvent<ReviewEvent>().Subscribe(evt => ReviewBackcolor(viewModel)));
           subscriptions.Add(this.OnEvent<BackToMenuEvent>().Subscribe(evt => MenuBackcolor(viewModel)));
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The indexer needs an existing entry, so this expects the view model to have gone
            // through InitializeBackcolor; for any other view model it throws
            // KeyNotFoundException. Disposing ends the subscriptions, so later events no longer
            // call the handlers for this view model.
            _subscriptions[viewModel].ForEach(subscription => subscription.Dispose());
            // Removing the entry drops the list and the references its closures hold to the view
            // model.
            _subscriptions.Remove(viewModel);
        }

        public override void IntroBackcolor(BackcolorViewModel viewModel)
        {
            base.IntroBackcolor(viewModel);
            // The transition is named by the enum member's text, so BackcolorTrans.Intro gives
            // "Intro"; each handler below follows the same pattern with its own member.
            viewModel.BackcolorStateProperty.Transition(BackcolorTrans.Intro.ToString());
        }

        public override void MenuBackcolor(BackcolorViewModel viewModel)
        {
            base.MenuBackcolor(viewModel);
            viewModel.BackcolorStateProperty.Transition(BackcolorTrans.Menu.ToString());
        }

        public override void MatchBackcolor(BackcolorViewModel viewModel)
        {
            base.MatchBackcolor(viewModel);
            viewModel.BackcolorStateProperty.Transition(BackcolorTrans.Match.ToString());
        }

        public override void ShortcircuitBackcolor(BackcolorViewModel viewModel)
        {
            base.ShortcircuitBackcolor(viewModel);
            viewModel.BackcolorStateProperty.Transition(BackcolorTrans.Shortcircuit.ToString());
        }

        public override void BlockingAlertBackcolor(BackcolorViewModel viewModel)
        {
            base.BlockingAlertBackcolor(viewModel);
            viewModel.BackcolorStateProperty.Transition(BackcolorTrans.BlockingAlert.ToString());
        }

        public override void TimeWarningBackcolor(BackcolorViewModel viewModel)
        {
            base.TimeWarningBackcolor(viewModel);
            viewModel.BackcolorStateProperty.Transition(BackcolorTrans.TimeWarning.ToString());
        }

        public override void ReviewBackcolor(BackcolorViewModel viewModel)
        {
            base.ReviewBackcolor(viewModel);
            viewModel.BackcolorStateProperty.Transition(BackcolorTrans.Review.ToString());
        }

        public override void WinlineBackcolor(BackcolorViewModel viewModel)
        {
            base.WinlineBackcolor(viewModel);
            viewModel.BackcolorStateProperty.Transition(BackcolorTrans.Winline.ToString());
        }
    }
}
