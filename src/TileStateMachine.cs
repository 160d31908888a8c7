/*
 * Defines an eleven-state machine for a tile, built on the Invert.StateMachine base class, that
 * starts in TileFree. Each state and each named trigger is created on first access through its
 * property and then cached in a private field, so every read returns the same instance until a
 * setter replaces it. Compose wires the graph. For each state it builds named StateTransition
 * objects to target states, registers them in Transitions, maps the shared trigger objects to that
 * state's own transitions, points the state back at this machine and appends it to the supplied
 * list. Because one trigger object serves many states, the same trigger leads to different
 * transitions, or to none registered here, depending on the current state.
 */
using System;
using System.Collections.Generic;
using BlockingFiveNamespace;
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    /// <summary>
    /// Overrides only StartState and Compose; every other member is a lazily built trigger or state
    /// that Compose later connects into one graph.
    /// </summary>
    public class TileStateMachine : StateMachine
    {
        /// <summary>
        /// Backing fields for the eleven triggers; each stays null until its property getter first
        /// runs or a setter assigns a value.
        /// </summary>
        private StateMachineTrigger _Free;
        private StateMachineTrigger _Block;
        private StateMachineTrigger _Short;
        private StateMachineTrigger _ActiveBlock;
        private StateMachineTrigger _ActiveShort;
        private StateMachineTrigger _P1;
        private StateMachineTrigger _P2;
        private StateMachineTrigger _Shortcircuit;
        private StateMachineTrigger _Blocked;
        private StateMachineTrigger _WinP1;
        private StateMachineTrigger _WinP2;
        /// <summary>
        /// Backing fields for the eleven state objects, filled lazily by the state properties;
        /// Compose reads every one of them, so after Compose has run none of them is null.
        /// </summary>
        private TileFree _TileFree;
        private TileBlock _TileBlock;
        private TileShort _TileShort;
        private TileActiveBlock _TileActiveBlock;
        private TileActiveShort _TileActiveShort;
        private TileP1 _TileP1;
        private TileP2 _TileP2;
        private TileShortcircuit _TileShortcircuit;
        private TileBlocked _TileBlocked;
        private TileWinP1 _TileWinP1;
        private TileWinP2 _TileWinP2;
        /// <summary>
        /// Passes the view model and property name straight to the base constructor; nothing else
        /// is set up here, and no state or trigger exists until a property or Compose reads it.
        /// </summary>
        public TileStateMachine(uFrame.MVVM.ViewModel vm, System.String propertyName) : 
                base(vm, propertyName)
        {
        }
        
        /// <summary>
        /// Hands the base a null view model and an empty property name, so the machine can be
        /// constructed with no arguments.
        /// </summary>
        public TileStateMachine() : 
                base(null, string.Empty)
        {
        }
        
        /// <summary>
        /// Reading this creates TileFree on first use; thanks to caching it is the same object
        /// Compose wires, unless the TileFree setter swaps it in between.
        /// </summary>
        public override Invert.StateMachine.State StartState
        {
            get
            {
                return this.TileFree;
            }
        }
        
        /// <summary>
        /// The getter creates a StateMachineTrigger bound to this machine on first read and caches
        /// it; assigning null through the setter makes the next read create a fresh one. Free is
        /// mapped in every state except TileFree, ten in all, and each of those mappings leads to
        /// TileFree.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Free
        {
            get
            {
                if ((this._Free == null))
                {
                    // The name string matches the property name, and Compose gives each transition
                    // it maps to this trigger the same name, for example TileBlock.Free.
                    this._Free = new Invert.StateMachine.StateMachineTrigger(this, "Free");
                }
                return this._Free;
            }
            // A replacement assigned after Compose has run is not seen by the states, because
            // AddTrigger already received the earlier object; replace triggers before Compose.
            set
            {
                this._Free = value;
            }
        }
        
        /// <summary>
        /// Block is mapped in eight states: TileFree, TileActiveBlock, TileActiveShort, TileP1,
        /// TileP2, TileBlocked, TileWinP1 and TileWinP2. In each it leads to TileBlock.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Block
        {
            get
            {
                if ((this._Block == null))
                {
                    this._Block = new Invert.StateMachine.StateMachineTrigger(this, "Block");
                }
                return this._Block;
            }
            set
            {
                this._Block = value;
            }
        }
        
        /// <summary>
        /// Short is mapped in nine states, every one except TileBlock and TileShort, and always
        /// leads to TileShort.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Short
        {
            get
            {
                if ((this._Short == null))
                {
                    this._Short = new Invert.StateMachine.StateMachineTrigger(this, "Short");
                }
                return this._Short;
            }
            set
            {
                this._Short = value;
            }
        }
        
        /// <summary>
        /// ActiveBlock is mapped only in TileBlock, so it is the single way into TileActiveBlock.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger ActiveBlock
        {
            get
            {
                if ((this._ActiveBlock == null))
                {
                    this._ActiveBlock = new Invert.StateMachine.StateMachineTrigger(this, "ActiveBlock");
                }
                return this._ActiveBlock;
            }
            set
            {
                this._ActiveBlock = value;
            }
        }
        
        /// <summary>
        /// ActiveShort is mapped in TileShort and TileShortcircuit, both leading to
        /// TileActiveShort.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger ActiveShort
        {
            get
            {
                if ((this._ActiveShort == null))
                {
                    this._ActiveShort = new Invert.StateMachine.StateMachineTrigger(this, "ActiveShort");
                }
                return this._ActiveShort;
            }
            set
            {
                this._ActiveShort = value;
            }
        }
        
        /// <summary>
        /// P1 is mapped in TileFree, TileActiveBlock and TileActiveShort, each leading to TileP1.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger P1
        {
            get
            {
                if ((this._P1 == null))
                {
                    this._P1 = new Invert.StateMachine.StateMachineTrigger(this, "P1");
                }
                return this._P1;
            }
            set
            {
                this._P1 = value;
            }
        }
        
        /// <summary>
        /// P2 is mapped in the same three states as P1 and leads to TileP2.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger P2
        {
            get
            {
                if ((this._P2 == null))
                {
                    this._P2 = new Invert.StateMachine.StateMachineTrigger(this, "P2");
                }
                return this._P2;
            }
            set
            {
                this._P2 = value;
            }
        }
        
        /// <summary>
        /// Shortcircuit is mapped in TileFree, TileP1 and TileP2, each leading to TileShortcircuit.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Shortcircuit
        {
            get
            {
                if ((this._Shortcircuit == null))
                {
                    this._Shortcircuit = new Invert.StateMachine.StateMachineTrigger(this, "Shortcircuit");
                }
                return this._Shortcircuit;
            }
            set
            {
                this._Shortcircuit = value;
            }
        }
        
        /// <summary>
        /// Blocked is mapped only in TileFree, so TileBlocked can be entered from nowhere else.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger Blocked
        {
            get
            {
                if ((this._Blocked == null))
                {
                    this._Blocked = new Invert.StateMachine.StateMachineTrigger(this, "Blocked");
                }
                return this._Blocked;
            }
            set
            {
                this._Blocked = value;
            }
        }
        
        /// <summary>
        /// WinP1 is mapped only in TileP1.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger WinP1
        {
            get
            {
                if ((this._WinP1 == null))
                {
                    this._WinP1 = new Invert.StateMachine.StateMachineTrigger(this, "WinP1");
                }
                return this._WinP1;
            }
            set
            {
                this._WinP1 = value;
            }
        }
        
        /// <summary>
        /// WinP2 is mapped only in TileP2.
        /// </summary>
        public virtual Invert.StateMachine.StateMachineTrigger WinP2
        {
            get
            {
                if ((this._WinP2 == null))
                {
                    this._WinP2 = new Invert.StateMachine.StateMachineTrigger(this, "WinP2");
                }
                return this._WinP2;
            }
            set
            {
                this._WinP2 = value;
            }
        }
        
        /// <summary>
        /// States follow the same lazy pattern as the triggers. They are created with no arguments
        /// and only receive their StateMachine link and transitions inside Compose.
        /// </summary>
        public virtual TileFree TileFree
        {
            get
            {
                if ((this._TileFree == null))
                {
                    this._TileFree = new TileFree();
                }
                return this._TileFree;
            }
            // As with triggers, a state replaced after Compose is not in the states list or in any
            // transition built there.
            set
            {
                this._TileFree = value;
            }
        }
        
        /// <summary>
        /// Reached by Block from eight states; its only exits go to TileActiveBlock or back to
        /// TileFree.
        /// </summary>
        public virtual TileBlock TileBlock
        {
            get
            {
                if ((this._TileBlock == null))
                {
                    this._TileBlock = new TileBlock();
                }
                return this._TileBlock;
            }
            set
            {
                this._TileBlock = value;
            }
        }
        
        /// <summary>
        /// Reached by Short from nine states; its only exits go to TileActiveShort or TileFree.
        /// </summary>
        public virtual TileShort TileShort
        {
            get
            {
                if ((this._TileShort == null))
                {
                    this._TileShort = new TileShort();
                }
                return this._TileShort;
            }
            set
            {
                this._TileShort = value;
            }
        }
        
        /// <summary>
        /// Entered only from TileBlock. From here P1 or P2 lead on, while Block, Short or Free lead
        /// to TileBlock, TileShort or TileFree.
        /// </summary>
        public virtual TileActiveBlock TileActiveBlock
        {
            get
            {
                if ((this._TileActiveBlock == null))
                {
                    this._TileActiveBlock = new TileActiveBlock();
                }
                return this._TileActiveBlock;
            }
            set
            {
                this._TileActiveBlock = value;
            }
        }
        
        /// <summary>
        /// Entered from TileShort and TileShortcircuit, with the same five exits as TileActiveBlock
        /// except that Short returns to TileShort.
        /// </summary>
        public virtual TileActiveShort TileActiveShort
        {
            get
            {
                if ((this._TileActiveShort == null))
                {
                    this._TileActiveShort = new TileActiveShort();
                }
                return this._TileActiveShort;
            }
            set
            {
                this._TileActiveShort = value;
            }
        }
        
        /// <summary>
        /// Entered by P1 from TileFree, TileActiveBlock or TileActiveShort, and the only state with
        /// a WinP1 transition.
        /// </summary>
        public virtual TileP1 TileP1
        {
            get
            {
                if ((this._TileP1 == null))
                {
                    this._TileP1 = new TileP1();
                }
                return this._TileP1;
            }
            set
            {
                this._TileP1 = value;
            }
        }
        
        /// <summary>
        /// Mirror of TileP1, with P2 in place of P1 and WinP2 in place of WinP1.
        /// </summary>
        public virtual TileP2 TileP2
        {
            get
            {
                if ((this._TileP2 == null))
                {
                    this._TileP2 = new TileP2();
                }
                return this._TileP2;
            }
            set
            {
                this._TileP2 = value;
            }
        }
        
        /// <summary>
        /// Entered from TileFree, TileP1 or TileP2. It has exits only through Free, Short and
        /// ActiveShort; Block has no mapping here.
        /// </summary>
        public virtual TileShortcircuit TileShortcircuit
        {
            get
            {
                if ((this._TileShortcircuit == null))
                {
                    this._TileShortcircuit = new TileShortcircuit();
                }
                return this._TileShortcircuit;
            }
            set
            {
                this._TileShortcircuit = value;
            }
        }
        
        /// <summary>
        /// Entered only from TileFree; leaves through Free, Block or Short.
        /// </summary>
        public virtual TileBlocked TileBlocked
        {
            get
            {
                if ((this._TileBlocked == null))
                {
                    this._TileBlocked = new TileBlocked();
                }
                return this._TileBlocked;
            }
            set
            {
                this._TileBlocked = value;
            }
        }
        
        /// <summary>
        /// Entered only from TileP1, with the same three exits as TileBlocked.
        /// </summary>
        public virtual TileWinP1 TileWinP1
        {
            get
            {
                if ((this._TileWinP1 == null))
                {
                    this._TileWinP1 = new TileWinP1();
                }
                return this._TileWinP1;
            }
            set
            {
                this._TileWinP1 = value;
            }
        }
        
        /// <summary>
        /// Entered only from TileP2, with the same three exits as TileBlocked.
        /// </summary>
        public virtual TileWinP2 TileWinP2
        {
            get
            {
                if ((this._TileWinP2 == null))
                {
                    this._TileWinP2 = new TileWinP2();
                }
                return this._TileWinP2;
            }
            set
            {
                this._TileWinP2 = value;
            }
        }
        
        /// <summary>
        /// Builds the whole transition graph and appends the eleven states to the supplied list, in
        /// a fixed order with TileFree first and TileWinP2 last. Each call appends them again, so
        /// call it once per list.
        /// </summary>
        public override void Compose(System.Collections.Generic.List<State> states)
        {
            // Base setup runs first, before any of this machine's transitions are added.
            base.Compose(states);
            // Each transition gets a name, its source and its target. It is stored on the source
            // state and also registered in the machine-wide Transitions collection.
            this.TileFree.P1 = new StateTransition("P1", this.TileFree, this.TileP1);
            this.Transitions.Add(this.TileFree.P1);
            this.TileFree.P2 = new StateTransition("P2", this.TileFree, this.TileP2);
            this.Transitions.Add(this.TileFree.P2);
            this.TileFree.Blocked = new StateTransition("Blocked", this.TileFree, this.TileBlocked);
            this.Transitions.Add(this.TileFree.Blocked);
            this.TileFree.Shortcircuit = new StateTransition("Shortcircuit", this.TileFree, this.TileShortcircuit);
            this.Transitions.Add(this.TileFree.Shortcircuit);
            this.TileFree.Block = new StateTransition("Block", this.TileFree, this.TileBlock);
            this.Transitions.Add(this.TileFree.Block);
            this.TileFree.Short = new StateTransition("Short", this.TileFree, this.TileShort);
            this.Transitions.Add(this.TileFree.Short);
            // AddTrigger links a shared trigger to this state's own transition, so firing P1 while
            // in TileFree follows TileFree.P1 to TileP1. TileFree has six mappings and none for
            // Free, ActiveBlock, ActiveShort, WinP1 or WinP2.
            this.TileFree.AddTrigger(this.P1, this.TileFree.P1);
            this.TileFree.AddTrigger(this.P2, this.TileFree.P2);
            this.TileFree.AddTrigger(this.Blocked, this.TileFree.Blocked);
            this.TileFree.AddTrigger(this.Shortcircuit, this.TileFree.Shortcircuit);
            this.TileFree.AddTrigger(this.Block, this.TileFree.Block);
            this.TileFree.AddTrigger(this.Short, this.TileFree.Short);
            // Back-reference to the owning machine, set on each state just before it is added to
            // the list.
            this.TileFree.StateMachine = this;
            states.Add(this.TileFree);
            // TileBlock has just two exits, and this is the only ActiveBlock transition in the
            // graph.
            this.TileBlock.ActiveBlock = new StateTransition("ActiveBlock", this.TileBlock, this.TileActiveBlock);
            this.Transitions.Add(this.TileBlock.ActiveBlock);
            this.TileBlock.Free = new StateTransition("Free", this.TileBlock, this.TileFree);
            this.Transitions.Add(this.TileBlock.Free);
            this.TileBlock.AddTrigger(this.ActiveBlock, this.TileBlock.ActiveBlock);
            this.TileBlock.AddTrigger(this.Free, this.TileBlock.Free);
            this.TileBlock.StateMachine = this;
            states.Add(this.TileBlock);
            // TileShort mirrors TileBlock: ActiveShort moves on, Free goes back to the start
            // state.
            this.TileShort.ActiveShort = new StateTransition("ActiveShort", this.TileShort, this.TileActiveShort);
            this.Transitions.Add(this.TileShort.ActiveShort);
            this.TileShort.Free = new StateTransition("Free", this.TileShort, this.TileFree);
            this.Transitions.Add(this.TileShort.Free);
            this.TileShort.AddTrigger(this.ActiveShort, this.TileShort.ActiveShort);
            this.TileShort.AddTrigger(this.Free, this.TileShort.Free);
            this.TileShort.StateMachine = this;
            states.Add(this.TileShort);
            // Block here returns to TileBlock, so the sequence Block, ActiveBlock, Block moves
            // TileFree to TileBlock, TileActiveBlock and back to TileBlock.
            this.TileActiveBlock.Block = new StateTransition("Block", this.TileActiveBlock, this.TileBlock);
            this.Transitions.Add(this.TileActiveBlock.Block);
            this.TileActiveBlock.P1 = new StateTransition("P1", this.TileActiveBlock, this.TileP1);
            this.Transitions.Add(this.TileActiveBlock.P1);
            this.TileActiveBlock.P2 = new StateTransition("P2", this.TileActiveBlock, this.TileP2);
            this.Transitions.Add(this.TileActiveBlock.P2);
            this.TileActiveBlock.Free = new StateTransition("Free", this.TileActiveBlock, this.TileFree);
            this.Transitions.Add(this.TileActiveBlock.Free);
            this.TileActiveBlock.Short = new StateTransition("Short", this.TileActiveBlock, this.TileShort);
            this.Transitions.Add(this.TileActiveBlock.Short);
            this.TileActiveBlock.AddTrigger(this.Block, this.TileActiveBlock.Block);
            this.TileActiveBlock.AddTrigger(this.P1, this.TileActiveBlock.P1);
            this.TileActiveBlock.AddTrigger(this.P2, this.TileActiveBlock.P2);
            this.TileActiveBlock.AddTrigger(this.Free, this.TileActiveBlock.Free);
            this.TileActiveBlock.AddTrigger(this.Short, this.TileActiveBlock.Short);
            this.TileActiveBlock.StateMachine = this;
            states.Add(this.TileActiveBlock);
            // Short returns to TileShort; the other four exits match TileActiveBlock's, with Block
            // leading to TileBlock instead of back.
            this.TileActiveShort.Short = new StateTransition("Short", this.TileActiveShort, this.TileShort);
            this.Transitions.Add(this.TileActiveShort.Short);
            this.TileActiveShort.P1 = new StateTransition("P1", this.TileActiveShort, this.TileP1);
            this.Transitions.Add(this.TileActiveShort.P1);
            this.TileActiveShort.P2 = new StateTransition("P2", this.TileActiveShort, this.TileP2);
            this.Transitions.Add(this.TileActiveShort.P2);
            this.TileActiveShort.Free = new StateTransition("Free", this.TileActiveShort, this.TileFree);
            this.Transitions.Add(this.TileActiveShort.Free);
            this.TileActiveShort.Block = new StateTransition("Block", this.TileActiveShort, this.TileBlock);
            this.Transitions.Add(this.TileActiveShort.Block);
            this.TileActiveShort.AddTrigger(this.Short, this.TileActiveShort.Short);
            this.TileActiveShort.AddTrigger(this.P1, this.TileActiveShort.P1);
            this.TileActiveShort.AddTrigger(this.P2, this.TileActiveShort.P2);
            this.TileActiveShort.AddTrigger(this.Free, this.TileActiveShort.Free);
            this.TileActiveShort.AddTrigger(this.Block, this.TileActiveShort.Block);
            this.TileActiveShort.StateMachine = this;
            states.Add(this.TileActiveShort);
            // A trace of Block, ActiveBlock, P1 and WinP1 moves TileFree through TileBlock,
            // TileActiveBlock and TileP1 to TileWinP1. Shortcircuit instead would move TileP1 to
            // TileShortcircuit.
            this.TileP1.Shortcircuit = new StateTransition("Shortcircuit", this.TileP1, this.TileShortcircuit);
            this.Transitions.Add(this.TileP1.Shortcircuit);
            this.TileP1.WinP1 = new StateTransition("WinP1", this.TileP1, this.TileWinP1);
            this.Transitions.Add(this.TileP1.WinP1);
            this.TileP1.Free = new StateTransition("Free", this.TileP1, this.TileFree);
            this.Transitions.Add(this.TileP1.Free);
            this.TileP1.Block = new StateTransition("Block", this.TileP1, this.TileBlock);
            this.Transitions.Add(this.TileP1.Block);
            this.TileP1.Short = new StateTransition("Short", this.TileP1, this.TileShort);
            this.Transitions.Add(this.TileP1.Short);
            this.TileP1.AddTrigger(this.Shortcircuit, this.TileP1.Shortcircuit);
            this.TileP1.AddTrigger(this.WinP1, this.TileP1.WinP1);
            this.TileP1.AddTrigger(this.Free, this.TileP1.Free);
            this.TileP1.AddTrigger(this.Block, this.TileP1.Block);
            this.TileP1.AddTrigger(this.Short, this.TileP1.Short);
            this.TileP1.StateMachine = this;
            states.Add(this.TileP1);
            // Same five exits as TileP1, except WinP2 leads to TileWinP2.
            this.TileP2.Shortcircuit = new StateTransition("Shortcircuit", this.TileP2, this.TileShortcircuit);
            this.Transitions.Add(this.TileP2.Shortcircuit);
            this.TileP2.WinP2 = new StateTransition("WinP2", this.TileP2, this.TileWinP2);
            this.Transitions.Add(this.TileP2.WinP2);
            this.TileP2.Free = new StateTransition("Free", this.TileP2, this.TileFree);
            this.Transitions.Add(this.TileP2.Free);
            this.TileP2.Block = new StateTransition("Block", this.TileP2, this.TileBlock);
            this.Transitions.Add(this.TileP2.Block);
            this.TileP2.Short = new StateTransition("Short", this.TileP2, this.TileShort);
            this.Transitions.Add(this.TileP2.Short);
            this.TileP2.AddTrigger(this.Shortcircuit, this.TileP2.Shortcircuit);
            this.TileP2.AddTrigger(this.WinP2, this.TileP2.WinP2);
            this.TileP2.AddTrigger(this.Free, this.TileP2.Free);
            this.TileP2.AddTrigger(this.Block, this.TileP2.Block);
            this.TileP2.AddTrigger(this.Short, this.TileP2.Short);
            this.TileP2.StateMachine = this;
            states.Add(this.TileP2);
            // From TileShortcircuit, Short and ActiveShort lead into the short branch and Free
            // returns to the start state.
            this.TileShortcircuit.Free = new StateTransition("Free", this.TileShortcircuit, this.TileFree);
            this.Transitions.Add(this.TileShortcircuit.Free);
            this.TileShortcircuit.Short = new StateTransition("Short", this.TileShortcircuit, this.TileShort);
            this.Transitions.Add(this.TileShortcircuit.Short);
            this.TileShortcircuit.ActiveShort = new StateTransition("ActiveShort", this.TileShortcircuit, this.TileActiveShort);
            this.Transitions.Add(this.TileShortcircuit.ActiveShort);
            this.TileShortcircuit.AddTrigger(this.Free, this.TileShortcircuit.Free);
            this.TileShortcircuit.AddTrigger(this.Short, this.TileShortcircuit.Short);
            this.TileShortcircuit.AddTrigger(this.ActiveShort, this.TileShortcircuit.ActiveShort);
            this.TileShortcircuit.StateMachine = this;
            states.Add(this.TileShortcircuit);
            // TileBlocked and the two win states below all share these three exits: Free, Block
            // and Short.
            this.TileBlocked.Free = new StateTransition("Free", this.TileBlocked, this.TileFree);
            this.Transitions.Add(this.TileBlocked.Free);
            this.TileBlocked.Block = new StateTransition("Block", this.TileBlocked, this.TileBlock);
            this.Transitions.Add(this.TileBlocked.Block);
            this.TileBlocked.Short = new StateTransition("Short", this.TileBlocked, this.TileShort);
            this.Transitions.Add(this.TileBlocked.Short);
            this.TileBlocked.AddTrigger(this.Free, this.TileBlocked.Free);
            this.TileBlocked.AddTrigger(this.Block, this.TileBlocked.Block);
            this.TileBlocked.AddTrigger(this.Short, this.TileBlocked.Short);
            this.TileBlocked.StateMachine = this;
            states.Add(this.TileBlocked);
            // After TileWinP1 is entered, play goes on only through Free, Block or Short.
            this.TileWinP1.Free = new StateTransition("Free", this.TileWinP1, this.TileFree);
            this.Transitions.Add(this.TileWinP1.Free);
            this.TileWinP1.Block = new StateTransition("Block", this.TileWinP1, this.TileBlock);
            this.Transitions.Add(this.TileWinP1.Block);
            this.TileWinP1.Short = new StateTransition("Short", this.TileWinP1, this.TileShort);
            this.Transitions.Add(this.TileWinP1.Short);
            this.TileWinP1.AddTrigger(this.Free, this.TileWinP1.Free);
            this.TileWinP1.AddTrigger(this.Block, this.TileWinP1.Block);
            this.TileWinP1.AddTrigger(this.Short, this.TileWinP1.Short);
            this.TileWinP1.StateMachine = this;
            states.Add(this.TileWinP1);
            // The last state wired. Once it is added, the list holds all eleven states.
            // Transitions.Add has been called 42 times: six from TileFree, two each from TileBlock
            // and TileShort, five each from TileActiveBlock, TileActiveShort, TileP1 and TileP2,
            // and three each from the other four.
            this.TileWinP2.Free = new StateTransition("Free", this.TileWinP2, this.TileFree);
            this.Transitions.Add(this.TileWinP2.Free);
            this.TileWinP2.Block = new StateTransition("Block", this.TileWinP2, this.TileBlock);
            this.Transitions.Add(this.TileWinP2.Block);
            this.TileWinP2.Short = new StateTransition("Short", this.TileWinP2, this.TileShort);
            this.Transitions.Add(this.TileWinP2.Short);
            this.TileWinP2.AddTrigger(this.Free, this.TileWinP2.Free);
            this.TileWinP2.AddTrigger(this.Block, this.TileWinP2.Block);
            this.TileWinP2.AddTrigger(this.Short, this.TileWinP2.Short);
            this.TileWinP2.StateMachine = this;
            states.Add(this.TileWinP2);
        }
    }
}
