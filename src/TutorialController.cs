/*
 * Keeps the tutorial view model in step with TutorialCommand events and records in MatchService
 * which topics have been shown. Each view model gets its own subscription when it is initialized;
 * the subscription is kept in a dictionary and disposed together with the view model. A command
 * first marks the matching topic as explained and then moves the tutorial state machine to the
 * state with the same name. TutorialDone publishes "Idle", which both this controller and
 * MenuController receive.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using BlockingFiveNamespace;

namespace BlockingFiveNamespace {
	public class TutorialController : TutorialControllerBase {
		[Inject]
		public MatchService MatchServ;

		/// <summary>
		/// Keyed by view model so that DisposingViewModel can end exactly the subscription made for
		/// it.
		/// </summary>
		private readonly Dictionary<ViewModel, IDisposable> _subscriptions = new Dictionary<ViewModel, IDisposable>();

		public override void InitializeTutorial(TutorialViewModel viewModel) {
			base.InitializeTutorial(viewModel);
			_subscriptions[viewModel] = this.OnEvent<TutorialCommand>().Subscribe(cmd => {
				OnTutorial(viewModel, cmd.TutorialState);
			});
		}
		public override void DisposingViewModel(ViewModel viewModel) {
			base.DisposingViewModel(viewModel);
			// Expects InitializeTutorial to have run for this view model, because the indexer
			// throws KeyNotFoundException for an unknown key.
			_subscriptions[viewModel].Dispose();
			_subscriptions.Remove(viewModel);
		}
		public override void OnTutorial(TutorialViewModel viewModel, string tutState) {
			base.OnTutorial(viewModel, tutState);
            // States without a topic flag, such as "Overview", "FirstMove" or "Idle", match no
            // case but still drive the transition below.
            switch (tutState)
            {
                case "Moves":
					MatchServ.IsMovesExplained = true;
                    break;
                case "Board":
					MatchServ.IsBoardExplained = true;
                    break;
                case "Tiles":
					MatchServ.IsTilesExplained = true;
                    break;
                case "Block":
					MatchServ.IsBlockExplained = true;
                    break;
                case "Blocking":
					MatchServ.IsBlockingExplained = true;
                    break;
                case "Collecting":
					MatchServ.IsCollectingExplained = true;
                    break;
                case "Short":
					MatchServ.IsShortExplained = true;
                    break;
                case "Time":
					MatchServ.IsTimeExplained = true;
                    break;
                case "DelayShort":
					MatchServ.IsDelayShortExplained = true;
                    break;
                case "MoveShort":
                    MatchServ.IsMoveShortExplained = true;
                    break;
                case "GivingUp":
					MatchServ.IsGivingupExplained = true;
                    break;
                case "Refresh":
					MatchServ.IsRefreshExplained = true;
                    break;
                case "Review":
					MatchServ.IsReviewExplained = true;
                    break;
                case "End":
					MatchServ.IsEndExplained = true;
                    break;
            }
			viewModel.TutorialStateProperty.Transition(tutState);
		}
		public override void TutorialDone(TutorialViewModel viewModel) {
			base.TutorialDone(viewModel);
			Publish(new TutorialCommand() {
				TutorialState = "Idle"
			});
		}
	}
}
