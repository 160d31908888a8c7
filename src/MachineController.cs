using System;
using System.Linq;
using UniRx;

namespace BlockingFiveNamespace
{

    /// <summary>
    /// The machine opponent (always P2): moves the machine's mood state along the match events,
    /// chooses its tile on its own turn and claims it through the same path a tap takes.
    /// </summary>
    public class MachineController : MachineControllerBase
    {
        [uFrame.IOC.Inject]
        public MatchService MatchServ;

        /// <summary>
        /// Value of a P1 and a P2 tile in MatchService.TileValueArray.
        /// </summary>
        private const int ValueP1 = 5;
        private const int ValueP2 = -5;

        /// <summary>
        /// Row and column steps of the four line directions: row, column and both diagonals.
        /// </summary>
        private static readonly int[,] Directions = { { 0, 1 }, { 1, 0 }, { 1, 1 }, { 1, -1 } };

        /// <summary>
        /// The tile chosen by the last thinking pass, and whether it is to be blocked.
        /// </summary>
        private TileViewModel _targetTile;
        private bool _isBlockTarget;

        /// <summary>
        /// Pending end of the thinking delay; disposed when something interrupts the machine.
        /// </summary>
        private IDisposable _thinking;

        /// <summary>
        /// True while a tutorial lesson is open; the machine waits until "Idle".
        /// </summary>
        private bool _isLessonOpen;

        /// <summary>
        /// True while the options are open over the match; the machine waits until they close.
        /// </summary>
        private bool _isOptionsOpen;

        public override void InitializeMachine(MachineViewModel viewModel)
        {
            base.InitializeMachine(viewModel);

            this.OnEvent<MatchIntroEvent>().Subscribe(evt => { MatchIntroMachine(viewModel); });
            // Each of these starts a turn, the machine's own or the human's.
            this.OnEvent<MatchStartEvent>().Subscribe(evt => { ActivateMachine(viewModel); });
            this.OnEvent<ResumeEvent>().Subscribe(evt => { ActivateMachine(viewModel); });
            this.OnEvent<BlockDoneEvent>().Subscribe(evt => { ActivateMachine(viewModel); });
            this.OnEvent<ShortcircuitEvent>().Subscribe(evt => { ShortcircuitMachine(viewModel); });
            this.OnEvent<WinlineEvent>().Subscribe(evt => { WinlineMachine(viewModel); });
            this.OnEvent<MatchOverEvent>().Subscribe(evt => { MatchOverMachine(viewModel); });
            this.OnEvent<ReviewEvent>().Subscribe(evt => { ReviewMachine(viewModel); });
            this.OnEvent<BackToMenuEvent>().Subscribe(evt => { BackToMenuMachine(viewModel); });
            this.OnEvent<TutorialCommand>().Subscribe(cmd => { OnTutorialMachine(viewModel, cmd.TutorialState); });
            this.OnEvent<ShowOptionsCommand>().Subscribe(cmd => { OnShowOptionsMachine(viewModel, cmd.IsVisible); });
        }

        public override void MatchIntroMachine(MachineViewModel viewModel)
        {
            base.MatchIntroMachine(viewModel);
            viewModel.MachineStateProperty.Transition(Game.IsMachineActive ? "Setup" : "Hiding");
        }

        /// <summary>
        /// Start of a turn: think. The view runs SetupMachineMove once the board is scanned.
        /// </summary>
        public override void ActivateMachine(MachineViewModel viewModel)
        {
            base.ActivateMachine(viewModel);

            // already thinking about this turn
            if (viewModel.MachineState is MacThink || viewModel.MachineState is MacSeek)
                return;

            // a move or block whose events started this turn ends first
            if (viewModel.MachineState is MacMove || viewModel.MachineState is MacBlock)
                viewModel.MachineStateProperty.Transition("Waiting");

            viewModel.MachineStateProperty.Transition("Thinking");
        }

        /// <summary>
        /// Chooses the tile on the machine's own turn and thinks about it for a while; on the
        /// human's turn (or during a lesson) it waits.
        /// </summary>
        public override void SetupMachineMove(MachineViewModel viewModel)
        {
            base.SetupMachineMove(viewModel);

            // a late call from a thinking pass that was interrupted
            if (!(viewModel.MachineState is MacThink))
                return;

            var move = IsMachineTurn()
                ? ChooseMove(MatchServ.TileValueArray, MatchServ.StatusArray, Match.BlocksP2 > 0)
                : (Row: -1, Column: -1, IsBlock: false);
            _targetTile = Match.Tiles.FirstOrDefault(t => t.TileRow == move.Row && t.TileColumn == move.Column);
            if (_targetTile == null)
            {
                viewModel.MachineStateProperty.Transition("Waiting");
                return;
            }
            _isBlockTarget = move.IsBlock;

            viewModel.MachineTilePos = _targetTile.TilePosition;
            viewModel.MachineTargetPos = _targetTile.TilePosition;
            viewModel.MachineStateProperty.Transition("Seeking");

            // Rule choice: the thinking delay is scaled by FactorMachineDelay, the
            // machine's share of the clock (MoveDelay 10 and an even clock give 1.5 s).
            var seconds = Math.Max(0.5f, 0.3f * MatchServ.MoveDelay * MatchServ.FactorMachineDelay);
            _thinking = Observable.Timer(TimeSpan.FromSeconds(seconds)).Subscribe(_ =>
            {
                _thinking = null;
                if (_isBlockTarget)
                    viewModel.ExecuteBlockingMachine();
                else
                    viewModel.ExecuteMoveMachine();
            });
        }

        /// <summary>
        /// Claims the chosen tile; TileController then publishes MoveDone, Collecting or Shorting
        /// as for a human.
        /// </summary>
        public override void MoveMachine(MachineViewModel viewModel)
        {
            base.MoveMachine(viewModel);

            if (!IsTargetValid(viewModel, false))
                return;

            viewModel.MachineStateProperty.Transition("Moving");
            TouchTile(_targetTile);
            if (viewModel.MachineState is MacMove)
                viewModel.MachineStateProperty.Transition("Waiting");
        }

        /// <summary>
        /// Spends a block on the chosen free tile. MatchView takes the charge and publishes
        /// BlockingEvent; the blocked tile's BlockDoneEvent makes the machine think again for its
        /// own move.
        /// </summary>
        public override void BlockingMachine(MachineViewModel viewModel)
        {
            base.BlockingMachine(viewModel);

            if (!IsTargetValid(viewModel, true))
                return;

            viewModel.MachineStateProperty.Transition("Blocking");
            Match.IsBlocking = true;
            TouchTile(_targetTile);
            if (viewModel.MachineState is MacBlock)
                viewModel.MachineStateProperty.Transition("Waiting");
        }

        public override void ShortcircuitMachine(MachineViewModel viewModel)
        {
            base.ShortcircuitMachine(viewModel);
            StopThinking(viewModel);
            viewModel.MachineStateProperty.Transition("Panicing");
        }

        public override void WinlineMachine(MachineViewModel viewModel)
        {
            base.WinlineMachine(viewModel);
            StopThinking(viewModel);
            viewModel.MachineStateProperty.Transition("Winline");
        }

        public override void MatchOverMachine(MachineViewModel viewModel)
        {
            base.MatchOverMachine(viewModel);
            StopThinking(viewModel);
        }

        public override void ReviewMachine(MachineViewModel viewModel)
        {
            base.ReviewMachine(viewModel);
            StopThinking(viewModel);
            viewModel.MachineStateProperty.Transition("Reviewing");
        }

        public override void BackToMenuMachine(MachineViewModel viewModel)
        {
            base.BackToMenuMachine(viewModel);
            StopThinking(viewModel);
            viewModel.MachineStateProperty.Transition("Idle");
        }

        /// <summary>
        /// While a lesson is open the machine waits; after "Idle" it goes on with its turn.
        /// </summary>
        public override void OnTutorialMachine(MachineViewModel viewModel, string arg)
        {
            base.OnTutorialMachine(viewModel, arg);
            _isLessonOpen = arg != "Idle";
            HoldOrGoOn(viewModel);
        }

        /// <summary>
        /// Options over the match hold the machine as a lesson does.
        /// </summary>
        private void OnShowOptionsMachine(MachineViewModel viewModel, bool visible)
        {
            _isOptionsOpen = visible;
            HoldOrGoOn(viewModel);
        }

        /// <summary>
        /// While a lesson or the options are open, a pending move is dropped and the machine waits;
        /// once neither is open, it thinks again on its own turn.
        /// </summary>
        private void HoldOrGoOn(MachineViewModel viewModel)
        {
            if (_isLessonOpen || _isOptionsOpen)
            {
                if (viewModel.MachineState is MacSeek)
                    StopThinking(viewModel);
            }
            else if (viewModel.MachineState is MacWait && IsMachineTurn() && Match.MatchState is P2MoveDelay)
                viewModel.MachineStateProperty.Transition("Thinking");
        }

        /// <summary>
        /// Chooses the machine's (P2) tile from the board arrays of MatchService ([row, column];
        /// values: Free 2, ActiveBlock -3, ActiveShort 3, Block -4, Short 4, P1 5, P2 -5, dead -7;
        /// status 0 = claimable). Row is -1 when no tile can be claimed. IsBlock is true when the
        /// tile is to be blocked rather than claimed.
        /// Rule choice, in this order: complete its own five; else stop the human's
        /// four, with a block when it has one (canBlock) and the tile is Free; else extend its own
        /// longest line. Ties go to the tile that also builds against the human's line, then to
        /// the tile nearest the centre, then to the first in row order. An ActiveShort tile is
        /// taken only when nothing else is left (claiming it sets off a shortcircuit).
        /// </summary>
        public static (int Row, int Column, bool IsBlock) ChooseMove(int[,] tileValues, int[,] status, bool canBlock)
        {
            int rows = tileValues.GetLength(0), columns = tileValues.GetLength(1);
            var best = (Row: -1, Column: -1, IsBlock: false);
            var bestScore = int.MinValue;

            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    if (status[row, column] != 0)
                        continue;

                    var own = LongestLine(tileValues, row, column, ValueP2);
                    var human = LongestLine(tileValues, row, column, ValueP1);
                    var tier = own >= 4 ? 3 : human >= 4 ? 2 : tileValues[row, column] == 3 ? 0 : 1;
                    var centreDistance = Math.Abs(2 * row - rows + 1) + Math.Abs(2 * column - columns + 1);
                    var score = tier * 100000 + own * 10000 + human * 1000 - Math.Min(centreDistance, 999);

                    if (score > bestScore)
                    {
                        bestScore = score;
                        best = (row, column, tier == 2 && canBlock && tileValues[row, column] == 2);
                    }
                }
            }
            return best;
        }

        /// <summary>
        /// The most tiles of the player (ValueP1 or ValueP2) in one line of five through the cell
        /// that the player can still complete. Only Free, Block and ActiveBlock cells can still be
        /// taken into a line; Short and ActiveShort cells break it like the opponent's and dead
        /// cells, because claiming them sets off a shortcircuit instead.
        /// </summary>
        public static int LongestLine(int[,] tileValues, int row, int column, int player)
        {
            int rows = tileValues.GetLength(0), columns = tileValues.GetLength(1);
            var longest = 0;

            for (int d = 0; d < Directions.GetLength(0); d++)
            {
                // the five lines of five in this direction that hold the cell
                for (int start = -4; start <= 0; start++)
                {
                    var count = 0;
                    var isOpen = true;
                    for (int i = start; i < start + 5 && isOpen; i++)
                    {
                        int r = row + i * Directions[d, 0], c = column + i * Directions[d, 1];
                        if (r < 0 || r >= rows || c < 0 || c >= columns)
                            isOpen = false;
                        else if (tileValues[r, c] == player)
                            count++;
                        else if (tileValues[r, c] != 2 && tileValues[r, c] != -3 && tileValues[r, c] != -4)
                            isOpen = false;
                    }
                    if (isOpen)
                        longest = Math.Max(longest, count);
                }
            }
            return longest;
        }

        /// <summary>
        /// The machine plays P2 while it is active, and not while a lesson or the options are open.
        /// </summary>
        private bool IsMachineTurn()
        {
            return Game.IsMachineActive && !Match.IsP1Turn && !_isLessonOpen && !_isOptionsOpen;
        }

        /// <summary>
        /// The machine is still on its turn in play and the chosen tile can still be taken
        /// (blocking needs a free tile). If not, it waits and, on its own turn, thinks again.
        /// </summary>
        private bool IsTargetValid(MachineViewModel viewModel, bool isBlock)
        {
            if (viewModel.MachineState is MacSeek && IsMachineTurn() &&
                Match.MatchState is P2MoveDelay && _targetTile != null &&
                MatchServ.StatusArray[_targetTile.TileRow, _targetTile.TileColumn] == 0 &&
                (!isBlock || _targetTile.TileState is TileFree))
                return true;

            StopThinking(viewModel);
            if (IsMachineTurn() && Match.MatchState is P2MoveDelay)
                viewModel.MachineStateProperty.Transition("Thinking");
            return false;
        }

        /// <summary>
        /// Touches the tile as a view would. Touch is let through for the machine's own touch
        /// only; the human's taps stay refused while the machine is on turn.
        /// </summary>
        private void TouchTile(TileViewModel tile)
        {
            Match.IsTouchAllowed = true;
            tile.OnTileTouch.OnNext(new OnTileTouchCommand() { Sender = tile });
            if (!Match.IsP1Turn)
                Match.IsTouchAllowed = false;
        }

        /// <summary>
        /// Drops a pending move and goes to Waiting (a no-op from states without that exit).
        /// </summary>
        private void StopThinking(MachineViewModel viewModel)
        {
            if (_thinking != null)
            {
                _thinking.Dispose();
                _thinking = null;
            }
            viewModel.MachineStateProperty.Transition("Waiting");
        }
    }
}
