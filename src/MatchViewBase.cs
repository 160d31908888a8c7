/*
 * Connects a Unity view to a MatchViewModel, and a subclass fills in the behaviour. Hidden
 * serialized fields hold starting values. InitializeViewModel copies them into the view model, and
 * Bind then attaches up to four bindings, each switched on by its own toggle field. State changes
 * reach the view through two dispatch methods that call empty virtual hooks, and tile views are
 * created through an overridable factory. The Execute methods go the other way: they wrap a
 * request in a command object, set the view model as Sender and push it onto the matching command
 * stream with OnNext. Every member that reads Match casts ViewModelObject, so a MatchViewModel
 * must be attached before those members run.
 */
using System;
using uFrame.Attributes;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using Invert.StateMachine;

namespace BlockingFiveNamespace
{
	public class MatchViewBase : ViewBase
	{
        
        /// <summary>
        /// The fields grouped under "View Model Properties" are hidden from the default inspector
        /// but still serialized. Each one is a starting value that InitializeViewModel copies, one
        /// for one, into the view model property of the same name.
        /// </summary>
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public int _NextTileId;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _NextTileRow;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _NextTileColumn;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public UnityEngine.Vector3 _NextTilePosition;
        
        /// <summary>
        /// Enum-typed starting value, copied as is into NextTileState.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public NextTileStates _NextTileState;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public float _BoardFadeTime;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public int _ScoreP1;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public int _ScoreP2;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _BlocksP1;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _BlocksP2;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _IsP1Turn;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsTouchAllowed;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsBlocking;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public UnityEngine.Vector3 _LastPosP1;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public UnityEngine.Vector3 _LastPosP2;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _NumStartBlocks;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _NumBlocks;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _NumPlayedTiles;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public int _NumP1Tiles;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public int _NumP2Tiles;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _NumMoveFailsP1;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public int _NumMoveFailsP2;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public int _NumMoves;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public int _NumShortcircuits;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _NumBlockings;
        
        /// <summary>
        /// The match time starts from this value when the view model is set up; a scene that never
        /// set it gives 0.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public float _Matchtime;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsMatchtime;
        
        /// <summary>
        /// Copied into Matchstats without any check, so an unset or empty value goes straight
        /// through.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _Matchstats;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public int _FirstTo;
        
        /// <summary>
        /// Holds a view, not a view model. InitializeViewModel resolves it through
        /// ViewService.FetchViewModel and casts the result to BackcolorViewModel, and a null
        /// reference gives a null Backcolor.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public uFrame.MVVM.ViewBase _Backcolor;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsBoardUpdated;

        /// <summary>
        /// Passed as the last argument when the match state property is bound. FormerlySerializedAs
        /// keeps values that were saved under the old field name, so renaming this field again
        /// without keeping that attribute would drop values already saved in scenes.
        /// </summary>
        [FormerlySerializedAs("_MatchStateonlyWhenChanged")]
        [UFGroup("MatchState")]
        [SerializeField]
        [HideInInspector]
        protected bool _MatchStateOnlyWhenChanged;
        /// <summary>
        /// Same role as the match flag, but passed to the board state binding.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("BoardState")]
        [FormerlySerializedAs("_BoardStateonlyWhenChanged")]
        protected bool _BoardStateOnlyWhenChanged;
        /// <summary>
        /// Passed to the Tiles collection binding as the parent transform for tile views.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("Tiles")]
        [FormerlySerializedAs("_Tilesparent")]
        protected UnityEngine.Transform _TilesParent;
        /// <summary>
        /// Passed to the Tiles collection binding together with the parent transform.
        /// </summary>
        [UFGroup("Tiles")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_TilesviewFirst")]
        protected bool _TilesViewFirst;
        /// <summary>
        /// Passed to the IsBlocking property binding as its final flag.
        /// </summary>
        [UFGroup("IsBlocking")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_IsBlockingonlyWhenChanged")]
        protected bool _IsBlockingOnlyWhenChanged;
        /// <summary>
        /// Bind checks these toggles, and each one gates a single binding. They default to true, so
        /// a fresh view binds everything. Clearing one skips that binding completely, and the
        /// matching callbacks are then never wired by this class.
        /// </summary>
        [UFToggleGroup("MatchState")]
        [HideInInspector]
        public bool _BindMatchState = true;
        [UFToggleGroup("BoardState")]
        [HideInInspector]
        public bool _BindBoardState = true;
        [UFToggleGroup("Tiles")]
        [HideInInspector]
        public bool _BindTiles = true;
        [UFToggleGroup("IsBlocking")]
        [HideInInspector]
        public bool _BindIsBlocking = true;

        /// <summary>
        /// Does no work. The starting state comes from the serialized fields through
        /// InitializeViewModel, not from construction.
        /// </summary>
        public MatchViewBase()
        {
        }

        /// <summary>
        /// Returns the same fixed string for every instance of this view.
        /// </summary>
        public override string DefaultIdentifier
        {
	        get
	        {
		        return "Match";
	        }
        }

        /// <summary>
        /// Reports MatchViewModel as the expected view model type. The cast in Match relies on the
        /// attached view model being that type.
        /// </summary>
        public override Type ViewModelType
        {
	        get
	        {
		        return typeof(MatchViewModel);
	        }
        }

        public MatchViewModel Match
        {
	        get
	        {
		        // Direct cast: a null ViewModelObject gives null, and a view model of another type
		        // throws InvalidCastException. All Execute methods and Bind read this property, so
		        // they share both behaviours.
		        return (MatchViewModel) ViewModelObject;
	        }
        }

        /// <summary>
        /// Calls the base class first, then overwrites the view model's properties with the
        /// inspector values. Any value that base initialization set on these properties is
        /// therefore replaced. The cast throws if the model is not a MatchViewModel.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (MatchViewModel)model;
            // Plain value copies, in declaration order. For example, _ScoreP1 = 3 in the inspector
            // gives the view model ScoreP1 = 3 before any binding exists.
            viewModel.NextTileId = this._NextTileId;
            viewModel.NextTileRow = this._NextTileRow;
            viewModel.NextTileColumn = this._NextTileColumn;
            viewModel.NextTilePosition = this._NextTilePosition;
            viewModel.NextTileState = this._NextTileState;
            viewModel.BoardFadeTime = this._BoardFadeTime;
            viewModel.ScoreP1 = this._ScoreP1;
            viewModel.ScoreP2 = this._ScoreP2;
            viewModel.BlocksP1 = this._BlocksP1;
            viewModel.BlocksP2 = this._BlocksP2;
            viewModel.IsP1Turn = this._IsP1Turn;
            viewModel.IsTouchAllowed = this._IsTouchAllowed;
            viewModel.IsBlocking = this._IsBlocking;
            viewModel.LastPosP1 = this._LastPosP1;
            viewModel.LastPosP2 = this._LastPosP2;
            viewModel.NumStartBlocks = this._NumStartBlocks;
            viewModel.NumBlocks = this._NumBlocks;
            viewModel.NumPlayedTiles = this._NumPlayedTiles;
            viewModel.NumP1Tiles = this._NumP1Tiles;
            viewModel.NumP2Tiles = this._NumP2Tiles;
            viewModel.NumMoveFailsP1 = this._NumMoveFailsP1;
            viewModel.NumMoveFailsP2 = this._NumMoveFailsP2;
            viewModel.NumMoves = this._NumMoves;
            viewModel.NumShortcircuits = this._NumShortcircuits;
            viewModel.NumBlockings = this._NumBlockings;
            viewModel.Matchtime = this._Matchtime;
            viewModel.IsMatchtime = this._IsMatchtime;
            viewModel.Matchstats = this._Matchstats;
            viewModel.FirstTo = this._FirstTo;
            // Only the Backcolor reference needs conversion. A non-null view whose view model is
            // not a BackcolorViewModel gives null through the as cast, not an exception.
            viewModel.Backcolor = this._Backcolor == null ? null : ViewService.FetchViewModel(this._Backcolor) as BackcolorViewModel;
            viewModel.IsBoardUpdated = this._IsBoardUpdated;
        }

        /// <summary>
        /// Calls the base Bind first, then adds the bindings whose toggles are set. Each line reads
        /// Match, so a missing view model throws NullReferenceException here.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Binds the match state machine property, with MatchStateChanged as the callback and
            // the serialized flag passed through.
            if (_BindMatchState) ViewBindings.BindStateProperty(this, Match.MatchStateProperty, MatchStateChanged, _MatchStateOnlyWhenChanged);
            // Same pattern for the board state property, routed to BoardStateChanged.
            if (_BindBoardState) ViewBindings.BindStateProperty(this, Match.BoardStateProperty, BoardStateChanged, _BoardStateOnlyWhenChanged);
            // Binds the Tiles collection. TilesCreateView builds a view for each entry, TilesAdded
            // and TilesRemoved get the resulting views, and new views go under _TilesParent.
            if (_BindTiles) ViewBindings.BindToViewCollection(this, Match.Tiles, TilesCreateView, TilesAdded, TilesRemoved, _TilesParent, _TilesViewFirst);
            // Binds the IsBlocking property to IsBlockingChanged.
            if (_BindIsBlocking) ViewBindings.BindProperty(this, Match.IsBlockingProperty, IsBlockingChanged, _IsBlockingOnlyWhenChanged);
        }

        #region State Methods
        /// <summary>
        /// Tests the incoming state against each known match state type with separate if
        /// statements, not else-if. A state object that is an instance of more than one listed type
        /// fires every matching hook, in the order shown. A null state or an unlisted type calls no
        /// hook, because is returns false for them.
        /// </summary>
        public virtual void MatchStateChanged(State state)
        {
            if (state is MatchIdle)
            {
                OnMatchIdle();
            }

            if (state is P1MoveDelay)
            {
                OnP1MoveDelay();
            }

            if (state is MatchTurnShift)
            {
                OnMatchTurnShift();
            }

            if (state is MatchShortcircuit)
            {
                OnMatchShortcircuit();
            }

            if (state is MatchWalkover)
            {
                OnMatchWalkover();
            }

            if (state is PlayerGaveUp)
            {
                OnPlayerGaveUp();
            }

            if (state is P2MoveDelay)
            {
                OnP2MoveDelay();
            }

            if (state is MatchBlocking)
            {
                OnMatchBlocking();
            }

            if (state is MatchWinline)
            {
                OnMatchWinline();
            }

            if (state is MatchMatchwin)
            {
                OnMatchMatchwin();
            }

            if (state is PlayMoveDone)
            {
                OnPlayMoveDone();
            }

            if (state is MatchRefreshBoard)
            {
                OnMatchRefreshBoard();
            }

            if (state is MatchIntro)
            {
                OnMatchIntro();
            }

            if (state is MatchSetup)
            {
                OnMatchSetup();
            }

            if (state is MatchSetupShortcircuit)
            {
                OnMatchSetupShortcircuit();
            }
        }

        /// <summary>
        /// The state hooks below are empty, so a state this view does not override does nothing
        /// visible. Subclasses override the ones they need, and calling base is harmless.
        /// </summary>
        public virtual void OnMatchIdle()
        {
        }

        public virtual void OnP1MoveDelay()
        {
        }

        public virtual void OnMatchTurnShift()
        {
        }

        public virtual void OnMatchShortcircuit()
        {
        }

        public virtual void OnMatchWalkover()
        {
        }

        public virtual void OnPlayerGaveUp()
        {
        }

        public virtual void OnP2MoveDelay()
        {
        }

        public virtual void OnMatchBlocking()
        {
        }

        public virtual void OnMatchWinline()
        {
        }

        public virtual void OnMatchMatchwin()
        {
        }

        public virtual void OnPlayMoveDone()
        {
        }

        public virtual void OnMatchRefreshBoard()
        {
        }

        public virtual void OnMatchIntro()
        {
        }

        public virtual void OnMatchSetup()
        {
        }

        public virtual void OnMatchSetupShortcircuit()
        {
        }

        #endregion

        #region State Methods
        /// <summary>
        /// Same dispatch pattern for board states: independent type tests, one hook per matching
        /// type, and nothing for null or unknown states.
        /// </summary>
        public virtual void BoardStateChanged(State state)
        {
            if (state is BoardTransparent)
            {
                OnBoardTransparent();
            }

            if (state is BoardNormal)
            {
                OnBoardNormal();
            }

            if (state is BoardDark)
            {
                OnBoardDark();
            }

            if (state is BoardShortcircuit)
            {
                OnBoardShortcircuit();
            }

            if (state is BoardReview)
            {
                OnBoardReview();
            }

            if (state is BoardOptionsTransp)
            {
                OnBoardOptionsTransp();
            }
        }

        /// <summary>
        /// Empty board hooks, meant to be overridden.
        /// </summary>
        public virtual void OnBoardTransparent()
        {
        }

        public virtual void OnBoardNormal()
        {
        }

        public virtual void OnBoardDark()
        {
        }

        public virtual void OnBoardShortcircuit()
        {
        }

        public virtual void OnBoardReview()
        {
        }

        public virtual void OnBoardOptionsTransp()
        {
        }

        #endregion

        #region Collection Bindings

        

        /// <summary>
        /// Factory used by the Tiles collection binding. By default it calls InstantiateView with
        /// the tile's view model, so overriding this is the place to build tile views another way.
        /// </summary>
        public virtual ViewBase TilesCreateView(ViewModel viewModel)
        { 
            return InstantiateView(viewModel);
        }

        /// <summary>
        /// Called by the collection binding with each tile view after it is created. Empty here.
        /// </summary>
        public virtual void TilesAdded(uFrame.MVVM.ViewBase view)
        {
        }

        /// <summary>
        /// Called by the collection binding with a tile view when its entry leaves the collection.
        /// Empty here.
        /// </summary>
        public virtual void TilesRemoved(uFrame.MVVM.ViewBase view)
        {
        }

        
        #endregion

        /// <summary>
        /// Receives the new IsBlocking value through the property binding. Empty, so nothing
        /// happens unless a subclass overrides it.
        /// </summary>
        public virtual void IsBlockingChanged(bool value)
        {
        }

        #region Command Execute Methods

        /// <summary>
        /// The parameterless Execute methods all follow this pattern. They create a fresh command,
        /// set Sender to the current view model and publish it on that view model's stream. Match
        /// is read twice per call, so the view model must be attached or the call throws.
        /// </summary>
        public virtual void ExecuteMakeTiles()
        {
           Match.MakeTiles.OnNext(new MakeTilesCommand() { Sender = Match });
        }

        public virtual void ExecuteRemoveTiles()
        {
           Match.RemoveTiles.OnNext(new RemoveTilesCommand() { Sender = Match });
        }

        public virtual void ExecuteOnMoveDone()
        {
           Match.OnMoveDone.OnNext(new OnMoveDoneCommand() { Sender = Match });
        }

        public virtual void ExecuteOnCollecting()
        {
           Match.OnCollecting.OnNext(new OnCollectingCommand() { Sender = Match });
        }

        public virtual void ExecuteOnShortcircuit()
        {
           Match.OnShortcircuit.OnNext(new OnShortcircuitCommand() { Sender = Match });
        }

        public virtual void ExecuteSetupShortcircuit()
        {
           // Sends SetupShortcircuit. The shortcircuit commands just around it send their own
           // commands independently of this one and of each other.
           Match.SetupShortcircuit.OnNext(new SetupShortcircuitCommand() { Sender = Match });
        }

        public virtual void ExecuteActivateShortcircuit()
        {
           Match.ActivateShortcircuit.OnNext(new ActivateShortcircuitCommand() { Sender = Match });
        }

        public virtual void ExecuteStopShortcircuit()
        {
           Match.StopShortcircuit.OnNext(new StopShortcircuitCommand() { Sender = Match });
        }

        public virtual void ExecuteScanBoard()
        {
           Match.ScanBoard.OnNext(new ScanBoardCommand() { Sender = Match });
        }

        public virtual void ExecuteUpdateBoard()
        {
           Match.UpdateBoard.OnNext(new UpdateBoardCommand() { Sender = Match });
        }

        public virtual void ExecuteCheckScore()
        {
           Match.CheckScore.OnNext(new CheckScoreCommand() { Sender = Match });
        }

        public virtual void ExecuteCheckWalkover()
        {
           Match.CheckWalkover.OnNext(new CheckWalkoverCommand() { Sender = Match });
        }

        public virtual void ExecuteCheckWinline()
        {
           Match.CheckWinline.OnNext(new CheckWinlineCommand() { Sender = Match });
        }

        public virtual void ExecuteWaitForShortcircuit()
        {
           Match.WaitForShortcircuit.OnNext(new WaitForShortcircuitCommand() { Sender = Match });
        }

        public virtual void ExecuteSetMatchValues()
        {
           // Starts from an empty SetMatchValuesCommand, so no values travel with it beyond
           // Sender.
           Match.SetMatchValues.OnNext(new SetMatchValuesCommand() { Sender = Match });
        }

        public virtual void ExecuteSetStartingPlayer()
        {
           Match.SetStartingPlayer.OnNext(new SetStartingPlayerCommand() { Sender = Match });
        }

        public virtual void ExecuteSetupMatchplay()
        {
           Match.SetupMatchplay.OnNext(new SetupMatchplayCommand() { Sender = Match });
        }

        public virtual void ExecuteStartMatch()
        {
           Match.StartMatch.OnNext(new StartMatchCommand() { Sender = Match });
        }

        public virtual void ExecuteShiftTurn()
        {
           Match.ShiftTurn.OnNext(new ShiftTurnCommand() { Sender = Match });
        }

        public virtual void ExecuteRefreshBoard()
        {
           Match.RefreshBoard.OnNext(new RefreshBoardCommand() { Sender = Match });
        }

        public virtual void ExecuteRenewBoard()
        {
           Match.RenewBoard.OnNext(new RenewBoardCommand() { Sender = Match });
        }

        public virtual void ExecuteOnBlocking()
        {
           Match.OnBlocking.OnNext(new OnBlockingCommand() { Sender = Match });
        }

        public virtual void ExecuteOnBlockDone()
        {
           Match.OnBlockDone.OnNext(new OnBlockDoneCommand() { Sender = Match });
        }

        public virtual void ExecuteGaveupMatch()
        {
           Match.GaveupMatch.OnNext(new GaveupMatchCommand() { Sender = Match });
        }

        public virtual void ExecuteReviewBoard()
        {
           Match.ReviewBoard.OnNext(new ReviewBoardCommand() { Sender = Match });
        }

        public virtual void ExecuteHideBoard()
        {
           Match.HideBoard.OnNext(new HideBoardCommand() { Sender = Match });
        }

        public virtual void ExecuteOnDelayShortcircuit()
        {
           Match.OnDelayShortcircuit.OnNext(new OnDelayShortcircuitCommand() { Sender = Match });
        }

        /// <summary>
        /// Overloads that take a ready-made command overwrite its Sender with this view's Match
        /// before publishing, so any Sender the caller set is replaced. A null command throws
        /// NullReferenceException on that assignment.
        /// </summary>
        public virtual void ExecuteMakeTiles(MakeTilesCommand command)
        {
           command.Sender = this.Match;
           Match.MakeTiles.OnNext(command);
        }

        public virtual void ExecuteRemoveTiles(RemoveTilesCommand command)
        {
           command.Sender = this.Match;
           Match.RemoveTiles.OnNext(command);
        }

        public virtual void ExecuteOnMoveDone(OnMoveDoneCommand command)
        {
           command.Sender = this.Match;
           Match.OnMoveDone.OnNext(command);
        }

        public virtual void ExecuteOnCollecting(OnCollectingCommand command)
        {
           command.Sender = this.Match;
           Match.OnCollecting.OnNext(command);
        }

        public virtual void ExecuteOnShortcircuit(OnShortcircuitCommand command)
        {
           command.Sender = this.Match;
           Match.OnShortcircuit.OnNext(command);
        }

        public virtual void ExecuteSetupShortcircuit(SetupShortcircuitCommand command)
        {
           command.Sender = this.Match;
           Match.SetupShortcircuit.OnNext(command);
        }

        public virtual void ExecuteActivateShortcircuit(ActivateShortcircuitCommand command)
        {
           command.Sender = this.Match;
           Match.ActivateShortcircuit.OnNext(command);
        }

        public virtual void ExecuteStopShortcircuit(StopShortcircuitCommand command)
        {
           command.Sender = this.Match;
           Match.StopShortcircuit.OnNext(command);
        }

        public virtual void ExecuteScanBoard(ScanBoardCommand command)
        {
           command.Sender = this.Match;
           Match.ScanBoard.OnNext(command);
        }

        public virtual void ExecuteUpdateBoard(UpdateBoardCommand command)
        {
           command.Sender = this.Match;
           Match.UpdateBoard.OnNext(command);
        }

        public virtual void ExecuteCheckScore(CheckScoreCommand command)
        {
           command.Sender = this.Match;
           Match.CheckScore.OnNext(command);
        }

        public virtual void ExecuteCheckWalkover(CheckWalkoverCommand command)
        {
           command.Sender = this.Match;
           Match.CheckWalkover.OnNext(command);
        }

        public virtual void ExecuteCheckWinline(CheckWinlineCommand command)
        {
           command.Sender = this.Match;
           Match.CheckWinline.OnNext(command);
        }

        public virtual void ExecuteWaitForShortcircuit(WaitForShortcircuitCommand command)
        {
           command.Sender = this.Match;
           Match.WaitForShortcircuit.OnNext(command);
        }

        public virtual void ExecuteSetMatchValues(SetMatchValuesCommand command)
        {
           command.Sender = this.Match;
           Match.SetMatchValues.OnNext(command);
        }

        public virtual void ExecuteSetStartingPlayer(SetStartingPlayerCommand command)
        {
           command.Sender = this.Match;
           Match.SetStartingPlayer.OnNext(command);
        }

        public virtual void ExecuteSetupMatchplay(SetupMatchplayCommand command)
        {
           command.Sender = this.Match;
           Match.SetupMatchplay.OnNext(command);
        }

        public virtual void ExecuteStartMatch(StartMatchCommand command)
        {
           command.Sender = this.Match;
           Match.StartMatch.OnNext(command);
        }

        public virtual void ExecuteShiftTurn(ShiftTurnCommand command)
        {
           command.Sender = this.Match;
           // Each call publishes exactly once. Calling twice sends two separate events on the
           // stream.
           Match.ShiftTurn.OnNext(command);
        }

        public virtual void ExecuteRefreshBoard(RefreshBoardCommand command)
        {
           command.Sender = this.Match;
           Match.RefreshBoard.OnNext(command);
        }

        public virtual void ExecuteRenewBoard(RenewBoardCommand command)
        {
           command.Sender = this.Match;
           Match.RenewBoard.OnNext(command);
        }

        public virtual void ExecuteOnBlocking(OnBlockingCommand command)
        {
           command.Sender = this.Match;
           Match.OnBlocking.OnNext(command);
        }

        public virtual void ExecuteOnBlockDone(OnBlockDoneCommand command)
        {
           command.Sender = this.Match;
           Match.OnBlockDone.OnNext(command);
        }

        /// <summary>
        /// CompileMatch, OnTutorialMatch and OnShowOptionsMatch carry an Argument value. Besides
        /// these command overloads, they are sent through the typed-argument overloads at the end
        /// of the class, not through a parameterless form.
        /// </summary>
        public virtual void ExecuteCompileMatch(CompileMatchCommand command)
        {
           command.Sender = this.Match;
           Match.CompileMatch.OnNext(command);
        }

        public virtual void ExecuteGaveupMatch(GaveupMatchCommand command)
        {
           command.Sender = this.Match;
           Match.GaveupMatch.OnNext(command);
        }

        public virtual void ExecuteReviewBoard(ReviewBoardCommand command)
        {
           command.Sender = this.Match;
           Match.ReviewBoard.OnNext(command);
        }

        public virtual void ExecuteHideBoard(HideBoardCommand command)
        {
           command.Sender = this.Match;
           Match.HideBoard.OnNext(command);
        }

        public virtual void ExecuteOnTutorialMatch(OnTutorialMatchCommand command)
        {
           command.Sender = this.Match;
           Match.OnTutorialMatch.OnNext(command);
        }

        public virtual void ExecuteOnDelayShortcircuit(OnDelayShortcircuitCommand command)
        {
           command.Sender = this.Match;
           Match.OnDelayShortcircuit.OnNext(command);
        }

        public virtual void ExecuteOnShowOptionsMatch(OnShowOptionsMatchCommand command)
        {
           command.Sender = this.Match;
           Match.OnShowOptionsMatch.OnNext(command);
        }

        /// <summary>
        /// Wraps the WinModes value in a new command's Argument and sets Sender at the same time.
        /// This gives the same command as building one yourself and calling the command overload.
        /// </summary>
        public virtual void ExecuteCompileMatch(WinModes arg)
        {
           Match.CompileMatch.OnNext(new CompileMatchCommand() { Sender = Match, Argument = arg });
        }

        /// <summary>
        /// The string is stored as the Argument without any check, so null or empty strings are
        /// passed on unchanged.
        /// </summary>
        public virtual void ExecuteOnTutorialMatch(string arg)
        {
           Match.OnTutorialMatch.OnNext(new OnTutorialMatchCommand() { Sender = Match, Argument = arg });
        }

        /// <summary>
        /// The bool becomes the command Argument. For example, ExecuteOnShowOptionsMatch(true)
        /// publishes a command with Argument = true and Sender = Match.
        /// </summary>
        public virtual void ExecuteOnShowOptionsMatch(bool arg)
        {
           Match.OnShowOptionsMatch.OnNext(new OnShowOptionsMatchCommand() { Sender = Match, Argument = arg });
        }

        #endregion
	}
}
