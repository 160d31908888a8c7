/*
 * Holds the whole observable state of one match: next-tile placement, per-player scores, block and
 * tile counters, turn and touch flags, timing, a background-colour child model, the tile
 * collection, and two state machines for match and board flow. Nothing usable exists after
 * construction; Bind must run first, because it creates every signal, property wrapper, the
 * collection and both state machines, and all accessors dereference those objects. Game actions
 * arrive as Execute calls, each pushing a new command object into its signal. Read and Write turn
 * the state into named stream entries. FillCommands and FillProperties list the commands and
 * properties for the framework to inspect.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;

using UnityEngine;

using Invert.StateMachine;
using uFrame.Attributes;

namespace BlockingFiveNamespace
{
    /// <summary>
    /// Base view model for a match. Each value is reachable two ways: through an XProperty accessor
    /// that returns the observable wrapper object, and through a plain X accessor that reads or
    /// writes that wrapper's Value. Accessors are virtual, so a subclass can replace them, but
    /// Bind, FillProperties, Read and Write reach several backing fields directly and bypass any
    /// such override.
    /// </summary>
    public class MatchViewModelBase : ViewModel {
        /// <summary>
        /// State machine for overall match flow. Bind assigns it, Read restores its current state
        /// by name through SetState, and Write saves that name, so it must exist before Read runs.
        /// </summary>
        private MatchStateMachine _MatchStateProperty;
        
        /// <summary>
        /// Second, independent state machine for board flow, handled exactly like the match state
        /// machine in Bind, Read and Write.
        /// </summary>
        private BoardStateMachine _BoardStateProperty;
        
        /// <summary>
        /// Every P&lt;T&gt; field below stays null from construction until Bind assigns it. Any
        /// read or write of the matching plain accessor before then throws a
        /// NullReferenceException, because that accessor dereferences the wrapper.
        /// </summary>
        private P<int> _NextTileIdProperty;
        
        private P<int> _NextTileRowProperty;
        
        private P<int> _NextTileColumnProperty;
        
        /// <summary>
        /// Unity vector for the next tile's position. It is stored in the stream as a Vector3
        /// entry, not as three separate floats.
        /// </summary>
        private P<UnityEngine.Vector3> _NextTilePositionProperty;
        
        /// <summary>
        /// Enum-typed wrapper. Write stores it as its underlying int and Read casts it back, so the
        /// saved form depends on the enum's numeric values, not on its member names.
        /// </summary>
        private P<NextTileStates> _NextTileStateProperty;
        
        private P<float> _BoardFadeTimeProperty;
        
        /// <summary>
        /// Score counters are kept as two parallel fields, one per player, rather than as an
        /// indexed pair. Any change to one side generally needs the same change to the other in
        /// Bind, Read, Write and FillProperties.
        /// </summary>
        private P<int> _ScoreP1Property;
        
        private P<int> _ScoreP2Property;
        
        /// <summary>
        /// Per-player block counts, also kept in P1/P2 pairs and serialized as plain ints.
        /// </summary>
        private P<int> _BlocksP1Property;
        
        private P<int> _BlocksP2Property;
        
        /// <summary>
        /// Single flag for whose turn it is. There is one field rather than one per player, so the
        /// second player's turn is represented as false.
        /// </summary>
        private P<bool> _IsP1TurnProperty;
        
        private P<bool> _IsTouchAllowedProperty;
        
        private P<bool> _IsBlockingProperty;
        
        /// <summary>
        /// Last positions per player, stored as Unity vectors and round-tripped through Vector3
        /// stream entries.
        /// </summary>
        private P<UnityEngine.Vector3> _LastPosP1Property;
        
        private P<UnityEngine.Vector3> _LastPosP2Property;
        
        private P<int> _NumStartBlocksProperty;
        
        private P<int> _NumBlocksProperty;
        
        private P<int> _NumPlayedTilesProperty;
        
        private P<int> _NumP1TilesProperty;
        
        private P<int> _NumP2TilesProperty;
        
        private P<int> _NumMoveFailsP1Property;
        
        private P<int> _NumMoveFailsP2Property;
        
        private P<int> _NumMovesProperty;
        
        private P<int> _NumShortcircuitsProperty;
        
        private P<int> _NumBlockingsProperty;
        
        /// <summary>
        /// Match time is a float. Matchtime and IsMatchtime are separate wrappers, so the flag and
        /// the time value change independently.
        /// </summary>
        private P<float> _MatchtimeProperty;
        
        private P<bool> _IsMatchtimeProperty;
        
        /// <summary>
        /// String wrapper that Bind creates and FillProperties registers. Neither Read nor Write
        /// has an entry for it, so a save and load leaves whatever value the object already holds.
        /// </summary>
        private P<string> _MatchstatsProperty;
        
        private P<int> _FirstToProperty;
        
        /// <summary>
        /// Wrapper whose value is another view model instead of a primitive. Read and Write handle
        /// it only when the stream's DeepSerialize flag is set.
        /// </summary>
        private P<BackcolorViewModel> _BackcolorProperty;
        
        private P<bool> _IsBoardUpdatedProperty;
        
        /// <summary>
        /// Collection of tile view models. Bind assigns it. Read replaces its contents only in deep
        /// mode; otherwise Read leaves it alone.
        /// </summary>
        private ModelCollection<TileViewModel> _Tiles;
        
        /// <summary>
        /// Command signals. Each is null until Bind and is fed only by the matching Execute method.
        /// Those methods call OnNext on it directly, so calling an Execute method before Bind
        /// throws.
        /// </summary>
        private Signal<MakeTilesCommand> _MakeTiles;
        
        private Signal<RemoveTilesCommand> _RemoveTiles;
        
        private Signal<OnMoveDoneCommand> _OnMoveDone;
        
        private Signal<OnCollectingCommand> _OnCollecting;
        
        private Signal<OnShortcircuitCommand> _OnShortcircuit;
        
        private Signal<SetupShortcircuitCommand> _SetupShortcircuit;
        
        private Signal<ActivateShortcircuitCommand> _ActivateShortcircuit;
        
        private Signal<StopShortcircuitCommand> _StopShortcircuit;
        
        private Signal<ScanBoardCommand> _ScanBoard;
        
        private Signal<UpdateBoardCommand> _UpdateBoard;
        
        private Signal<CheckScoreCommand> _CheckScore;
        
        private Signal<CheckWalkoverCommand> _CheckWalkover;
        
        private Signal<CheckWinlineCommand> _CheckWinline;
        
        private Signal<WaitForShortcircuitCommand> _WaitForShortcircuit;
        
        private Signal<SetMatchValuesCommand> _SetMatchValues;
        
        private Signal<SetStartingPlayerCommand> _SetStartingPlayer;
        
        private Signal<SetupMatchplayCommand> _SetupMatchplay;
        
        private Signal<StartMatchCommand> _StartMatch;
        
        private Signal<ShiftTurnCommand> _ShiftTurn;
        
        private Signal<RefreshBoardCommand> _RefreshBoard;
        
        private Signal<RenewBoardCommand> _RenewBoard;
        
        private Signal<OnBlockingCommand> _OnBlocking;
        
        private Signal<OnBlockDoneCommand> _OnBlockDone;
        
        private Signal<CompileMatchCommand> _CompileMatch;
        
        private Signal<GaveupMatchCommand> _GaveupMatch;
        
        private Signal<ReviewBoardCommand> _ReviewBoard;
        
        private Signal<HideBoardCommand> _HideBoard;
        
        private Signal<OnTutorialMatchCommand> _OnTutorialMatch;
        
        private Signal<OnDelayShortcircuitCommand> _OnDelayShortcircuit;
        
        private Signal<OnShowOptionsMatchCommand> _OnShowOptionsMatch;
        
        /// <summary>
        /// Passes the event aggregator to the base class and does nothing else. All fields keep
        /// their default null until Bind.
        /// </summary>
        public MatchViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Exposes the match state machine object itself. The setter swaps the reference, and
        /// anything that captured the earlier instance keeps using it.
        /// </summary>
        public virtual MatchStateMachine MatchStateProperty {
            get {
                return _MatchStateProperty;
            }
            set {
                _MatchStateProperty = value;
            }
        }
        
        public virtual BoardStateMachine BoardStateProperty {
            get {
                return _BoardStateProperty;
            }
            set {
                _BoardStateProperty = value;
            }
        }
        
        /// <summary>
        /// Convenience view of the current match state through the machine's Value. It goes through
        /// the virtual MatchStateProperty accessor, so an override of that accessor changes what
        /// this returns.
        /// </summary>
        public virtual Invert.StateMachine.State MatchState {
            get {
                return MatchStateProperty.Value;
            }
            set {
                MatchStateProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Same pattern for the board state machine: get and set pass straight through to
        /// BoardStateProperty.Value.
        /// </summary>
        public virtual Invert.StateMachine.State BoardState {
            get {
                return BoardStateProperty.Value;
            }
            set {
                BoardStateProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Wrapper accessor pattern used by every P&lt;T&gt; value here. The getter returns the
        /// backing field. The setter replaces the whole observable object, not its value, so code
        /// holding the old wrapper no longer sees updates made through the new one.
        /// </summary>
        public virtual P<int> NextTileIdProperty {
            get {
                return _NextTileIdProperty;
            }
            set {
                _NextTileIdProperty = value;
            }
        }
        
        public virtual P<int> NextTileRowProperty {
            get {
                return _NextTileRowProperty;
            }
            set {
                _NextTileRowProperty = value;
            }
        }
        
        public virtual P<int> NextTileColumnProperty {
            get {
                return _NextTileColumnProperty;
            }
            set {
                _NextTileColumnProperty = value;
            }
        }
        
        public virtual P<UnityEngine.Vector3> NextTilePositionProperty {
            get {
                return _NextTilePositionProperty;
            }
            set {
                _NextTilePositionProperty = value;
            }
        }
        
        /// <summary>
        /// Accessor for the enum wrapper. FillProperties reads the backing field directly, so
        /// replacing it here does not change what was already registered.
        /// </summary>
        public virtual P<NextTileStates> NextTileStateProperty {
            get {
                return _NextTileStateProperty;
            }
            set {
                _NextTileStateProperty = value;
            }
        }
        
        public virtual P<float> BoardFadeTimeProperty {
            get {
                return _BoardFadeTimeProperty;
            }
            set {
                _BoardFadeTimeProperty = value;
            }
        }
        
        public virtual P<int> ScoreP1Property {
            get {
                return _ScoreP1Property;
            }
            set {
                _ScoreP1Property = value;
            }
        }
        
        public virtual P<int> ScoreP2Property {
            get {
                return _ScoreP2Property;
            }
            set {
                _ScoreP2Property = value;
            }
        }
        
        public virtual P<int> BlocksP1Property {
            get {
                return _BlocksP1Property;
            }
            set {
                _BlocksP1Property = value;
            }
        }
        
        public virtual P<int> BlocksP2Property {
            get {
                return _BlocksP2Property;
            }
            set {
                _BlocksP2Property = value;
            }
        }
        
        public virtual P<bool> IsP1TurnProperty {
            get {
                return _IsP1TurnProperty;
            }
            set {
                _IsP1TurnProperty = value;
            }
        }
        
        public virtual P<bool> IsTouchAllowedProperty {
            get {
                return _IsTouchAllowedProperty;
            }
            set {
                _IsTouchAllowedProperty = value;
            }
        }
        
        public virtual P<bool> IsBlockingProperty {
            get {
                return _IsBlockingProperty;
            }
            set {
                _IsBlockingProperty = value;
            }
        }
        
        public virtual P<UnityEngine.Vector3> LastPosP1Property {
            get {
                return _LastPosP1Property;
            }
            set {
                _LastPosP1Property = value;
            }
        }
        
        public virtual P<UnityEngine.Vector3> LastPosP2Property {
            get {
                return _LastPosP2Property;
            }
            set {
                _LastPosP2Property = value;
            }
        }
        
        public virtual P<int> NumStartBlocksProperty {
            get {
                return _NumStartBlocksProperty;
            }
            set {
                _NumStartBlocksProperty = value;
            }
        }
        
        public virtual P<int> NumBlocksProperty {
            get {
                return _NumBlocksProperty;
            }
            set {
                _NumBlocksProperty = value;
            }
        }
        
        public virtual P<int> NumPlayedTilesProperty {
            get {
                return _NumPlayedTilesProperty;
            }
            set {
                _NumPlayedTilesProperty = value;
            }
        }
        
        public virtual P<int> NumP1TilesProperty {
            get {
                return _NumP1TilesProperty;
            }
            set {
                _NumP1TilesProperty = value;
            }
        }
        
        public virtual P<int> NumP2TilesProperty {
            get {
                return _NumP2TilesProperty;
            }
            set {
                _NumP2TilesProperty = value;
            }
        }
        
        public virtual P<int> NumMoveFailsP1Property {
            get {
                return _NumMoveFailsP1Property;
            }
            set {
                _NumMoveFailsP1Property = value;
            }
        }
        
        public virtual P<int> NumMoveFailsP2Property {
            get {
                return _NumMoveFailsP2Property;
            }
            set {
                _NumMoveFailsP2Property = value;
            }
        }
        
        public virtual P<int> NumMovesProperty {
            get {
                return _NumMovesProperty;
            }
            set {
                _NumMovesProperty = value;
            }
        }
        
        public virtual P<int> NumShortcircuitsProperty {
            get {
                return _NumShortcircuitsProperty;
            }
            set {
                _NumShortcircuitsProperty = value;
            }
        }
        
        public virtual P<int> NumBlockingsProperty {
            get {
                return _NumBlockingsProperty;
            }
            set {
                _NumBlockingsProperty = value;
            }
        }
        
        public virtual P<float> MatchtimeProperty {
            get {
                return _MatchtimeProperty;
            }
            set {
                _MatchtimeProperty = value;
            }
        }
        
        public virtual P<bool> IsMatchtimeProperty {
            get {
                return _IsMatchtimeProperty;
            }
            set {
                _IsMatchtimeProperty = value;
            }
        }
        
        public virtual P<string> MatchstatsProperty {
            get {
                return _MatchstatsProperty;
            }
            set {
                _MatchstatsProperty = value;
            }
        }
        
        public virtual P<int> FirstToProperty {
            get {
                return _FirstToProperty;
            }
            set {
                _FirstToProperty = value;
            }
        }
        
        /// <summary>
        /// Accessor for the wrapper that carries the nested background-colour view model. It
        /// follows the same replace-the-object setter semantics as the other wrappers.
        /// </summary>
        public virtual P<BackcolorViewModel> BackcolorProperty {
            get {
                return _BackcolorProperty;
            }
            set {
                _BackcolorProperty = value;
            }
        }
        
        public virtual P<bool> IsBoardUpdatedProperty {
            get {
                return _IsBoardUpdatedProperty;
            }
            set {
                _IsBoardUpdatedProperty = value;
            }
        }
        
        /// <summary>
        /// Plain-value pattern used for every scalar below. Get returns NextTileIdProperty.Value
        /// and set assigns it, so both directions go through the virtual wrapper accessor and throw
        /// if Bind has not run.
        /// </summary>
        public virtual int NextTileId {
            get {
                return NextTileIdProperty.Value;
            }
            set {
                NextTileIdProperty.Value = value;
            }
        }
        
        public virtual int NextTileRow {
            get {
                return NextTileRowProperty.Value;
            }
            set {
                NextTileRowProperty.Value = value;
            }
        }
        
        public virtual int NextTileColumn {
            get {
                return NextTileColumnProperty.Value;
            }
            set {
                NextTileColumnProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Vector3 NextTilePosition {
            get {
                return NextTilePositionProperty.Value;
            }
            set {
                NextTilePositionProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Plain enum value. Read assigns it from an int cast, and C# allows that cast even when no
        /// enum member has that number.
        /// </summary>
        public virtual NextTileStates NextTileState {
            get {
                return NextTileStateProperty.Value;
            }
            set {
                NextTileStateProperty.Value = value;
            }
        }
        
        public virtual float BoardFadeTime {
            get {
                return BoardFadeTimeProperty.Value;
            }
            set {
                BoardFadeTimeProperty.Value = value;
            }
        }
        
        public virtual int ScoreP1 {
            get {
                return ScoreP1Property.Value;
            }
            set {
                ScoreP1Property.Value = value;
            }
        }
        
        public virtual int ScoreP2 {
            get {
                return ScoreP2Property.Value;
            }
            set {
                ScoreP2Property.Value = value;
            }
        }
        
        public virtual int BlocksP1 {
            get {
                return BlocksP1Property.Value;
            }
            set {
                BlocksP1Property.Value = value;
            }
        }
        
        public virtual int BlocksP2 {
            get {
                return BlocksP2Property.Value;
            }
            set {
                BlocksP2Property.Value = value;
            }
        }
        
        public virtual bool IsP1Turn {
            get {
                return IsP1TurnProperty.Value;
            }
            set {
                IsP1TurnProperty.Value = value;
            }
        }
        
        public virtual bool IsTouchAllowed {
            get {
                return IsTouchAllowedProperty.Value;
            }
            set {
                IsTouchAllowedProperty.Value = value;
            }
        }
        
        public virtual bool IsBlocking {
            get {
                return IsBlockingProperty.Value;
            }
            set {
                IsBlockingProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Vector3 LastPosP1 {
            get {
                return LastPosP1Property.Value;
            }
            set {
                LastPosP1Property.Value = value;
            }
        }
        
        public virtual UnityEngine.Vector3 LastPosP2 {
            get {
                return LastPosP2Property.Value;
            }
            set {
                LastPosP2Property.Value = value;
            }
        }
        
        public virtual int NumStartBlocks {
            get {
                return NumStartBlocksProperty.Value;
            }
            set {
                NumStartBlocksProperty.Value = value;
            }
        }
        
        public virtual int NumBlocks {
            get {
                return NumBlocksProperty.Value;
            }
            set {
                NumBlocksProperty.Value = value;
            }
        }
        
        public virtual int NumPlayedTiles {
            get {
                return NumPlayedTilesProperty.Value;
            }
            set {
                NumPlayedTilesProperty.Value = value;
            }
        }
        
        public virtual int NumP1Tiles {
            get {
                return NumP1TilesProperty.Value;
            }
            set {
                NumP1TilesProperty.Value = value;
            }
        }
        
        public virtual int NumP2Tiles {
            get {
                return NumP2TilesProperty.Value;
            }
            set {
                NumP2TilesProperty.Value = value;
            }
        }
        
        public virtual int NumMoveFailsP1 {
            get {
                return NumMoveFailsP1Property.Value;
            }
            set {
                NumMoveFailsP1Property.Value = value;
            }
        }
        
        public virtual int NumMoveFailsP2 {
            get {
                return NumMoveFailsP2Property.Value;
            }
            set {
                NumMoveFailsP2Property.Value = value;
            }
        }
        
        public virtual int NumMoves {
            get {
                return NumMovesProperty.Value;
            }
            set {
                NumMovesProperty.Value = value;
            }
        }
        
        public virtual int NumShortcircuits {
            get {
                return NumShortcircuitsProperty.Value;
            }
            set {
                NumShortcircuitsProperty.Value = value;
            }
        }
        
        public virtual int NumBlockings {
            get {
                return NumBlockingsProperty.Value;
            }
            set {
                NumBlockingsProperty.Value = value;
            }
        }
        
        public virtual float Matchtime {
            get {
                return MatchtimeProperty.Value;
            }
            set {
                MatchtimeProperty.Value = value;
            }
        }
        
        public virtual bool IsMatchtime {
            get {
                return IsMatchtimeProperty.Value;
            }
            set {
                IsMatchtimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Plain string access to Matchstats. Because the stream never saves or loads it, its value
        /// after Read is whatever was set earlier on this object.
        /// </summary>
        public virtual string Matchstats {
            get {
                return MatchstatsProperty.Value;
            }
            set {
                MatchstatsProperty.Value = value;
            }
        }
        
        public virtual int FirstTo {
            get {
                return FirstToProperty.Value;
            }
            set {
                FirstToProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Reads or replaces the nested background-colour view model. The value can be null until
        /// something assigns it, and Write passes that value as-is to SerializeObject in deep mode.
        /// </summary>
        public virtual BackcolorViewModel Backcolor {
            get {
                return BackcolorProperty.Value;
            }
            set {
                BackcolorProperty.Value = value;
            }
        }
        
        public virtual bool IsBoardUpdated {
            get {
                return IsBoardUpdatedProperty.Value;
            }
            set {
                IsBoardUpdatedProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Direct access to the tile collection. The setter replaces the collection object, while
        /// Read in deep mode clears and refills the current one instead of replacing it.
        /// </summary>
        public virtual ModelCollection<TileViewModel> Tiles {
            get {
                return _Tiles;
            }
            set {
                _Tiles = value;
            }
        }
        
        /// <summary>
        /// Signal accessor pattern. Bind assigns every signal through these virtual setters, so a
        /// subclass override of a setter runs during Bind.
        /// </summary>
        public virtual Signal<MakeTilesCommand> MakeTiles {
            get {
                return _MakeTiles;
            }
            set {
                _MakeTiles = value;
            }
        }
        
        public virtual Signal<RemoveTilesCommand> RemoveTiles {
            get {
                return _RemoveTiles;
            }
            set {
                _RemoveTiles = value;
            }
        }
        
        public virtual Signal<OnMoveDoneCommand> OnMoveDone {
            get {
                return _OnMoveDone;
            }
            set {
                _OnMoveDone = value;
            }
        }
        
        public virtual Signal<OnCollectingCommand> OnCollecting {
            get {
                return _OnCollecting;
            }
            set {
                _OnCollecting = value;
            }
        }
        
        public virtual Signal<OnShortcircuitCommand> OnShortcircuit {
            get {
                return _OnShortcircuit;
            }
            set {
                _OnShortcircuit = value;
            }
        }
        
        public virtual Signal<SetupShortcircuitCommand> SetupShortcircuit {
            get {
                return _SetupShortcircuit;
            }
            set {
                _SetupShortcircuit = value;
            }
        }
        
        public virtual Signal<ActivateShortcircuitCommand> ActivateShortcircuit {
            get {
                return _ActivateShortcircuit;
            }
            set {
                _ActivateShortcircuit = value;
            }
        }
        
        public virtual Signal<StopShortcircuitCommand> StopShortcircuit {
            get {
                return _StopShortcircuit;
            }
            set {
                _StopShortcircuit = value;
            }
        }
        
        public virtual Signal<ScanBoardCommand> ScanBoard {
            get {
                return _ScanBoard;
            }
            set {
                _ScanBoard = value;
            }
        }
        
        public virtual Signal<UpdateBoardCommand> UpdateBoard {
            get {
                return _UpdateBoard;
            }
            set {
                _UpdateBoard = value;
            }
        }
        
        public virtual Signal<CheckScoreCommand> CheckScore {
            get {
                return _CheckScore;
            }
            set {
                _CheckScore = value;
            }
        }
        
        public virtual Signal<CheckWalkoverCommand> CheckWalkover {
            get {
                return _CheckWalkover;
            }
            set {
                _CheckWalkover = value;
            }
        }
        
        public virtual Signal<CheckWinlineCommand> CheckWinline {
            get {
                return _CheckWinline;
            }
            set {
                _CheckWinline = value;
            }
        }
        
        public virtual Signal<WaitForShortcircuitCommand> WaitForShortcircuit {
            get {
                return _WaitForShortcircuit;
            }
            set {
                _WaitForShortcircuit = value;
            }
        }
        
        public virtual Signal<SetMatchValuesCommand> SetMatchValues {
            get {
                return _SetMatchValues;
            }
            set {
                _SetMatchValues = value;
            }
        }
        
        public virtual Signal<SetStartingPlayerCommand> SetStartingPlayer {
            get {
                return _SetStartingPlayer;
            }
            set {
                _SetStartingPlayer = value;
            }
        }
        
        public virtual Signal<SetupMatchplayCommand> SetupMatchplay {
            get {
                return _SetupMatchplay;
            }
            set {
                _SetupMatchplay = value;
            }
        }
        
        public virtual Signal<StartMatchCommand> StartMatch {
            get {
                return _StartMatch;
            }
            set {
                _StartMatch = value;
            }
        }
        
        public virtual Signal<ShiftTurnCommand> ShiftTurn {
            get {
                return _ShiftTurn;
            }
            set {
                _ShiftTurn = value;
            }
        }
        
        public virtual Signal<RefreshBoardCommand> RefreshBoard {
            get {
                return _RefreshBoard;
            }
            set {
                _RefreshBoard = value;
            }
        }
        
        public virtual Signal<RenewBoardCommand> RenewBoard {
            get {
                return _RenewBoard;
            }
            set {
                _RenewBoard = value;
            }
        }
        
        public virtual Signal<OnBlockingCommand> OnBlocking {
            get {
                return _OnBlocking;
            }
            set {
                _OnBlocking = value;
            }
        }
        
        public virtual Signal<OnBlockDoneCommand> OnBlockDone {
            get {
                return _OnBlockDone;
            }
            set {
                _OnBlockDone = value;
            }
        }
        
        /// <summary>
        /// This signal's command carries a WinModes value in its Argument, unlike most signals
        /// here, whose commands have no payload.
        /// </summary>
        public virtual Signal<CompileMatchCommand> CompileMatch {
            get {
                return _CompileMatch;
            }
            set {
                _CompileMatch = value;
            }
        }
        
        public virtual Signal<GaveupMatchCommand> GaveupMatch {
            get {
                return _GaveupMatch;
            }
            set {
                _GaveupMatch = value;
            }
        }
        
        public virtual Signal<ReviewBoardCommand> ReviewBoard {
            get {
                return _ReviewBoard;
            }
            set {
                _ReviewBoard = value;
            }
        }
        
        public virtual Signal<HideBoardCommand> HideBoard {
            get {
                return _HideBoard;
            }
            set {
                _HideBoard = value;
            }
        }
        
        /// <summary>
        /// Signal whose command carries a string Argument, set by ExecuteOnTutorialMatch.
        /// </summary>
        public virtual Signal<OnTutorialMatchCommand> OnTutorialMatch {
            get {
                return _OnTutorialMatch;
            }
            set {
                _OnTutorialMatch = value;
            }
        }
        
        public virtual Signal<OnDelayShortcircuitCommand> OnDelayShortcircuit {
            get {
                return _OnDelayShortcircuit;
            }
            set {
                _OnDelayShortcircuit = value;
            }
        }
        
        /// <summary>
        /// Signal whose command carries a bool Argument, set by ExecuteOnShowOptionsMatch.
        /// </summary>
        public virtual Signal<OnShowOptionsMatchCommand> OnShowOptionsMatch {
            get {
                return _OnShowOptionsMatch;
            }
            set {
                _OnShowOptionsMatch = value;
            }
        }
        
        /// <summary>
        /// Creates every reactive member, so nothing else here works until this has run. The order
        /// is signals, then value wrappers, then the tile collection, then the two state machines.
        /// Each is constructed with this view model as owner, and each wrapper also gets its name
        /// string. Calling Bind again builds fresh objects and drops the old ones, along with
        /// anything subscribed to them.
        /// </summary>
        public override void Bind() {
            // Runs base binding first, so any setup the base class does is already in place before
            // this class's members are created.
            base.Bind();
            // Signals are assigned through their public virtual setters, unlike the wrappers
            // below. An override of one of these setters sees each new signal as it is created.
            this.MakeTiles = new Signal<MakeTilesCommand>(this);
            this.RemoveTiles = new Signal<RemoveTilesCommand>(this);
            this.OnMoveDone = new Signal<OnMoveDoneCommand>(this);
            this.OnCollecting = new Signal<OnCollectingCommand>(this);
            this.OnShortcircuit = new Signal<OnShortcircuitCommand>(this);
            this.SetupShortcircuit = new Signal<SetupShortcircuitCommand>(this);
            this.ActivateShortcircuit = new Signal<ActivateShortcircuitCommand>(this);
            this.StopShortcircuit = new Signal<StopShortcircuitCommand>(this);
            this.ScanBoard = new Signal<ScanBoardCommand>(this);
            this.UpdateBoard = new Signal<UpdateBoardCommand>(this);
            this.CheckScore = new Signal<CheckScoreCommand>(this);
            this.CheckWalkover = new Signal<CheckWalkoverCommand>(this);
            this.CheckWinline = new Signal<CheckWinlineCommand>(this);
            this.WaitForShortcircuit = new Signal<WaitForShortcircuitCommand>(this);
            this.SetMatchValues = new Signal<SetMatchValuesCommand>(this);
            this.SetStartingPlayer = new Signal<SetStartingPlayerCommand>(this);
            this.SetupMatchplay = new Signal<SetupMatchplayCommand>(this);
            this.StartMatch = new Signal<StartMatchCommand>(this);
            this.ShiftTurn = new Signal<ShiftTurnCommand>(this);
            this.RefreshBoard = new Signal<RefreshBoardCommand>(this);
            this.RenewBoard = new Signal<RenewBoardCommand>(this);
            this.OnBlocking = new Signal<OnBlockingCommand>(this);
            this.OnBlockDone = new Signal<OnBlockDoneCommand>(this);
            this.CompileMatch = new Signal<CompileMatchCommand>(this);
            this.GaveupMatch = new Signal<GaveupMatchCommand>(this);
            this.ReviewBoard = new Signal<ReviewBoardCommand>(this);
            this.HideBoard = new Signal<HideBoardCommand>(this);
            this.OnTutorialMatch = new Signal<OnTutorialMatchCommand>(this);
            this.OnDelayShortcircuit = new Signal<OnDelayShortcircuitCommand>(this);
            this.OnShowOptionsMatch = new Signal<OnShowOptionsMatchCommand>(this);
            // Value wrappers are written straight into their private fields, bypassing the virtual
            // XProperty setters. Each name string matches the key that Read and Write use for the
            // same value.
            this._NextTileIdProperty = new P<int>(this, "NextTileId");
            this._NextTileRowProperty = new P<int>(this, "NextTileRow");
            this._NextTileColumnProperty = new P<int>(this, "NextTileColumn");
            // A Unity vector wrapper, named like the other wrappers so it lines up with its
            // serialized key.
            this._NextTilePositionProperty = new P<UnityEngine.Vector3>(this, "NextTilePosition");
            this._NextTileStateProperty = new P<NextTileStates>(this, "NextTileState");
            this._BoardFadeTimeProperty = new P<float>(this, "BoardFadeTime");
            this._ScoreP1Property = new P<int>(this, "ScoreP1");
            this._ScoreP2Property = new P<int>(this, "ScoreP2");
            this._BlocksP1Property = new P<int>(this, "BlocksP1");
            this._BlocksP2Property = new P<int>(this, "BlocksP2");
            this._IsP1TurnProperty = new P<bool>(this, "IsP1Turn");
            this._IsTouchAllowedProperty = new P<bool>(this, "IsTouchAllowed");
            this._IsBlockingProperty = new P<bool>(this, "IsBlocking");
            this._LastPosP1Property = new P<UnityEngine.Vector3>(this, "LastPosP1");
            this._LastPosP2Property = new P<UnityEngine.Vector3>(this, "LastPosP2");
            this._NumStartBlocksProperty = new P<int>(this, "NumStartBlocks");
            this._NumBlocksProperty = new P<int>(this, "NumBlocks");
            this._NumPlayedTilesProperty = new P<int>(this, "NumPlayedTiles");
            this._NumP1TilesProperty = new P<int>(this, "NumP1Tiles");
            this._NumP2TilesProperty = new P<int>(this, "NumP2Tiles");
            this._NumMoveFailsP1Property = new P<int>(this, "NumMoveFailsP1");
            this._NumMoveFailsP2Property = new P<int>(this, "NumMoveFailsP2");
            this._NumMovesProperty = new P<int>(this, "NumMoves");
            this._NumShortcircuitsProperty = new P<int>(this, "NumShortcircuits");
            this._NumBlockingsProperty = new P<int>(this, "NumBlockings");
            this._MatchtimeProperty = new P<float>(this, "Matchtime");
            this._IsMatchtimeProperty = new P<bool>(this, "IsMatchtime");
            this._MatchstatsProperty = new P<string>(this, "Matchstats");
            this._FirstToProperty = new P<int>(this, "FirstTo");
            // This wrapper's value starts at its default, null for a reference type, until
            // something assigns a BackcolorViewModel or Read loads one in deep mode.
            this._BackcolorProperty = new P<BackcolorViewModel>(this, "Backcolor");
            this._IsBoardUpdatedProperty = new P<bool>(this, "IsBoardUpdated");
            // Tile collection created empty and named like its stream key. Read in deep mode fills
            // it through AddRange.
            this._Tiles = new ModelCollection<TileViewModel>(this, "Tiles");
            // State machines come last and use the same names that Read and Write pass. Read calls
            // SetState on these fields, so it depends on Bind having created them.
            this._MatchStateProperty = new MatchStateMachine(this, "MatchState");
            this._BoardStateProperty = new BoardStateMachine(this, "BoardState");
        }
        
        /// <summary>
        /// Execute pattern followed by every method below. It builds a new command object on each
        /// call and hands it to the signal's OnNext, so each invocation publishes a distinct
        /// instance.
        /// </summary>
        public virtual void ExecuteMakeTiles() {
            MakeTiles.OnNext(new MakeTilesCommand());
        }
        
        /// <summary>
        /// Same pattern with a parameterless command and no payload.
        /// </summary>
        public virtual void ExecuteRemoveTiles() {
            RemoveTiles.OnNext(new RemoveTilesCommand());
        }
        
        /// <summary>
        /// Parameterless command, published through OnMoveDone.
        /// </summary>
        public virtual void ExecuteOnMoveDone() {
            OnMoveDone.OnNext(new OnMoveDoneCommand());
        }
        
        public virtual void ExecuteOnCollecting() {
            OnCollecting.OnNext(new OnCollectingCommand());
        }
        
        public virtual void ExecuteOnShortcircuit() {
            OnShortcircuit.OnNext(new OnShortcircuitCommand());
        }
        
        public virtual void ExecuteSetupShortcircuit() {
            SetupShortcircuit.OnNext(new SetupShortcircuitCommand());
        }
        
        public virtual void ExecuteActivateShortcircuit() {
            ActivateShortcircuit.OnNext(new ActivateShortcircuitCommand());
        }
        
        public virtual void ExecuteStopShortcircuit() {
            StopShortcircuit.OnNext(new StopShortcircuitCommand());
        }
        
        /// <summary>
        /// Parameterless command, published through ScanBoard.
        /// </summary>
        public virtual void ExecuteScanBoard() {
            ScanBoard.OnNext(new ScanBoardCommand());
        }
        
        public virtual void ExecuteUpdateBoard() {
            UpdateBoard.OnNext(new UpdateBoardCommand());
        }
        
        public virtual void ExecuteCheckScore() {
            CheckScore.OnNext(new CheckScoreCommand());
        }
        
        public virtual void ExecuteCheckWalkover() {
            CheckWalkover.OnNext(new CheckWalkoverCommand());
        }
        
        public virtual void ExecuteCheckWinline() {
            CheckWinline.OnNext(new CheckWinlineCommand());
        }
        
        public virtual void ExecuteWaitForShortcircuit() {
            WaitForShortcircuit.OnNext(new WaitForShortcircuitCommand());
        }
        
        public virtual void ExecuteSetMatchValues() {
            SetMatchValues.OnNext(new SetMatchValuesCommand());
        }
        
        public virtual void ExecuteSetStartingPlayer() {
            SetStartingPlayer.OnNext(new SetStartingPlayerCommand());
        }
        
        public virtual void ExecuteSetupMatchplay() {
            SetupMatchplay.OnNext(new SetupMatchplayCommand());
        }
        
        /// <summary>
        /// Parameterless command, published through StartMatch.
        /// </summary>
        public virtual void ExecuteStartMatch() {
            StartMatch.OnNext(new StartMatchCommand());
        }
        
        public virtual void ExecuteShiftTurn() {
            ShiftTurn.OnNext(new ShiftTurnCommand());
        }
        
        public virtual void ExecuteRefreshBoard() {
            RefreshBoard.OnNext(new RefreshBoardCommand());
        }
        
        public virtual void ExecuteRenewBoard() {
            RenewBoard.OnNext(new RenewBoardCommand());
        }
        
        public virtual void ExecuteOnBlocking() {
            OnBlocking.OnNext(new OnBlockingCommand());
        }
        
        public virtual void ExecuteOnBlockDone() {
            OnBlockDone.OnNext(new OnBlockDoneCommand());
        }
        
        /// <summary>
        /// Copies the WinModes argument into the command's Argument property before publishing, so
        /// subscribers read the mode from the command object.
        /// </summary>
        public virtual void ExecuteCompileMatch(WinModes argument) {
            CompileMatch.OnNext(new CompileMatchCommand() {
                        Argument = argument});
        }
        
        public virtual void ExecuteGaveupMatch() {
            GaveupMatch.OnNext(new GaveupMatchCommand());
        }
        
        public virtual void ExecuteReviewBoard() {
            ReviewBoard.OnNext(new ReviewBoardCommand());
        }
        
        public virtual void ExecuteHideBoard() {
            HideBoard.OnNext(new HideBoardCommand());
        }
        
        /// <summary>
        /// Copies the string argument into the command before publishing. The string is passed
        /// through unchanged, including null.
        /// </summary>
        public virtual void ExecuteOnTutorialMatch(string argument) {
            OnTutorialMatch.OnNext(new OnTutorialMatchCommand() {
                        Argument = argument});
        }
        
        public virtual void ExecuteOnDelayShortcircuit() {
            OnDelayShortcircuit.OnNext(new OnDelayShortcircuitCommand());
        }
        
        /// <summary>
        /// Copies the bool argument into the command's Argument and then publishes it.
        /// </summary>
        public virtual void ExecuteOnShowOptionsMatch(bool argument) {
            OnShowOptionsMatch.OnNext(new OnShowOptionsMatchCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Restores state from a stream, base values first. Every key here matches a key written in
        /// Write, so renaming a key on one side only breaks loading for that value. It assigns
        /// through the plain accessors, so it requires Bind to have created every wrapper
        /// beforehand.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // State machines are restored from the saved state name, not from an index. SetState
            // receives whatever string the stream returns for that key.
            this._MatchStateProperty.SetState(stream.DeserializeString("MatchState"));
            this._BoardStateProperty.SetState(stream.DeserializeString("BoardState"));
            this.NextTileId = stream.DeserializeInt("NextTileId");
            this.NextTileRow = stream.DeserializeInt("NextTileRow");
            this.NextTileColumn = stream.DeserializeInt("NextTileColumn");
            this.NextTilePosition = stream.DeserializeVector3("NextTilePosition");
            // The enum arrives as an int and is cast back. If Write stored 2, Read sets the enum
            // member whose value is 2. A number with no matching member is still accepted by the
            // cast.
            this.NextTileState = ((NextTileStates)(stream.DeserializeInt("NextTileState")));
            this.BoardFadeTime = stream.DeserializeFloat("BoardFadeTime");
            this.ScoreP1 = stream.DeserializeInt("ScoreP1");
            this.ScoreP2 = stream.DeserializeInt("ScoreP2");
            this.BlocksP1 = stream.DeserializeInt("BlocksP1");
            this.BlocksP2 = stream.DeserializeInt("BlocksP2");
            // Turn, touch and blocking flags are restored as plain bools in the same order Write
            // saves them.
            this.IsP1Turn = stream.DeserializeBool("IsP1Turn");
            this.IsTouchAllowed = stream.DeserializeBool("IsTouchAllowed");
            this.IsBlocking = stream.DeserializeBool("IsBlocking");
            this.LastPosP1 = stream.DeserializeVector3("LastPosP1");
            this.LastPosP2 = stream.DeserializeVector3("LastPosP2");
            // The run of counters from here to NumBlockings is restored one int per key, each key
            // equal to its property name.
            this.NumStartBlocks = stream.DeserializeInt("NumStartBlocks");
            this.NumBlocks = stream.DeserializeInt("NumBlocks");
            this.NumPlayedTiles = stream.DeserializeInt("NumPlayedTiles");
            this.NumP1Tiles = stream.DeserializeInt("NumP1Tiles");
            this.NumP2Tiles = stream.DeserializeInt("NumP2Tiles");
            this.NumMoveFailsP1 = stream.DeserializeInt("NumMoveFailsP1");
            this.NumMoveFailsP2 = stream.DeserializeInt("NumMoveFailsP2");
            this.NumMoves = stream.DeserializeInt("NumMoves");
            this.NumShortcircuits = stream.DeserializeInt("NumShortcircuits");
            this.NumBlockings = stream.DeserializeInt("NumBlockings");
            // Match time comes back as a float and its flag as a bool, mirroring Write.
            this.Matchtime = stream.DeserializeFloat("Matchtime");
            this.IsMatchtime = stream.DeserializeBool("IsMatchtime");
            this.FirstTo = stream.DeserializeInt("FirstTo");
            // The nested background-colour model is read only in deep mode. In a shallow read
            // Backcolor keeps its current value.
            if (stream.DeepSerialize) {
                this.Backcolor = stream.DeserializeObject<BackcolorViewModel>("Backcolor");
            }
            // This flag sits between the two deep-only blocks and is read in both modes. Its
            // position matches Write.
            this.IsBoardUpdated = stream.DeserializeBool("IsBoardUpdated");
            if (stream.DeepSerialize) {
                // Clearing first makes the loaded array replace the existing tiles instead of
                // being appended to them. Both steps run only in deep mode, so a shallow read
                // leaves the collection untouched.
                this.Tiles.Clear();
                this.Tiles.AddRange(stream.DeserializeObjectArray<TileViewModel>("Tiles"));
            }
        }
        
        /// <summary>
        /// Saves state as named entries, base values first, mirroring Read key for key. Values are
        /// taken from the plain accessors, so this also requires Bind to have run.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Saves each state machine's current state by name through its Name. Read feeds that
            // same string back into SetState.
            stream.SerializeString("MatchState", this.MatchState.Name);
            stream.SerializeString("BoardState", this.BoardState.Name);
            stream.SerializeInt("NextTileId", this.NextTileId);
            stream.SerializeInt("NextTileRow", this.NextTileRow);
            stream.SerializeInt("NextTileColumn", this.NextTileColumn);
            stream.SerializeVector3("NextTilePosition", this.NextTilePosition);
            // Stores the enum as its underlying int. For example, a member with value 3 is written
            // as 3, and Read casts 3 back to that member.
            stream.SerializeInt("NextTileState", ((int)(this.NextTileState)));
            stream.SerializeFloat("BoardFadeTime", this.BoardFadeTime);
            stream.SerializeInt("ScoreP1", this.ScoreP1);
            stream.SerializeInt("ScoreP2", this.ScoreP2);
            stream.SerializeInt("BlocksP1", this.BlocksP1);
            stream.SerializeInt("BlocksP2", this.BlocksP2);
            stream.SerializeBool("IsP1Turn", this.IsP1Turn);
            stream.SerializeBool("IsTouchAllowed", this.IsTouchAllowed);
            stream.SerializeBool("IsBlocking", this.IsBlocking);
            // Unity vectors are written as Vector3 entries, matching the DeserializeVector3 calls
            // in Read.
            stream.SerializeVector3("LastPosP1", this.LastPosP1);
            stream.SerializeVector3("LastPosP2", this.LastPosP2);
            stream.SerializeInt("NumStartBlocks", this.NumStartBlocks);
            stream.SerializeInt("NumBlocks", this.NumBlocks);
            stream.SerializeInt("NumPlayedTiles", this.NumPlayedTiles);
            stream.SerializeInt("NumP1Tiles", this.NumP1Tiles);
            stream.SerializeInt("NumP2Tiles", this.NumP2Tiles);
            stream.SerializeInt("NumMoveFailsP1", this.NumMoveFailsP1);
            stream.SerializeInt("NumMoveFailsP2", this.NumMoveFailsP2);
            stream.SerializeInt("NumMoves", this.NumMoves);
            stream.SerializeInt("NumShortcircuits", this.NumShortcircuits);
            stream.SerializeInt("NumBlockings", this.NumBlockings);
            stream.SerializeFloat("Matchtime", this.Matchtime);
            stream.SerializeBool("IsMatchtime", this.IsMatchtime);
            // FirstTo is the last plain counter saved. Matchstats has no entry here, matching its
            // absence from Read.
            stream.SerializeInt("FirstTo", this.FirstTo);
            // The nested view model is written only when DeepSerialize is set, the same condition
            // Read checks before loading it.
            if (stream.DeepSerialize) {
                stream.SerializeObject("Backcolor", this.Backcolor);
            }
            // Written in both modes, so shallow and deep streams both carry this flag.
            stream.SerializeBool("IsBoardUpdated", this.IsBoardUpdated);
            if (stream.DeepSerialize) {
                // Writes the whole tile collection as an array, only in deep mode. Read loads it
                // back with DeserializeObjectArray under the same key.
                stream.SerializeArray<TileViewModel>("Tiles", this.Tiles);
            }
        }
        
        /// <summary>
        /// Builds the list of the 30 commands, each paired with its signal and the type of its
        /// argument. Signals are read at call time, so this needs Bind to have run or the entries
        /// hold null signals.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // A ParameterType of void marks a command with no payload. This matches Execute
            // methods that take no argument.
            list.Add(new ViewModelCommandInfo("MakeTiles", this.MakeTiles) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("RemoveTiles", this.RemoveTiles) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OnMoveDone", this.OnMoveDone) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OnCollecting", this.OnCollecting) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OnShortcircuit", this.OnShortcircuit) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SetupShortcircuit", this.SetupShortcircuit) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ActivateShortcircuit", this.ActivateShortcircuit) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("StopShortcircuit", this.StopShortcircuit) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ScanBoard", this.ScanBoard) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("UpdateBoard", this.UpdateBoard) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("CheckScore", this.CheckScore) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("CheckWalkover", this.CheckWalkover) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("CheckWinline", this.CheckWinline) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("WaitForShortcircuit", this.WaitForShortcircuit) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SetMatchValues", this.SetMatchValues) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SetStartingPlayer", this.SetStartingPlayer) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SetupMatchplay", this.SetupMatchplay) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("StartMatch", this.StartMatch) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ShiftTurn", this.ShiftTurn) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("RefreshBoard", this.RefreshBoard) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("RenewBoard", this.RenewBoard) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OnBlocking", this.OnBlocking) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OnBlockDone", this.OnBlockDone) {
                        ParameterType = typeof(void)});
            // One of three entries with a real parameter type, here WinModes. It matches the
            // argument ExecuteCompileMatch copies into its command.
            list.Add(new ViewModelCommandInfo("CompileMatch", this.CompileMatch) {
                        ParameterType = typeof(WinModes)});
            list.Add(new ViewModelCommandInfo("GaveupMatch", this.GaveupMatch) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ReviewBoard", this.ReviewBoard) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("HideBoard", this.HideBoard) {
                        ParameterType = typeof(void)});
            // String parameter, matching ExecuteOnTutorialMatch.
            list.Add(new ViewModelCommandInfo("OnTutorialMatch", this.OnTutorialMatch) {
                        ParameterType = typeof(string)});
            list.Add(new ViewModelCommandInfo("OnDelayShortcircuit", this.OnDelayShortcircuit) {
                        ParameterType = typeof(void)});
            // Bool parameter, matching ExecuteOnShowOptionsMatch. The other 27 commands are
            // registered with void.
            list.Add(new ViewModelCommandInfo("OnShowOptionsMatch", this.OnShowOptionsMatch) {
                        ParameterType = typeof(bool)});
        }
        
        /// <summary>
        /// Builds the list of 34 registered members: two state machines, 31 value wrappers and the
        /// tile collection. It uses the private fields directly, so overriding an XProperty
        /// accessor does not change what is listed here.
        /// </summary>
        protected override void FillProperties(List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Both state machines are registered with all four flags false, like most plain value
            // wrappers below.
            list.Add(new ViewModelPropertyInfo(this._MatchStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BoardStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NextTileIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NextTileRowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NextTileColumnProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NextTilePositionProperty, false, false, false, false));
            // The only entry with its third flag true, and the only enum-typed wrapper in this
            // list.
            list.Add(new ViewModelPropertyInfo(this._NextTileStateProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(this._BoardFadeTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ScoreP1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ScoreP2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BlocksP1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BlocksP2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsP1TurnProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsTouchAllowedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsBlockingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LastPosP1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LastPosP2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NumStartBlocksProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NumBlocksProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NumPlayedTilesProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NumP1TilesProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NumP2TilesProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NumMoveFailsP1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NumMoveFailsP2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NumMovesProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NumShortcircuitsProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NumBlockingsProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MatchtimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsMatchtimeProperty, false, false, false, false));
            // Matchstats is listed here even though Read and Write skip it.
            list.Add(new ViewModelPropertyInfo(this._MatchstatsProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FirstToProperty, false, false, false, false));
            // One of two entries with the first flag true. Both of them, this one and Tiles, are
            // the values Read and Write handle only in deep mode.
            list.Add(new ViewModelPropertyInfo(this._BackcolorProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsBoardUpdatedProperty, false, false, false, false));
            // Only entry with the second flag also true, and the only collection in the list. Its
            // first flag is true like Backcolor's.
            list.Add(new ViewModelPropertyInfo(this._Tiles, true, true, false, false));
        }
    }
}
