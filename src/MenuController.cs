/*
 * Drives the menu state machine of the view model in response to kernel events and commands, and
 * passes control on to the match and the tutorial by publishing events. InitializeMenu connects
 * each event to a handler. The handlers move MenuStateProperty along named MenuTrans transitions
 * and set up Game and Match for the chosen mode. Timers chain the match intro into the first move
 * and then the start, and they delay the review after a match. Two fields carry state between
 * calls: the previous tutorial state, which is read when the tutorial returns to "Idle", and
 * whether options were opened by command, which MenuBack reads.
 */
using System;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using BlockingFiveNamespace;

namespace BlockingFiveNamespace {
	public class MenuController : MenuControllerBase {
		[Inject]
		public GameService GameServ;
		[Inject]
		public MatchService MatchServ;
	    /// <summary>
	    /// Tutorial state seen by the previous call of OnTutorialMenu; it decides what a following
	    /// "Idle" continues into.
	    /// </summary>
	    private string _lastTutorialState;
		/// <summary>
		/// True while the options screen was opened through ShowOptionsCommand, so that MenuBack
		/// closes it by command instead of going to the main menu.
		/// </summary>
		private bool _isOptionsFromMatch = false;
		/// <summary>
		/// The pending review of the match that ended; opening the review or the main menu drops it.
		/// </summary>
		private IDisposable _reviewTimer;

		public override void InitializeMenu(MenuViewModel viewModel) {
			base.InitializeMenu(viewModel);
			this.OnEvent<ShowMenuEvent>().Subscribe(evt => {
				MainMenu(viewModel);
			});
			this.OnEvent<MatchIntroEvent>().Subscribe(evt => {
				MatchIntroMenu(viewModel);
			});
			this.OnEvent<MatchOverEvent>().Subscribe(evt => {
				MatchOverMenu(viewModel);
			});
			this.OnEvent<TutorialCommand>().Subscribe(cmd => {
				OnTutorialMenu(viewModel, cmd.TutorialState);
			});
			this.OnEvent<MatchoverCommand>().Subscribe(cmd => {
				OnMatchoverMenu(viewModel, cmd.WinType);
			});
			this.OnEvent<ShowOptionsCommand>().Subscribe(cmd => {
				OnShowOptionsMenu(viewModel, cmd.IsVisible);
			});
			viewModel.IsMenuReady = true;
		}
		public override void OnTutorialMenu(MenuViewModel viewModel, string tutState) {
			base.OnTutorialMenu(viewModel, tutState);
	        // The previous state is compared before it is overwritten below. "Idle" after
	        // "Overview" opens the setup screen half a second later and announces "Setup". "Idle"
	        // after "FirstMove" shows the first move. Any other state is only recorded.
	        if (tutState == "Idle")
            {
                if (_lastTutorialState == "Overview")
                {
                    Observable.Timer(TimeSpan.FromSeconds(0.5f))
                    .Subscribe(_ =>
                    {
                        viewModel.MenuStateProperty.Transition(MenuTrans.Setup.ToString());
						// This command also comes back through the subscription in InitializeMenu,
						// so _lastTutorialState becomes "Setup" and a later "Idle" does nothing
						// here.
						Publish(new TutorialCommand() {
							TutorialState = "Setup"
						});
                    });
                }
                // Player read the first move - start the match
                else if (_lastTutorialState == "FirstMove")
                {
                    MenuFirstMove(viewModel);
                }
            }
	        _lastTutorialState = tutState;
		}
		public override void OnMatchoverMenu(MenuViewModel viewModel, string winType) {
			base.OnMatchoverMenu(viewModel, winType);
            // A win by lines leaves both texts empty. For give-up and walk-over, the text goes
            // into the field of the player not named in winType; for example, "GiveupP1" writes
            // "gave up" into P2Wininfo. A winType not listed here leaves both fields as they were.
            switch (winType)
            {
                case "WinlinesP1":
					viewModel.P1Wininfo = string.Empty;
					viewModel.P2Wininfo = string.Empty;
                    break;
                case "WinlinesP2":
					viewModel.P1Wininfo = string.Empty;
					viewModel.P2Wininfo = string.Empty;
                    break;
                case "GiveupP1":
					viewModel.P1Wininfo = string.Empty;
					viewModel.P2Wininfo = "gave up";
                    break;
                case "GiveupP2":
					viewModel.P1Wininfo = "gave up";
					viewModel.P2Wininfo = string.Empty;
                    break;
                case "WalkoverP1":
					viewModel.P1Wininfo = string.Empty;
					viewModel.P2Wininfo = "walk over";
                    break;
                case "WalkoverP2":
					viewModel.P1Wininfo = "walk over";
					viewModel.P2Wininfo = string.Empty;
                    break;
            }
		}

		public override void MainMenu(MenuViewModel viewModel) {
			base.MainMenu(viewModel);
			if (_reviewTimer != null) _reviewTimer.Dispose();
				viewModel.MenuStateProperty.Transition(MenuTrans.Main.ToString());
			// Back from options, setup or multiplayer returns here.
			viewModel.BackState = viewModel.MenuState;
		}
		public override void OnShowOptionsMenu(MenuViewModel viewModel, bool visible) {
			base.OnShowOptionsMenu(viewModel, visible);
			if (visible)
			{
				// Closing through the command leads to Idle rather than to the main menu, and this
				// flag makes MenuBack take that path.
				_isOptionsFromMatch = true;
				viewModel.MenuStateProperty.Transition(MenuTrans.Options.ToString());
			}
			else
			{
				_isOptionsFromMatch = false;
				viewModel.MenuStateProperty.Transition(MenuTrans.Idle.ToString());
			}
		}
		public override void OptionsMenu(MenuViewModel viewModel) {
			base.OptionsMenu(viewModel);
				viewModel.MenuStateProperty.Transition(MenuTrans.Options.ToString());
		}
		public override void MatchIntroMenu(MenuViewModel viewModel) {
			base.MatchIntroMenu(viewModel);
			viewModel.MenuStateProperty.Transition(MenuTrans.MatchIntro.ToString());
            // The intro is split into two halves. This timer waits half of MatchintroDuration and
            // MenuFirstMove waits the other half, so with a duration of 4 the first-move banner
            // appears after 2 seconds and the match starts after 4.
            Observable.Timer(TimeSpan.FromSeconds(MatchServ.MatchintroDuration * 0.5f))
            .Subscribe(_ =>
            {
                // In the tutorial, the first move is shown only when the tutorial returns to
                // "Idle" after "FirstMove", through OnTutorialMenu, so the second half waits for
                // the player.
                if (Game.GameMode == GameModes.Tutorial)
                {
                    Publish(new TutorialCommand()
                    {
                        TutorialState = "FirstMove"
                    });
                }
                else
                {
                    MenuFirstMove(viewModel);
                }
            });
		}
		public override void MenuFirstMove(MenuViewModel viewModel) {
			base.MenuFirstMove(viewModel);
			viewModel.MenuStateProperty.Transition(
				Match.IsP1Turn ? MenuTrans.MatchIntroP1.ToString() : MenuTrans.MatchIntroP2.ToString());
            Observable.Timer(TimeSpan.FromSeconds(MatchServ.MatchintroDuration * 0.5f))
            .Subscribe(_ => {
                MenuStartMatch(viewModel);
            });
		}

		public override void MenuMachine(MenuViewModel viewModel) {
			base.MenuMachine(viewModel);
			Game.GameMode = GameModes.Machine;
			Game.IsP1 = true;
			Game.IsMachineActive = true;
			Game.GameScope = GameScopes.Local;
			// Names fall back to defaults when never saved, and the keys match those written by
			// MenuSetupMatch. The remember switch defaults to true.
			Game.NameP1 = ES2.Exists("HumanPlayerName") ? ES2.Load<string>("HumanPlayerName") : "Human Player";
			Game.NameP2 = "The Machine";
			viewModel.IsRememberNames = ES2.Exists("RememberNames") ? ES2.Load<bool>("RememberNames") : true;
			Match.FirstTo = 3;
			// Both local modes go on to the setup screen, from which MenuSetupMatch continues.
			viewModel.MenuStateProperty.Transition(MenuTrans.Setup.ToString());
		}
		public override void MenuHotseat(MenuViewModel viewModel) {
			base.MenuHotseat(viewModel);
			Game.GameMode = GameModes.Hotseat;
			Game.IsP1 = true;
			Game.IsMachineActive = false;
			Game.GameScope = GameScopes.Local;
			Game.NameP1 = ES2.Exists("HotseatP1Name") ? ES2.Load<string>("HotseatP1Name") : "Green Player";
			Game.NameP2 = ES2.Exists("HotseatP2Name") ? ES2.Load<string>("HotseatP2Name") : "Yellow Player";
			viewModel.IsRememberNames = ES2.Exists("RememberNames") ? ES2.Load<bool>("RememberNames") : true;
			Match.FirstTo = 3;
			viewModel.MenuStateProperty.Transition(MenuTrans.Setup.ToString());
		}
		public override void MenuMultiplayer(MenuViewModel viewModel) {
			base.MenuMultiplayer(viewModel);
			viewModel.MenuStateProperty.Transition(MenuTrans.Multiplayer.ToString());
		}
		public override void MenuTutorial(MenuViewModel viewModel) {
			base.MenuTutorial(viewModel);
            // Clearing every explained flag makes each tutorial topic show again;
            // TutorialController sets a flag back to true when its state is shown.
            MatchServ.IsMovesExplained = false;
            MatchServ.IsBoardExplained = false;
            MatchServ.IsTilesExplained = false;
            MatchServ.IsBlockExplained = false;
            MatchServ.IsBlockingExplained = false;
            MatchServ.IsCollectingExplained = false;
            MatchServ.IsShortExplained = false;
            MatchServ.IsTimeExplained = false;
            MatchServ.IsDelayShortExplained = false;
            MatchServ.IsMoveShortExplained = false;
            MatchServ.IsGivingupExplained = false;
            MatchServ.IsRefreshExplained = false;
            MatchServ.IsReviewExplained = false;
            MatchServ.IsEndExplained = false;
			Game.GameMode = GameModes.Tutorial;
			Game.IsP1 = true;
			Game.IsMachineActive = true;
			Game.GameScope = GameScopes.Local;
			Game.NameP1 = ES2.Exists("NewbPlayerName") ? ES2.Load<string>("NewbPlayerName") : "The Newb";
			Game.NameP2 = "The Instructor";
			viewModel.IsRememberNames = ES2.Exists("RememberNames") ? ES2.Load<bool>("RememberNames") : true;
			// The tutorial match uses 2, where the machine and hotseat modes use 3.
			Match.FirstTo = 2;
			// No menu transition happens here. "Overview" is recorded as the last tutorial state,
			// and when the tutorial returns to "Idle", OnTutorialMenu opens the setup screen.
			Publish(new TutorialCommand() {
				TutorialState = "Overview"
			});
		}
		public override void MenuSetupMatch(MenuViewModel viewModel) {
			base.MenuSetupMatch(viewModel);
			// The switch and, when it is on, the names in use are saved under the keys they
			// are loaded from.
			ES2.Save(viewModel.IsRememberNames, "RememberNames");
			// With the switch off, stored names are kept unchanged and only the switch is saved.
			if (viewModel.IsRememberNames)
			{
				if (Game.GameMode == GameModes.Machine) ES2.Save(Game.NameP1, "HumanPlayerName");
				if (Game.GameMode == GameModes.Tutorial) ES2.Save(Game.NameP1, "NewbPlayerName");
				if (Game.GameMode == GameModes.Hotseat)
				{
					ES2.Save(Game.NameP1, "HotseatP1Name");
					ES2.Save(Game.NameP2, "HotseatP2Name");
				}
			}
			Publish(new SetupMatchEvent());
		}
		public override void MenuStartMatch(MenuViewModel viewModel) {
			base.MenuStartMatch(viewModel);
			viewModel.MenuStateProperty.Transition(MenuTrans.Idle.ToString());
			Publish(new MatchStartEvent());
		}
		public override void ReviewMenu(MenuViewModel viewModel) {
			base.ReviewMenu(viewModel);
			if (_reviewTimer != null) _reviewTimer.Dispose();
			Publish(new ReviewEvent());
			viewModel.MenuStateProperty.Transition(MenuTrans.Review.ToString());
		}
		public override void MenuBack(MenuViewModel viewModel) {
			base.MenuBack(viewModel);
			// Publishing the hiding command routes back through OnShowOptionsMenu, which clears
			// the flag and goes to Idle. Otherwise the menu goes to the main menu only when
			// BackState is a MenuMain state; in any other case this call changes nothing here.
			if (_isOptionsFromMatch)
			{
				Publish(new ShowOptionsCommand()
				{
					IsVisible = false
				});
			}
			else if (viewModel.BackState is MenuMain)
			{
				viewModel.MenuStateProperty.Transition(MenuTrans.Main.ToString());
			}
		}
		public override void MatchOverMenu(MenuViewModel viewModel) {
			base.MatchOverMenu(viewModel);
            // Opens the review six seconds after the match ends, unless MainMenu or ReviewMenu
            // disposes the timer first.
            _reviewTimer = Observable.Timer(TimeSpan.FromSeconds(6f))
            .Subscribe(_ => {
                ReviewMenu(viewModel);
            });
		}
		public override void MenuReturn(MenuViewModel viewModel) {
			base.MenuReturn(viewModel);
			Publish(new BackToMenuEvent());
			viewModel.MenuStateProperty.Transition(MenuTrans.MatchOver.ToString());
            // The end of the tutorial is explained once: TutorialController sets IsEndExplained on
            // "End", and only MenuTutorial clears it again.
            if (Game.GameMode == GameModes.Tutorial && !MatchServ.IsEndExplained)
            {
				Publish(new TutorialCommand() {
					TutorialState = "End"
				});
            }
		}
	}
}
