/*
 * Defines a tutorial flow as a hub-and-spoke state machine. One hub state, TutIdle, is the start
 * state, and seventeen topic states hang off it. Each state and each trigger is created lazily
 * through a virtual property, so every read returns the same instance unless a setter replaces it.
 * Compose wires the graph: it builds seventeen outgoing transitions from TutIdle, one per non-Idle
 * trigger, and one Idle transition back from every other state. It registers all thirty-four in
 * Transitions and adds the eighteen states to the list it is given. Within this wiring, moving
 * between two topic states always passes through TutIdle.
 */
namespace BlockingFiveNamespace 
{
    using BlockingFiveNamespace;
    using Invert.StateMachine;
    using System.Collections.Generic;
    using UnityEngine;
    using uFrame.MVVM;
    
    
    /// <summary>
    /// Overrides only StartState and Compose from the library base; every other member is a lazily
    /// created trigger or state that those two read.
    /// </summary>
    public class TutorialStateMachine : StateMachine {
        
        /// <summary>
        /// Backing field for the Idle trigger. Like the seventeen other trigger fields below, it
        /// stays null until its property is first read, and that property then fills it.
        /// </summary>
        private StateMachineTrigger _Idle;
        
        private StateMachineTrigger _Overview;
        
        private StateMachineTrigger _Moves;
        
        private StateMachineTrigger _Block;
        
        private StateMachineTrigger _Board;
        
        private StateMachineTrigger _Short;
        
        private StateMachineTrigger _Tiles;
        
        private StateMachineTrigger _Time;
        
        private StateMachineTrigger _End;
        
        private StateMachineTrigger _DelayShort;
        
        private StateMachineTrigger _MoveShort;
        
        private StateMachineTrigger _Review;
        
        private StateMachineTrigger _FirstMove;
        
        private StateMachineTrigger _GivingUp;
        
        private StateMachineTrigger _Collecting;
        
        private StateMachineTrigger _Blocking;
        
        private StateMachineTrigger _Setup;
        
        private StateMachineTrigger _Refresh;
        
        /// <summary>
        /// State backing fields start here, one for each of the eighteen states. Each is filled on
        /// first read by its matching property, so Compose and StartState share one instance per
        /// state.
        /// </summary>
        private TutIdle _TutIdle;
        
        private TutMoves _TutMoves;
        
        private TutBlock _TutBlock;
        
        private TutBoard _TutBoard;
        
        private TutShort _TutShort;
        
        private TutOverview _TutOverview;
        
        private TutTiles _TutTiles;
        
        private TutTime _TutTime;
        
        private TutCollecting _TutCollecting;
        
        private TutBlocking _TutBlocking;
        
        private TutGivingUp _TutGivingUp;
        
        private TutReview _TutReview;
        
        private TutDelayShort _TutDelayShort;
        
        private TutMoveShort _TutMoveShort;
        
        private TutFirstMove _TutFirstMove;
        
        private TutEnd _TutEnd;
        
        private TutSetup _TutSetup;
        
        private TutRefresh _TutRefresh;
        
        /// <summary>
        /// Passes the view model and property name straight to the base constructor and sets up
        /// nothing else here, because triggers and states are built on demand by their properties.
        /// </summary>
        public TutorialStateMachine(ViewModel vm, string propertyName) : 
                base(vm, propertyName) {
        }
        
        /// <summary>
        /// Passes a null view model and an empty property name to the base; nothing in this class
        /// reads either value when building its triggers or states.
        /// </summary>
        public TutorialStateMachine() : 
                base(null, string.Empty) {
        }
        
        /// <summary>
        /// Goes through the lazy TutIdle property, so it returns the same object Compose wires,
        /// provided TutIdle is not reassigned between the two calls.
        /// </summary>
        public override State StartState {
            get {
                return this.TutIdle;
            }
        }
        
        /// <summary>
        /// Idle is the only trigger registered on the seventeen topic states, and it is never
        /// registered on TutIdle itself, so it is the way back to the hub from any topic. Assigning
        /// null makes the next read build a fresh trigger named "Idle".
        /// </summary>
        public virtual StateMachineTrigger Idle {
            get {
                // The null check makes creation lazy: the first read builds the trigger and later
                // reads return that same object. Compose registers that object on every topic
                // state, and callers reading this property get that same object.
                if ((this._Idle == null)) {
                    this._Idle = new StateMachineTrigger(this, "Idle");
                }
                return this._Idle;
            }
            set {
                // Compose reads this property when it calls AddTrigger, so a replacement must
                // already be assigned before Compose runs if it is to be the object Compose
                // registers.
                this._Idle = value;
            }
        }
        
        /// <summary>
        /// Overview, like each of the other sixteen non-Idle triggers, is registered only on
        /// TutIdle, where it leads to TutOverview. No topic state has a transition registered for
        /// it.
        /// </summary>
        public virtual StateMachineTrigger Overview {
            get {
                if ((this._Overview == null)) {
                    this._Overview = new StateMachineTrigger(this, "Overview");
                }
                return this._Overview;
            }
            set {
                this._Overview = value;
            }
        }
        
        public virtual StateMachineTrigger Moves {
            get {
                if ((this._Moves == null)) {
                    this._Moves = new StateMachineTrigger(this, "Moves");
                }
                return this._Moves;
            }
            set {
                this._Moves = value;
            }
        }
        
        public virtual StateMachineTrigger Block {
            get {
                if ((this._Block == null)) {
                    this._Block = new StateMachineTrigger(this, "Block");
                }
                return this._Block;
            }
            set {
                this._Block = value;
            }
        }
        
        public virtual StateMachineTrigger Board {
            get {
                if ((this._Board == null)) {
                    this._Board = new StateMachineTrigger(this, "Board");
                }
                return this._Board;
            }
            set {
                this._Board = value;
            }
        }
        
        /// <summary>
        /// Short, DelayShort and MoveShort are three distinct triggers leading from TutIdle to
        /// three distinct states: TutShort, TutDelayShort and TutMoveShort.
        /// </summary>
        public virtual StateMachineTrigger Short {
            get {
                if ((this._Short == null)) {
                    this._Short = new StateMachineTrigger(this, "Short");
                }
                return this._Short;
            }
            set {
                this._Short = value;
            }
        }
        
        public virtual StateMachineTrigger Tiles {
            get {
                if ((this._Tiles == null)) {
                    this._Tiles = new StateMachineTrigger(this, "Tiles");
                }
                return this._Tiles;
            }
            set {
                this._Tiles = value;
            }
        }
        
        public virtual StateMachineTrigger Time {
            get {
                if ((this._Time == null)) {
                    this._Time = new StateMachineTrigger(this, "Time");
                }
                return this._Time;
            }
            set {
                this._Time = value;
            }
        }
        
        /// <summary>
        /// End leads from TutIdle to TutEnd, but TutEnd gets an Idle transition back like every
        /// other topic state, so in this wiring it is not a final state.
        /// </summary>
        public virtual StateMachineTrigger End {
            get {
                if ((this._End == null)) {
                    this._End = new StateMachineTrigger(this, "End");
                }
                return this._End;
            }
            set {
                this._End = value;
            }
        }
        
        /// <summary>
        /// The string "DelayShort" matches both this property's name and the name Compose gives the
        /// TutIdle transition it pairs with. The same holds for every trigger in this class.
        /// </summary>
        public virtual StateMachineTrigger DelayShort {
            get {
                if ((this._DelayShort == null)) {
                    this._DelayShort = new StateMachineTrigger(this, "DelayShort");
                }
                return this._DelayShort;
            }
            set {
                this._DelayShort = value;
            }
        }
        
        public virtual StateMachineTrigger MoveShort {
            get {
                if ((this._MoveShort == null)) {
                    this._MoveShort = new StateMachineTrigger(this, "MoveShort");
                }
                return this._MoveShort;
            }
            set {
                this._MoveShort = value;
            }
        }
        
        public virtual StateMachineTrigger Review {
            get {
                if ((this._Review == null)) {
                    this._Review = new StateMachineTrigger(this, "Review");
                }
                return this._Review;
            }
            set {
                this._Review = value;
            }
        }
        
        public virtual StateMachineTrigger FirstMove {
            get {
                if ((this._FirstMove == null)) {
                    this._FirstMove = new StateMachineTrigger(this, "FirstMove");
                }
                return this._FirstMove;
            }
            set {
                this._FirstMove = value;
            }
        }
        
        public virtual StateMachineTrigger GivingUp {
            get {
                if ((this._GivingUp == null)) {
                    this._GivingUp = new StateMachineTrigger(this, "GivingUp");
                }
                return this._GivingUp;
            }
            set {
                this._GivingUp = value;
            }
        }
        
        public virtual StateMachineTrigger Collecting {
            get {
                if ((this._Collecting == null)) {
                    this._Collecting = new StateMachineTrigger(this, "Collecting");
                }
                return this._Collecting;
            }
            set {
                this._Collecting = value;
            }
        }
        
        public virtual StateMachineTrigger Blocking {
            get {
                if ((this._Blocking == null)) {
                    this._Blocking = new StateMachineTrigger(this, "Blocking");
                }
                return this._Blocking;
            }
            set {
                this._Blocking = value;
            }
        }
        
        public virtual StateMachineTrigger Setup {
            get {
                if ((this._Setup == null)) {
                    this._Setup = new StateMachineTrigger(this, "Setup");
                }
                return this._Setup;
            }
            set {
                this._Setup = value;
            }
        }
        
        public virtual StateMachineTrigger Refresh {
            get {
                if ((this._Refresh == null)) {
                    this._Refresh = new StateMachineTrigger(this, "Refresh");
                }
                return this._Refresh;
            }
            set {
                this._Refresh = value;
            }
        }
        
        /// <summary>
        /// Hub and start state, created with no arguments, so all of its wiring comes from Compose.
        /// Compose gives it seventeen outgoing transitions, each paired with its trigger, and it is
        /// the only target of every other state's transition.
        /// </summary>
        public virtual TutIdle TutIdle {
            get {
                if ((this._TutIdle == null)) {
                    this._TutIdle = new TutIdle();
                }
                return this._TutIdle;
            }
            set {
                this._TutIdle = value;
            }
        }
        
        /// <summary>
        /// Topic state reached from TutIdle by the Moves trigger. Compose gives it one transition,
        /// Idle, back to the hub, and every other topic state below has the same shape.
        /// </summary>
        public virtual TutMoves TutMoves {
            get {
                if ((this._TutMoves == null)) {
                    this._TutMoves = new TutMoves();
                }
                return this._TutMoves;
            }
            set {
                this._TutMoves = value;
            }
        }
        
        public virtual TutBlock TutBlock {
            get {
                if ((this._TutBlock == null)) {
                    this._TutBlock = new TutBlock();
                }
                return this._TutBlock;
            }
            set {
                this._TutBlock = value;
            }
        }
        
        public virtual TutBoard TutBoard {
            get {
                if ((this._TutBoard == null)) {
                    this._TutBoard = new TutBoard();
                }
                return this._TutBoard;
            }
            set {
                this._TutBoard = value;
            }
        }
        
        public virtual TutShort TutShort {
            get {
                if ((this._TutShort == null)) {
                    this._TutShort = new TutShort();
                }
                return this._TutShort;
            }
            set {
                this._TutShort = value;
            }
        }
        
        /// <summary>
        /// TutOverview is the target of the first transition Compose builds, but it is the sixth
        /// state added to the states list. The list order follows the order of the state
        /// properties, not the order of the triggers.
        /// </summary>
        public virtual TutOverview TutOverview {
            get {
                if ((this._TutOverview == null)) {
                    this._TutOverview = new TutOverview();
                }
                return this._TutOverview;
            }
            set {
                this._TutOverview = value;
            }
        }
        
        public virtual TutTiles TutTiles {
            get {
                if ((this._TutTiles == null)) {
                    this._TutTiles = new TutTiles();
                }
                return this._TutTiles;
            }
            set {
                this._TutTiles = value;
            }
        }
        
        public virtual TutTime TutTime {
            get {
                if ((this._TutTime == null)) {
                    this._TutTime = new TutTime();
                }
                return this._TutTime;
            }
            set {
                this._TutTime = value;
            }
        }
        
        public virtual TutCollecting TutCollecting {
            get {
                if ((this._TutCollecting == null)) {
                    this._TutCollecting = new TutCollecting();
                }
                return this._TutCollecting;
            }
            set {
                this._TutCollecting = value;
            }
        }
        
        /// <summary>
        /// TutBlocking is a separate state from TutBlock, reached by its own Blocking trigger on
        /// the hub; the only thing the two share is the Idle way back.
        /// </summary>
        public virtual TutBlocking TutBlocking {
            get {
                if ((this._TutBlocking == null)) {
                    this._TutBlocking = new TutBlocking();
                }
                return this._TutBlocking;
            }
            set {
                this._TutBlocking = value;
            }
        }
        
        public virtual TutGivingUp TutGivingUp {
            get {
                if ((this._TutGivingUp == null)) {
                    this._TutGivingUp = new TutGivingUp();
                }
                return this._TutGivingUp;
            }
            set {
                this._TutGivingUp = value;
            }
        }
        
        public virtual TutReview TutReview {
            get {
                if ((this._TutReview == null)) {
                    this._TutReview = new TutReview();
                }
                return this._TutReview;
            }
            set {
                this._TutReview = value;
            }
        }
        
        public virtual TutDelayShort TutDelayShort {
            get {
                if ((this._TutDelayShort == null)) {
                    this._TutDelayShort = new TutDelayShort();
                }
                return this._TutDelayShort;
            }
            set {
                this._TutDelayShort = value;
            }
        }
        
        public virtual TutMoveShort TutMoveShort {
            get {
                if ((this._TutMoveShort == null)) {
                    this._TutMoveShort = new TutMoveShort();
                }
                return this._TutMoveShort;
            }
            set {
                this._TutMoveShort = value;
            }
        }
        
        public virtual TutFirstMove TutFirstMove {
            get {
                if ((this._TutFirstMove == null)) {
                    this._TutFirstMove = new TutFirstMove();
                }
                return this._TutFirstMove;
            }
            set {
                this._TutFirstMove = value;
            }
        }
        
        /// <summary>
        /// Reached by End; despite its name, Compose gives it an Idle transition back to TutIdle
        /// just like the other topic states.
        /// </summary>
        public virtual TutEnd TutEnd {
            get {
                if ((this._TutEnd == null)) {
                    this._TutEnd = new TutEnd();
                }
                return this._TutEnd;
            }
            set {
                this._TutEnd = value;
            }
        }
        
        public virtual TutSetup TutSetup {
            get {
                if ((this._TutSetup == null)) {
                    this._TutSetup = new TutSetup();
                }
                return this._TutSetup;
            }
            set {
                this._TutSetup = value;
            }
        }
        
        /// <summary>
        /// The last state Compose wires and the eighteenth it appends to the states list.
        /// </summary>
        public virtual TutRefresh TutRefresh {
            get {
                if ((this._TutRefresh == null)) {
                    this._TutRefresh = new TutRefresh();
                }
                return this._TutRefresh;
            }
            set {
                this._TutRefresh = value;
            }
        }
        
        /// <summary>
        /// Builds the whole transition graph. The base Compose runs first. Then TutIdle is wired:
        /// seventeen transitions are created, stored on TutIdle and appended to Transitions, and
        /// only after all of them exist is each paired with its trigger. Each topic state then goes
        /// through the same steps with a single Idle transition. If the incoming list is empty, it
        /// holds eighteen states afterward, in property order, and this method has added
        /// thirty-four entries to Transitions.
        /// </summary>
        public override void Compose(List<State> states) {
            // Runs the base composition before any state is wired, so whatever the base sets up is
            // already in place when these transitions are added to Transitions.
            base.Compose(states);
            // Each StateTransition takes the trigger's name, the source state and the target
            // state. This one, from TutIdle to TutOverview, is stored in TutIdle's Overview slot
            // so the AddTrigger call below can read it back.
            this.TutIdle.Overview = new StateTransition("Overview", this.TutIdle, this.TutOverview);
            // Each transition is appended to Transitions right after it is built, so the list
            // follows construction order: Overview from TutIdle comes first and Idle from
            // TutRefresh comes last.
            this.Transitions.Add(this.TutIdle.Overview);
            this.TutIdle.Moves = new StateTransition("Moves", this.TutIdle, this.TutMoves);
            this.Transitions.Add(this.TutIdle.Moves);
            this.TutIdle.Block = new StateTransition("Block", this.TutIdle, this.TutBlock);
            this.Transitions.Add(this.TutIdle.Block);
            this.TutIdle.Board = new StateTransition("Board", this.TutIdle, this.TutBoard);
            this.Transitions.Add(this.TutIdle.Board);
            this.TutIdle.Short = new StateTransition("Short", this.TutIdle, this.TutShort);
            this.Transitions.Add(this.TutIdle.Short);
            this.TutIdle.Tiles = new StateTransition("Tiles", this.TutIdle, this.TutTiles);
            this.Transitions.Add(this.TutIdle.Tiles);
            this.TutIdle.Time = new StateTransition("Time", this.TutIdle, this.TutTime);
            this.Transitions.Add(this.TutIdle.Time);
            this.TutIdle.End = new StateTransition("End", this.TutIdle, this.TutEnd);
            this.Transitions.Add(this.TutIdle.End);
            this.TutIdle.DelayShort = new StateTransition("DelayShort", this.TutIdle, this.TutDelayShort);
            this.Transitions.Add(this.TutIdle.DelayShort);
            this.TutIdle.MoveShort = new StateTransition("MoveShort", this.TutIdle, this.TutMoveShort);
            this.Transitions.Add(this.TutIdle.MoveShort);
            this.TutIdle.Review = new StateTransition("Review", this.TutIdle, this.TutReview);
            this.Transitions.Add(this.TutIdle.Review);
            this.TutIdle.FirstMove = new StateTransition("FirstMove", this.TutIdle, this.TutFirstMove);
            this.Transitions.Add(this.TutIdle.FirstMove);
            this.TutIdle.GivingUp = new StateTransition("GivingUp", this.TutIdle, this.TutGivingUp);
            this.Transitions.Add(this.TutIdle.GivingUp);
            this.TutIdle.Collecting = new StateTransition("Collecting", this.TutIdle, this.TutCollecting);
            this.Transitions.Add(this.TutIdle.Collecting);
            this.TutIdle.Blocking = new StateTransition("Blocking", this.TutIdle, this.TutBlocking);
            this.Transitions.Add(this.TutIdle.Blocking);
            this.TutIdle.Setup = new StateTransition("Setup", this.TutIdle, this.TutSetup);
            this.Transitions.Add(this.TutIdle.Setup);
            // The last of the seventeen hub transitions; TutIdle now has one outgoing transition
            // for every trigger except Idle.
            this.TutIdle.Refresh = new StateTransition("Refresh", this.TutIdle, this.TutRefresh);
            this.Transitions.Add(this.TutIdle.Refresh);
            // Triggers are paired only after all seventeen transitions exist, because each
            // AddTrigger call passes the transition read back from TutIdle's slot. Moving this
            // block above the assignments would pass whatever those slots held before they were
            // set.
            this.TutIdle.AddTrigger(Overview, this.TutIdle.Overview);
            this.TutIdle.AddTrigger(Moves, this.TutIdle.Moves);
            this.TutIdle.AddTrigger(Block, this.TutIdle.Block);
            this.TutIdle.AddTrigger(Board, this.TutIdle.Board);
            this.TutIdle.AddTrigger(Short, this.TutIdle.Short);
            this.TutIdle.AddTrigger(Tiles, this.TutIdle.Tiles);
            this.TutIdle.AddTrigger(Time, this.TutIdle.Time);
            this.TutIdle.AddTrigger(End, this.TutIdle.End);
            this.TutIdle.AddTrigger(DelayShort, this.TutIdle.DelayShort);
            this.TutIdle.AddTrigger(MoveShort, this.TutIdle.MoveShort);
            this.TutIdle.AddTrigger(Review, this.TutIdle.Review);
            this.TutIdle.AddTrigger(FirstMove, this.TutIdle.FirstMove);
            this.TutIdle.AddTrigger(GivingUp, this.TutIdle.GivingUp);
            this.TutIdle.AddTrigger(Collecting, this.TutIdle.Collecting);
            this.TutIdle.AddTrigger(Blocking, this.TutIdle.Blocking);
            this.TutIdle.AddTrigger(Setup, this.TutIdle.Setup);
            // After this call, every trigger except Idle is registered on TutIdle, so Idle has no
            // transition registered for it on the hub.
            this.TutIdle.AddTrigger(Refresh, this.TutIdle.Refresh);
            // Sets this machine as the state's owner before the state joins the list; every state
            // in Compose gets the same assignment.
            this.TutIdle.StateMachine = this;
            // TutIdle is appended before any other state, so if the incoming list was empty it
            // becomes entry zero.
            states.Add(this.TutIdle);
            // Each topic state gets exactly one transition, named Idle, that leads to TutIdle. The
            // same steps repeat for every topic state below, with only the source state changed.
            this.TutMoves.Idle = new StateTransition("Idle", this.TutMoves, this.TutIdle);
            this.Transitions.Add(this.TutMoves.Idle);
            // Because the Idle property returns one instance, the same trigger object is
            // registered on all seventeen topic states, each time paired with that state's own
            // transition.
            this.TutMoves.AddTrigger(Idle, this.TutMoves.Idle);
            this.TutMoves.StateMachine = this;
            states.Add(this.TutMoves);
            // TutBlock, reached from TutIdle by Block, is wired the same way. Going from TutMoves
            // to TutBlock takes two firings in this graph: Idle, then Block.
            this.TutBlock.Idle = new StateTransition("Idle", this.TutBlock, this.TutIdle);
            this.Transitions.Add(this.TutBlock.Idle);
            this.TutBlock.AddTrigger(Idle, this.TutBlock.Idle);
            this.TutBlock.StateMachine = this;
            states.Add(this.TutBlock);
            this.TutBoard.Idle = new StateTransition("Idle", this.TutBoard, this.TutIdle);
            this.Transitions.Add(this.TutBoard.Idle);
            this.TutBoard.AddTrigger(Idle, this.TutBoard.Idle);
            this.TutBoard.StateMachine = this;
            states.Add(this.TutBoard);
            this.TutShort.Idle = new StateTransition("Idle", this.TutShort, this.TutIdle);
            this.Transitions.Add(this.TutShort.Idle);
            this.TutShort.AddTrigger(Idle, this.TutShort.Idle);
            this.TutShort.StateMachine = this;
            states.Add(this.TutShort);
            this.TutOverview.Idle = new StateTransition("Idle", this.TutOverview, this.TutIdle);
            this.Transitions.Add(this.TutOverview.Idle);
            this.TutOverview.AddTrigger(Idle, this.TutOverview.Idle);
            this.TutOverview.StateMachine = this;
            states.Add(this.TutOverview);
            this.TutTiles.Idle = new StateTransition("Idle", this.TutTiles, this.TutIdle);
            this.Transitions.Add(this.TutTiles.Idle);
            this.TutTiles.AddTrigger(Idle, this.TutTiles.Idle);
            this.TutTiles.StateMachine = this;
            states.Add(this.TutTiles);
            this.TutTime.Idle = new StateTransition("Idle", this.TutTime, this.TutIdle);
            this.Transitions.Add(this.TutTime.Idle);
            this.TutTime.AddTrigger(Idle, this.TutTime.Idle);
            this.TutTime.StateMachine = this;
            states.Add(this.TutTime);
            this.TutCollecting.Idle = new StateTransition("Idle", this.TutCollecting, this.TutIdle);
            this.Transitions.Add(this.TutCollecting.Idle);
            this.TutCollecting.AddTrigger(Idle, this.TutCollecting.Idle);
            this.TutCollecting.StateMachine = this;
            states.Add(this.TutCollecting);
            this.TutBlocking.Idle = new StateTransition("Idle", this.TutBlocking, this.TutIdle);
            this.Transitions.Add(this.TutBlocking.Idle);
            this.TutBlocking.AddTrigger(Idle, this.TutBlocking.Idle);
            this.TutBlocking.StateMachine = this;
            states.Add(this.TutBlocking);
            this.TutGivingUp.Idle = new StateTransition("Idle", this.TutGivingUp, this.TutIdle);
            this.Transitions.Add(this.TutGivingUp.Idle);
            this.TutGivingUp.AddTrigger(Idle, this.TutGivingUp.Idle);
            this.TutGivingUp.StateMachine = this;
            states.Add(this.TutGivingUp);
            this.TutReview.Idle = new StateTransition("Idle", this.TutReview, this.TutIdle);
            this.Transitions.Add(this.TutReview.Idle);
            this.TutReview.AddTrigger(Idle, this.TutReview.Idle);
            this.TutReview.StateMachine = this;
            states.Add(this.TutReview);
            this.TutDelayShort.Idle = new StateTransition("Idle", this.TutDelayShort, this.TutIdle);
            this.Transitions.Add(this.TutDelayShort.Idle);
            this.TutDelayShort.AddTrigger(Idle, this.TutDelayShort.Idle);
            this.TutDelayShort.StateMachine = this;
            states.Add(this.TutDelayShort);
            this.TutMoveShort.Idle = new StateTransition("Idle", this.TutMoveShort, this.TutIdle);
            this.Transitions.Add(this.TutMoveShort.Idle);
            this.TutMoveShort.AddTrigger(Idle, this.TutMoveShort.Idle);
            this.TutMoveShort.StateMachine = this;
            states.Add(this.TutMoveShort);
            this.TutFirstMove.Idle = new StateTransition("Idle", this.TutFirstMove, this.TutIdle);
            this.Transitions.Add(this.TutFirstMove.Idle);
            this.TutFirstMove.AddTrigger(Idle, this.TutFirstMove.Idle);
            this.TutFirstMove.StateMachine = this;
            states.Add(this.TutFirstMove);
            // TutEnd is wired like any topic state, so the End trigger leads to a state that can
            // still return to the hub.
            this.TutEnd.Idle = new StateTransition("Idle", this.TutEnd, this.TutIdle);
            this.Transitions.Add(this.TutEnd.Idle);
            this.TutEnd.AddTrigger(Idle, this.TutEnd.Idle);
            this.TutEnd.StateMachine = this;
            states.Add(this.TutEnd);
            this.TutSetup.Idle = new StateTransition("Idle", this.TutSetup, this.TutIdle);
            this.Transitions.Add(this.TutSetup.Idle);
            this.TutSetup.AddTrigger(Idle, this.TutSetup.Idle);
            this.TutSetup.StateMachine = this;
            states.Add(this.TutSetup);
            // The final state to be wired. After this block, all eighteen states have their owner
            // set and sit in the list, and each of the seventeen topic states has exactly one
            // outgoing transition.
            this.TutRefresh.Idle = new StateTransition("Idle", this.TutRefresh, this.TutIdle);
            this.Transitions.Add(this.TutRefresh.Idle);
            this.TutRefresh.AddTrigger(Idle, this.TutRefresh.Idle);
            this.TutRefresh.StateMachine = this;
            // Appends TutRefresh as the last of the eighteen entries this method adds.
            states.Add(this.TutRefresh);
        }
    }
}
