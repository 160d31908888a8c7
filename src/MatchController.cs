using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace BlockingFiveNamespace
{

    /// <summary>
    /// The match rules: makes and renews the board, moves the match and board state machines
    /// along the turn events, finds win lines, runs shortcircuits, counts scores and move fails,
    /// and publishes the events the HUD, clock, camera, background, menu and dialog wait for.
    /// </summary>
    public class MatchController : MatchControllerBase
    {
        [uFrame.IOC.Inject]
        public MatchService MatchServ;

        [uFrame.IOC.Inject]
        public TileController TileCtrl;

        /// <summary>
        /// Rule choice: the board is 9 x 9 tiles, id = row * 9 + column, placed on the
        /// XZ plane centred on the origin with a spacing of 0.2.
        /// </summary>
        private const int BoardSize = 9;
        private const float TileSpacing = 0.2f;

        /// <summary>
        /// Rule choice: five or more in a row make a win line; a player's third time-up
        /// is a walkover for the other.
        /// </summary>
        private const int WinlineLength = 5;
        private const int MaxMoveFails = 3;

        /// <summary>
        /// Rule choice: scDelay grows with the distance from the shortcircuit centre
        /// (seconds per tile of distance); scDuration is fixed.
        /// </summary>
        private const float ShortcircuitWave = 0.3f;
        private const float ShortcircuitDuration = 2f;

        /// <summary>
        /// Engine seconds the match waits before it goes on (own choice, the code is silent):
        /// after a move, so every other listener has handled the move's event first; after a win
        /// line and a refresh, so they can be seen; after the last tile of a shortcircuit has
        /// recovered, so the board is scanned with every tile back.
        /// </summary>
        private const float MoveDonePause = 0.5f;
        private const float WinlinePause = 2f;
        private const float RefreshPause = 2f;
        private const float ShortcircuitSettle = 0.2f;

        /// <summary>
        /// Row and column steps of the four line directions: row, column and both diagonals.
        /// </summary>
        private static readonly int[,] Directions = { { 0, 1 }, { 1, 0 }, { 1, 1 }, { 1, -1 } };

        private readonly TileViewModel[,] _tiles = new TileViewModel[BoardSize, BoardSize];

        /// <summary>
        /// The tiles of the win line found by CheckWinline, turned to WinP1/WinP2 by UpdateBoard.
        /// </summary>
        private readonly List<TileViewModel> _winlineTiles = new List<TileViewModel>();

        /// <summary>
        /// Longest scDelay + scDuration of the running shortcircuit.
        /// </summary>
        private float _shortcircuitLength;

        private float _matchStartTime;

        /// <summary>
        /// True while a tutorial lesson is open; a turn that starts meanwhile keeps its
        /// ResumeEvent (_isResumeHeld) until the lesson closes.
        /// </summary>
        private bool _isLessonOpen;
        private bool _isResumeHeld;

        public override void InitializeMatch(MatchViewModel viewModel)
        {
            base.InitializeMatch(viewModel);

            this.OnEvent<SetupMatchEvent>().Subscribe(evt =>
            {
                // tutorial: the setup screen's lesson ends with the setup
                CloseLesson();
                SetMatchValues(viewModel);
                SetStartingPlayer(viewModel);
                RenewBoard(viewModel);
                SetupMatchplay(viewModel);
            });
            this.OnEvent<MatchStartEvent>().Subscribe(evt => { StartMatch(viewModel); });
            this.OnEvent<MoveDoneEvent>().Subscribe(evt => { OnMoveDone(viewModel); });
            this.OnEvent<CollectingEvent>().Subscribe(evt => { OnCollecting(viewModel); });
            this.OnEvent<ShortingEvent>().Subscribe(evt => { OnShortcircuit(viewModel); });
            this.OnEvent<TimeUpEvent>().Subscribe(evt => { OnDelayShortcircuit(viewModel); });
            this.OnEvent<BlockingEvent>().Subscribe(evt => { OnBlocking(viewModel); });
            this.OnEvent<BlockDoneEvent>().Subscribe(evt => { OnBlockDone(viewModel); });
            this.OnEvent<ConfirmsGiveupEvent>().Subscribe(evt => { GaveupMatch(viewModel); });
            this.OnEvent<ReviewEvent>().Subscribe(evt => { ReviewBoard(viewModel); });
            this.OnEvent<BackToMenuEvent>().Subscribe(evt => { HideBoard(viewModel); });
            this.OnEvent<ShowOptionsCommand>().Subscribe(cmd => { OnShowOptionsMatch(viewModel, cmd.IsVisible); });
            this.OnEvent<TutorialCommand>().Subscribe(cmd => { OnTutorialMatch(viewModel, cmd.TutorialState); });
        }

        /// <summary>
        /// Runs once at start-up. TilesCreateView reads the Next* fields when a tile is added, so
        /// they are set before each one. All tiles start Free.
        /// </summary>
        public override void MakeTiles(MatchViewModel viewModel)
        {
            base.MakeTiles(viewModel);

            var centre = (BoardSize - 1) * 0.5f;
            for (int row = 0; row < BoardSize; row++)
            {
                for (int column = 0; column < BoardSize; column++)
                {
                    viewModel.NextTileId = row * BoardSize + column;
                    viewModel.NextTileRow = row;
                    viewModel.NextTileColumn = column;
                    viewModel.NextTilePosition = new Vector3(
                        (column - centre) * TileSpacing, 0f, (centre - row) * TileSpacing);
                    viewModel.NextTileState = NextTileStates.Free;
                    var tile = TileCtrl.CreateTile();
                    _tiles[row, column] = tile;
                    viewModel.Tiles.Add(tile);
                }
            }
        }

        public override void SetMatchValues(MatchViewModel viewModel)
        {
            base.SetMatchValues(viewModel);

            viewModel.ScoreP1 = 0;
            viewModel.ScoreP2 = 0;
            viewModel.BlocksP1 = viewModel.NumStartBlocks;
            viewModel.BlocksP2 = viewModel.NumStartBlocks;
            viewModel.IsBlocking = false;
            viewModel.IsTouchAllowed = false;
            viewModel.NumPlayedTiles = 0;
            viewModel.NumP1Tiles = 0;
            viewModel.NumP2Tiles = 0;
            viewModel.NumMoveFailsP1 = 0;
            viewModel.NumMoveFailsP2 = 0;
            viewModel.NumMoves = 0;
            viewModel.NumShortcircuits = 0;
            viewModel.NumBlockings = 0;
            viewModel.Matchtime = 0f;
            viewModel.IsMatchtime = false;
            viewModel.Matchstats = string.Empty;
            viewModel.IsBoardUpdated = false;
            MatchServ.ShortRecoverList.Clear();
            MatchServ.LastP1TileId = -1;
            MatchServ.LastP2TileId = -1;
        }

        /// <summary>
        /// Rule choice: P1 starts in the tutorial, a random player otherwise.
        /// </summary>
        public override void SetStartingPlayer(MatchViewModel viewModel)
        {
            base.SetStartingPlayer(viewModel);

            viewModel.IsP1Turn = Game.GameMode == GameModes.Tutorial || UnityEngine.Random.Range(0, 2) == 0;
        }

        /// <summary>
        /// Rule choice: every tile goes back to Free, then NumBlocks random cells turn
        /// into Block and as many into Short. The scan then sets the no-touch tiles.
        /// </summary>
        public override void RenewBoard(MatchViewModel viewModel)
        {
            base.RenewBoard(viewModel);

            foreach (var tile in _tiles)
                tile.TileStateProperty.Transition(TileTrans.Free.ToString());

            var free = _tiles.Cast<TileViewModel>().ToList();
            for (int i = 0; i < 2 * viewModel.NumBlocks && free.Count > 0; i++)
            {
                var tile = free[UnityEngine.Random.Range(0, free.Count)];
                free.Remove(tile);
                tile.TileStateProperty.Transition(
                    i < viewModel.NumBlocks ? TileTrans.Block.ToString() : TileTrans.Short.ToString());
            }
            ScanBoard(viewModel);
        }

        public override void SetupMatchplay(MatchViewModel viewModel)
        {
            base.SetupMatchplay(viewModel);

            viewModel.MatchStateProperty.Transition("Setup");
            viewModel.MatchStateProperty.Transition("Matchintro");
            Publish(new MatchIntroEvent());
        }

        public override void StartMatch(MatchViewModel viewModel)
        {
            base.StartMatch(viewModel);

            _matchStartTime = UnityEngine.Time.time;
            viewModel.IsMatchtime = true;
            viewModel.BoardStateProperty.Transition("NormalBoard");
            viewModel.IsTouchAllowed = IsHumanTurn(viewModel);
            viewModel.MatchStateProperty.Transition(viewModel.IsP1Turn ? "NextMoveP1" : "NextMoveP2");
            // tutorial: the first turn explains the moves
            ExplainNextFrame(MatchServ.IsMovesExplained, "Moves");
        }

        /// <summary>
        /// The match goes on after MoveDonePause, when the clock, HUD and camera have taken the
        /// move (the turn must not shift while they still handle MoveDoneEvent).
        /// </summary>
        public override void OnMoveDone(MatchViewModel viewModel)
        {
            base.OnMoveDone(viewModel);

            viewModel.IsTouchAllowed = false;
            viewModel.NumMoves++;
            Observable.Timer(TimeSpan.FromSeconds(MoveDonePause)).Subscribe(_ =>
                viewModel.MatchStateProperty.Transition("MoveDone"));
        }

        /// <summary>
        /// Rule choice: collecting (claiming an ActiveBlock) gives the mover one more
        /// block; then it is a move like any other.
        /// </summary>
        public override void OnCollecting(MatchViewModel viewModel)
        {
            base.OnCollecting(viewModel);

            if (viewModel.IsP1Turn)
                viewModel.BlocksP1++;
            else
                viewModel.BlocksP2++;
            OnMoveDone(viewModel);
            // tutorial: the first collecting
            ExplainNextFrame(MatchServ.IsCollectingExplained, "Collecting");
        }

        /// <summary>
        /// A claimed ActiveShort tile: the shortcircuit replaces the move.
        /// </summary>
        public override void OnShortcircuit(MatchViewModel viewModel)
        {
            base.OnShortcircuit(viewModel);

            viewModel.IsTouchAllowed = false;
            viewModel.NumMoves++;
            viewModel.MatchStateProperty.Transition("SetupShortcircuit");
        }

        /// <summary>
        /// Rule choice: a time-up counts one move fail for the player on turn and
        /// shorts around that player's last tile.
        /// </summary>
        public override void OnDelayShortcircuit(MatchViewModel viewModel)
        {
            base.OnDelayShortcircuit(viewModel);

            viewModel.IsTouchAllowed = false;
            if (viewModel.IsP1Turn)
                viewModel.NumMoveFailsP1++;
            else
                viewModel.NumMoveFailsP2++;
            viewModel.MatchStateProperty.Transition("SetupShortcircuit");
        }

        public override void SetupShortcircuit(MatchViewModel viewModel)
        {
            base.SetupShortcircuit(viewModel);

            CheckWalkover(viewModel);
            // CheckWalkover leaves MatchSetupShortcircuit only for a walkover
            if (viewModel.MatchState is MatchSetupShortcircuit)
                viewModel.MatchStateProperty.Transition("Shortcircuit");
        }

        /// <summary>
        /// Rule choice: a player's third move fail is a walkover for the other player.
        /// </summary>
        public override void CheckWalkover(MatchViewModel viewModel)
        {
            base.CheckWalkover(viewModel);

            if (viewModel.NumMoveFailsP1 < MaxMoveFails && viewModel.NumMoveFailsP2 < MaxMoveFails)
                return;

            viewModel.MatchStateProperty.Transition("Walkover");
            // The time-up has left the clock in Shortcircuit, which reaches Matchover only through
            // the winning line (TimeStateMachine), so the walkover ends like a win line.
            GameCamera.WinlinePosition = ShortcircuitCentre(viewModel).TilePosition;
            Publish(new WinlineEvent());
            viewModel.MatchStateProperty.Transition("Matchwin");
            CompileMatch(viewModel,
                viewModel.NumMoveFailsP1 >= MaxMoveFails ? WinModes.WalkoverP2 : WinModes.WalkoverP1);
        }

        /// <summary>
        /// Rule choice: the centre and its 8 neighbours that are Free, P1 or P2 go to
        /// Shortcircuit; a claimed short tile comes back as Short (ShortRecoverList), the others
        /// Free. Camera position and background activator are set before ShortcircuitEvent.
        /// </summary>
        public override void ActivateShortcircuit(MatchViewModel viewModel)
        {
            base.ActivateShortcircuit(viewModel);

            var centre = ShortcircuitCentre(viewModel);
            MatchServ.ShortRecoverList.Clear();
            // a shortcircuit by touch is centred on the claimed short tile
            if (!Time.IsDelayShortcircuit)
                MatchServ.ShortRecoverList.Add(centre.TileId);

            _shortcircuitLength = 0f;
            foreach (var tile in Neighbours(centre, true))
            {
                if (!(tile.TileState is TileFree || tile.TileState is TileP1 || tile.TileState is TileP2))
                    continue;
                var distance = (float)Math.Sqrt(Square(tile.TileRow - centre.TileRow) + Square(tile.TileColumn - centre.TileColumn));
                tile.scDelay = ShortcircuitWave * distance;
                tile.scDuration = ShortcircuitDuration;
                _shortcircuitLength = Math.Max(_shortcircuitLength, tile.scDelay + tile.scDuration);
                tile.TileStateProperty.Transition(TileTrans.Shortcircuit.ToString());
            }

            viewModel.NumShortcircuits++;
            GameCamera.ShortcircuitPosition = centre.TilePosition;
            viewModel.Backcolor.ShortcircuitActivator = new Vector2(0f, _shortcircuitLength);
            viewModel.BoardStateProperty.Transition("ShortcircuitBoard");
            Publish(new ShortcircuitEvent());
            WaitForShortcircuit(viewModel);
            // tutorial: the first shortcircuit after a time-up, the first by touch (the clock is
            // in Shortcircuit now and does not count; the next turn waits for the lesson)
            if (Time.IsDelayShortcircuit)
                Explain(MatchServ.IsDelayShortExplained, "DelayShort");
            else
                Explain(MatchServ.IsMoveShortExplained, "MoveShort");
        }

        public override void WaitForShortcircuit(MatchViewModel viewModel)
        {
            base.WaitForShortcircuit(viewModel);

            Observable.Timer(TimeSpan.FromSeconds(_shortcircuitLength + ShortcircuitSettle)).Subscribe(_ =>
                StopShortcircuit(viewModel));
        }

        /// <summary>
        /// The shortcircuit took the move: the match goes on through MoveDone, so the turn passes.
        /// </summary>
        public override void StopShortcircuit(MatchViewModel viewModel)
        {
            base.StopShortcircuit(viewModel);

            viewModel.BoardStateProperty.Transition("NormalBoard");
            viewModel.MatchStateProperty.Transition("MoveDone");
        }

        /// <summary>
        /// Rule choice: a Block or Short tile is active while one of its 8 neighbours
        /// is owned by a player; tiles that can neither be claimed nor are owned are no-touch.
        /// IsBoardUpdated is set last, the machine waits for it.
        /// </summary>
        public override void ScanBoard(MatchViewModel viewModel)
        {
            base.ScanBoard(viewModel);

            foreach (var tile in _tiles)
            {
                var isActive = Neighbours(tile, false).Any(IsOwned);
                if (isActive && tile.TileState is TileBlock)
                    tile.TileStateProperty.Transition(TileTrans.ActiveBlock.ToString());
                else if (isActive && tile.TileState is TileShort)
                    tile.TileStateProperty.Transition(TileTrans.ActiveShort.ToString());
                else if (!isActive && tile.TileState is TileActiveBlock)
                    tile.TileStateProperty.Transition(TileTrans.Block.ToString());
                else if (!isActive && tile.TileState is TileActiveShort)
                    tile.TileStateProperty.Transition(TileTrans.Short.ToString());
            }

            int p1Tiles = 0, p2Tiles = 0;
            foreach (var tile in _tiles)
            {
                var state = tile.TileState;
                tile.IsNoTouchTile = state is TileBlock || state is TileShort || state is TileBlocked ||
                    state is TileWinP1 || state is TileWinP2;
                if (state is TileP1 || state is TileWinP1)
                    p1Tiles++;
                else if (state is TileP2 || state is TileWinP2)
                    p2Tiles++;
            }
            viewModel.NumP1Tiles = p1Tiles;
            viewModel.NumP2Tiles = p2Tiles;
            viewModel.NumPlayedTiles = p1Tiles + p2Tiles;

            viewModel.IsBoardUpdated = true;
        }

        /// <summary>
        /// Rule choice: a win line is five or more in a row, column or diagonal through
        /// the mover's last claimed tile, all the mover's. Refresh when no tile can be claimed.
        /// </summary>
        public override void CheckWinline(MatchViewModel viewModel)
        {
            base.CheckWinline(viewModel);

            FindWinline(viewModel);
            if (_winlineTiles.Count > 0)
                viewModel.MatchStateProperty.Transition("Winline");
            else if (!_tiles.Cast<TileViewModel>().Any(IsClaimable))
                viewModel.MatchStateProperty.Transition("RefreshBoard");
            else
                viewModel.MatchStateProperty.Transition("TurnShift");
        }

        /// <summary>
        /// The line's tiles become WinP1/WinP2 and can't be used again; the camera goes to the
        /// line's centre.
        /// </summary>
        public override void UpdateBoard(MatchViewModel viewModel)
        {
            base.UpdateBoard(viewModel);

            var sum = Vector3.zero;
            foreach (var tile in _winlineTiles)
            {
                sum += tile.TilePosition;
                tile.TileStateProperty.Transition(viewModel.IsP1Turn ? TileTrans.WinP1.ToString() : TileTrans.WinP2.ToString());
            }
            GameCamera.WinlinePosition = sum / _winlineTiles.Count;
            // the won tiles are no-touch now, and Block/Short beside them may be inactive again
            ScanBoard(viewModel);
            Publish(new WinlineEvent());
        }

        /// <summary>
        /// Rule choice: the mover scores one, and the first to FirstTo wins the match.
        /// </summary>
        public override void CheckScore(MatchViewModel viewModel)
        {
            base.CheckScore(viewModel);

            if (viewModel.IsP1Turn)
                viewModel.ScoreP1++;
            else
                viewModel.ScoreP2++;

            if (viewModel.ScoreP1 >= viewModel.FirstTo || viewModel.ScoreP2 >= viewModel.FirstTo)
            {
                viewModel.MatchStateProperty.Transition("Matchwin");
                CompileMatch(viewModel, viewModel.IsP1Turn ? WinModes.WinlinesP1 : WinModes.WinlinesP2);
                return;
            }
            Observable.Timer(TimeSpan.FromSeconds(WinlinePause)).Subscribe(_ =>
                viewModel.MatchStateProperty.Transition("TurnShift"));
        }

        /// <summary>
        /// The other player's turn: ResumeEvent restarts the clock and returns HUD, camera and
        /// background to the match.
        /// </summary>
        public override void ShiftTurn(MatchViewModel viewModel)
        {
            base.ShiftTurn(viewModel);

            viewModel.IsP1Turn = !viewModel.IsP1Turn;
            viewModel.IsBlocking = false;
            viewModel.IsTouchAllowed = IsHumanTurn(viewModel);
            viewModel.MatchStateProperty.Transition(viewModel.IsP1Turn ? "NextMoveP1" : "NextMoveP2");
            // tutorial: while a lesson is open the new turn waits, touch off, clock not started
            if (_isLessonOpen)
            {
                _isResumeHeld = true;
                viewModel.IsTouchAllowed = false;
                return;
            }
            Publish(new ResumeEvent());
            ExplainAtTurnStart(viewModel);
        }

        /// <summary>
        /// Rule choice: when no tile can be claimed after a move, the board is renewed
        /// (scores stay); the turn passes after RefreshPause.
        /// </summary>
        public override void RefreshBoard(MatchViewModel viewModel)
        {
            base.RefreshBoard(viewModel);

            Publish(new RefreshEvent());
            RenewBoard(viewModel);
            // tutorial: the first refresh (the clock is in MoveDone; the next turn waits)
            Explain(MatchServ.IsRefreshExplained, "Refresh");
            Observable.Timer(TimeSpan.FromSeconds(RefreshPause)).Subscribe(_ =>
                viewModel.MatchStateProperty.Transition("TurnShift"));
        }

        public override void OnBlocking(MatchViewModel viewModel)
        {
            base.OnBlocking(viewModel);

            viewModel.NumBlockings++;
            viewModel.MatchStateProperty.Transition("Blocking");
        }

        /// <summary>
        /// The same player moves again. BlockingEvent has already restarted that player's clock
        /// and the HUD takes BlockDoneEvent itself, so no ResumeEvent here.
        /// </summary>
        public override void OnBlockDone(MatchViewModel viewModel)
        {
            base.OnBlockDone(viewModel);

            viewModel.MatchStateProperty.Transition(viewModel.IsP1Turn ? "NextMoveP1" : "NextMoveP2");
            ScanBoard(viewModel);
            // tutorial: the first blocking, once the tile is blocked and the blocker's clock runs
            // again (it stops for the lesson)
            Explain(MatchServ.IsBlockingExplained, "Blocking");
        }

        /// <summary>
        /// Rule choice: the human (P1) gives up against the machine and in the
        /// tutorial, the player on turn in hotseat. Only a match on a turn or in its intro can be
        /// given up.
        /// </summary>
        public override void GaveupMatch(MatchViewModel viewModel)
        {
            base.GaveupMatch(viewModel);

            var isLoserP1 = Game.GameMode != GameModes.Hotseat || viewModel.IsP1Turn;
            viewModel.MatchStateProperty.Transition("GaveUp");
            if (!(viewModel.MatchState is PlayerGaveUp))
                return;
            viewModel.MatchStateProperty.Transition("Matchwin");
            CompileMatch(viewModel, isLoserP1 ? WinModes.GiveupP2 : WinModes.GiveupP1);
        }

        /// <summary>
        /// The WinModes name (its suffix is the winner) goes to the dialog and menu.
        /// </summary>
        public override void CompileMatch(MatchViewModel viewModel, WinModes arg)
        {
            base.CompileMatch(viewModel, arg);

            var isWinnerP1 = arg == WinModes.WinlinesP1 || arg == WinModes.GiveupP1 || arg == WinModes.WalkoverP1;
            Game.IsWinnerP1 = isWinnerP1;
            Game.NameWinner = isWinnerP1 ? Game.NameP1 : Game.NameP2;
            viewModel.IsTouchAllowed = false;
            viewModel.IsMatchtime = false;
            viewModel.Matchtime = UnityEngine.Time.time - _matchStartTime;
            viewModel.Matchstats = string.Format(
                "score {0}:{1}, moves {2}, blockings {3}, shortcircuits {4}, time-ups {5}:{6}, {7:0} s",
                viewModel.ScoreP1, viewModel.ScoreP2, viewModel.NumMoves, viewModel.NumBlockings,
                viewModel.NumShortcircuits, viewModel.NumMoveFailsP1, viewModel.NumMoveFailsP2, viewModel.Matchtime);
            Publish(new MatchOverEvent());
            Publish(new MatchoverCommand() { WinType = arg.ToString() });
        }

        public override void ReviewBoard(MatchViewModel viewModel)
        {
            base.ReviewBoard(viewModel);

            viewModel.BoardStateProperty.Transition("ReviewBoard");
            viewModel.MatchStateProperty.Transition("Idle");
            // tutorial: the review after the match
            Explain(MatchServ.IsReviewExplained, "Review");
        }

        public override void HideBoard(MatchViewModel viewModel)
        {
            base.HideBoard(viewModel);

            // tutorial: the review's lesson ends when the board is left, before the menu's "End"
            CloseLesson();
            viewModel.BoardStateProperty.Transition("TransparentBoard");
            viewModel.MatchStateProperty.Transition("Idle");
        }

        /// <summary>
        /// Options over the match fade the board and stop touch (the clock stops itself). Closing
        /// them brings both back, and ResumeEvent lets the clock go on with the time left, but
        /// only when the options stopped it (a second DelaySetup would run two countdowns).
        /// </summary>
        public override void OnShowOptionsMatch(MatchViewModel viewModel, bool arg)
        {
            base.OnShowOptionsMatch(viewModel, arg);

            if (arg)
            {
                viewModel.BoardStateProperty.Transition("OptionsTranspBoard");
                viewModel.IsTouchAllowed = false;
                return;
            }
            viewModel.BoardStateProperty.Transition("NormalBoard");
            if (Time.TimeState is TimeStop)
            {
                viewModel.IsTouchAllowed = IsHumanTurn(viewModel);
                Publish(new ResumeEvent());
            }
        }

        /// <summary>
        /// A lesson turns touch off (the clock stops itself, the machine waits). "Idle" lets the
        /// turn go on: ResumeEvent restarts the clock, but only when the lesson stopped the clock
        /// of a running turn (no turn ends while it is stopped) or held back the start of a new
        /// one (a second DelaySetup would run two countdowns). A lesson between a move and the
        /// next turn leaves touch off. Lessons are published so that the clock has taken the
        /// move first (see ExplainNextFrame); a stopped clock is then always a running turn's.
        /// </summary>
        public override void OnTutorialMatch(MatchViewModel viewModel, string arg)
        {
            base.OnTutorialMatch(viewModel, arg);

            if (arg != "Idle")
            {
                _isLessonOpen = true;
                viewModel.IsTouchAllowed = false;
                return;
            }
            _isLessonOpen = false;
            var isResuming = viewModel.IsMatchtime && (_isResumeHeld || Time.TimeState is TimeStop);
            _isResumeHeld = false;
            // touch comes back on a turn in play (also when its clock was restarted meanwhile,
            // e.g. by a blocking from the HUD)
            if (isResuming || (viewModel.IsMatchtime && (Time.TimeState is TimeP1Delay || Time.TimeState is TimeP2Delay)))
                viewModel.IsTouchAllowed = IsHumanTurn(viewModel);
            if (isResuming)
                Publish(new ResumeEvent());
        }

        /// <summary>
        /// Shows a tutorial lesson once, with the guard of the other lesson publishers, and not
        /// while another lesson is open (its transition would fail, yet its flag would be set).
        /// </summary>
        private void Explain(bool isExplained, string lesson)
        {
            if (Game.GameMode == GameModes.Tutorial && !isExplained && !_isLessonOpen)
                Publish(new TutorialCommand() { TutorialState = lesson });
        }

        /// <summary>
        /// The same on the next frame, once the clock has taken the event being handled (it
        /// subscribes after the match): the lesson then stops the clock of the turn.
        /// </summary>
        private void ExplainNextFrame(bool isExplained, string lesson)
        {
            if (Game.GameMode == GameModes.Tutorial && !isExplained)
                Observable.Timer(TimeSpan.Zero).Subscribe(_ => Explain(false, lesson));
        }

        /// <summary>
        /// A lesson still open when the board is set up or left closes, as TutorialDone would: a
        /// lesson opens only from Idle, so the intro's "FirstMove" and the menu's "End" would be
        /// lost (their flags set, nothing shown), and no lesson may hold a later match's turns.
        /// </summary>
        private void CloseLesson()
        {
            if (_isLessonOpen)
                Publish(new TutorialCommand() { TutorialState = "Idle" });
        }

        /// <summary>
        /// Lessons at the start of a turn, at most one (Explain skips while one is open), when the
        /// turn's clock has just started; the others come at a later turn.
        /// </summary>
        private void ExplainAtTurnStart(MatchViewModel viewModel)
        {
            // the second turn: dragging looks over the board (a long drag explains it as well)
            Explain(MatchServ.IsBoardExplained, "Board");
            // a block tile became active beside an owned tile and can be collected
            if (_tiles.Cast<TileViewModel>().Any(t => t.TileState is TileActiveBlock))
                Explain(MatchServ.IsBlockExplained, "Block");
            // a short tile became active; claiming it sets off a shortcircuit
            if (_tiles.Cast<TileViewModel>().Any(t => t.TileState is TileActiveShort))
                Explain(MatchServ.IsShortExplained, "Short");
            // the human is behind, so giving up is a choice now
            if (viewModel.IsP1Turn && viewModel.ScoreP2 > viewModel.ScoreP1)
                Explain(MatchServ.IsGivingupExplained, "GivingUp");
        }

        /// <summary>
        /// The machine is always P2; touch is off on its turn (it lets its own touch through).
        /// </summary>
        private bool IsHumanTurn(MatchViewModel viewModel)
        {
            return viewModel.IsP1Turn || !Game.IsMachineActive;
        }

        /// <summary>
        /// Rule choice: the mover's last tile (touch: the claimed short tile; time-up:
        /// the late player's last tile), the board centre if the player has none.
        /// </summary>
        private TileViewModel ShortcircuitCentre(MatchViewModel viewModel)
        {
            var id = viewModel.IsP1Turn ? MatchServ.LastP1TileId : MatchServ.LastP2TileId;
            if (id < 0)
                return _tiles[BoardSize / 2, BoardSize / 2];
            return _tiles[id / BoardSize, id % BoardSize];
        }

        /// <summary>
        /// Collects the mover's win line through the last claimed tile into _winlineTiles.
        /// </summary>
        private void FindWinline(MatchViewModel viewModel)
        {
            _winlineTiles.Clear();
            var isP1 = viewModel.IsP1Turn;
            var id = isP1 ? MatchServ.LastP1TileId : MatchServ.LastP2TileId;
            if (id < 0)
                return;
            var last = _tiles[id / BoardSize, id % BoardSize];
            if (!IsOwnedBy(last, isP1))
                return;

            for (int d = 0; d < Directions.GetLength(0); d++)
            {
                var line = new List<TileViewModel>();
                for (int sign = -1; sign <= 1; sign += 2)
                {
                    int row = last.TileRow + sign * Directions[d, 0], column = last.TileColumn + sign * Directions[d, 1];
                    while (IsOnBoard(row, column) && IsOwnedBy(_tiles[row, column], isP1))
                    {
                        line.Add(_tiles[row, column]);
                        row += sign * Directions[d, 0];
                        column += sign * Directions[d, 1];
                    }
                }
                if (line.Count + 1 >= WinlineLength)
                    _winlineTiles.AddRange(line);
            }
            if (_winlineTiles.Count > 0)
                _winlineTiles.Add(last);
        }

        /// <summary>
        /// The tile's up to 8 neighbours, and the tile itself first when withCentre is set.
        /// </summary>
        private IEnumerable<TileViewModel> Neighbours(TileViewModel tile, bool withCentre)
        {
            if (withCentre)
                yield return tile;
            for (int row = tile.TileRow - 1; row <= tile.TileRow + 1; row++)
            {
                for (int column = tile.TileColumn - 1; column <= tile.TileColumn + 1; column++)
                {
                    if (IsOnBoard(row, column) && (row != tile.TileRow || column != tile.TileColumn))
                        yield return _tiles[row, column];
                }
            }
        }

        private static bool IsOnBoard(int row, int column)
        {
            return row >= 0 && row < BoardSize && column >= 0 && column < BoardSize;
        }

        private static bool IsOwned(TileViewModel tile)
        {
            return tile.TileState is TileP1 || tile.TileState is TileP2;
        }

        private static bool IsOwnedBy(TileViewModel tile, bool isP1)
        {
            return isP1 ? tile.TileState is TileP1 : tile.TileState is TileP2;
        }

        /// <summary>
        /// Players can claim only Free, ActiveBlock and ActiveShort tiles.
        /// </summary>
        private static bool IsClaimable(TileViewModel tile)
        {
            return tile.TileState is TileFree || tile.TileState is TileActiveBlock || tile.TileState is TileActiveShort;
        }

        private static int Square(int value)
        {
            return value * value;
        }
    }
}
