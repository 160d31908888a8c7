/*
 * Holds eleven states and eleven triggers on the Invert.StateMachine base, all created lazily by
 * their properties, and starts in MacIdle. Compose wires twenty-four transitions: for each state
 * it builds one StateTransition per exit, records it in Transitions, pairs it with the shared
 * trigger of the same name through AddTrigger, sets the state's StateMachine to this machine and
 * appends it to the list. The graph runs from MacIdle, directly or through MacSetup, into
 * MacThink, then MacSeek, then MacMove or MacBlock, and on to MacWait. MacWait fans out to
 * MacThink, MacPanic, MacReview or MacWinline, and only MacReview and MacHide lead back to
 * MacIdle.
 */
using System.Collections.Generic;
using UnityEngine;

using Invert.Data;
using Invert.Core;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Commands;
using uFrame.IOC;
using Invert.Common;
using uFrame.ECS;
using uFrame.Serialization;
using Invert.StateMachine;
namespace BlockingFiveNamespace {
    /// <summary>
    /// Transition counts per state: MacIdle 4, MacSeek 3, MacMove 1, MacWait 4, MacBlock 1,
    /// MacThink 2, MacPanic 3, MacHide 1, MacReview 1, MacWinline 3, MacSetup 1.
    /// </summary>
    public class MachineStateMachine : StateMachine {
        
        /// <summary>
        /// Trigger backing fields stay null until the matching property is first read or a
        /// replacement is assigned through it.
        /// </summary>
        private StateMachineTrigger _Thinking;
        
        private StateMachineTrigger _Seeking;
        
        private StateMachineTrigger _Moving;
        
        private StateMachineTrigger _Blocking;
        
        private StateMachineTrigger _Waiting;
        
        private StateMachineTrigger _Panicing;
        
        private StateMachineTrigger _Reviewing;
        
        private StateMachineTrigger _Hiding;
        
        private StateMachineTrigger _Winline;
        
        private StateMachineTrigger _Idle;
        
        private StateMachineTrigger _Setup;
        
        /// <summary>
        /// State backing fields are filled on first read by the properties below; Compose and
        /// StartState both go through those properties.
        /// </summary>
        private MacIdle _MacIdle;
        
        private MacSeek _MacSeek;
        
        private MacMove _MacMove;
        
        private MacWait _MacWait;
        
        private MacBlock _MacBlock;
        
        private MacThink _MacThink;
        
        private MacPanic _MacPanic;
        
        private MacHide _MacHide;
        
        private MacReview _MacReview;
        
        private MacWinline _MacWinline;
        
        private MacSetup _MacSetup;
        
        /// <summary>
        /// Binds the machine to a view model property, passing both arguments straight to the base.
        /// </summary>
        public MachineStateMachine(uFrame.MVVM.ViewModel vm, string propertyName) : 
                base(vm, propertyName) {
        }
        
        /// <summary>
        /// This parameterless form gives the base no view model and an empty property name.
        /// </summary>
        public MachineStateMachine() : 
                base(null, string.Empty) {
        }
        
        public override State StartState {
            get {
                // Going through the lazy property makes the start state the same MacIdle object
                // that Compose wires, unless the setter replaces it in between.
                return MacIdle;
            }
        }
        
        /// <summary>
        /// Each trigger is created on first read with this machine as owner and a name equal to its
        /// property name, which matches the StateTransition names used in Compose.
        /// </summary>
        public virtual StateMachineTrigger Thinking {
            get {
                if ((_Thinking == null)) {
                    _Thinking = new StateMachineTrigger(this, "Thinking");
                }
                return _Thinking;
            }
            // Compose hands AddTrigger whatever the getter returns at that moment, so a trigger
            // assigned after Compose is not the one the states were given.
            set {
                _Thinking = value;
            }
        }
        
        public virtual StateMachineTrigger Seeking {
            get {
                if ((_Seeking == null)) {
                    _Seeking = new StateMachineTrigger(this, "Seeking");
                }
                return _Seeking;
            }
            set {
                _Seeking = value;
            }
        }
        
        public virtual StateMachineTrigger Moving {
            get {
                if ((_Moving == null)) {
                    _Moving = new StateMachineTrigger(this, "Moving");
                }
                return _Moving;
            }
            set {
                _Moving = value;
            }
        }
        
        public virtual StateMachineTrigger Blocking {
            get {
                if ((_Blocking == null)) {
                    _Blocking = new StateMachineTrigger(this, "Blocking");
                }
                return _Blocking;
            }
            set {
                _Blocking = value;
            }
        }
        
        public virtual StateMachineTrigger Waiting {
            get {
                if ((_Waiting == null)) {
                    _Waiting = new StateMachineTrigger(this, "Waiting");
                }
                return _Waiting;
            }
            set {
                _Waiting = value;
            }
        }
        
        public virtual StateMachineTrigger Panicing {
            get {
                if ((_Panicing == null)) {
                    _Panicing = new StateMachineTrigger(this, "Panicing");
                }
                return _Panicing;
            }
            set {
                _Panicing = value;
            }
        }
        
        public virtual StateMachineTrigger Reviewing {
            get {
                if ((_Reviewing == null)) {
                    _Reviewing = new StateMachineTrigger(this, "Reviewing");
                }
                return _Reviewing;
            }
            set {
                _Reviewing = value;
            }
        }
        
        public virtual StateMachineTrigger Hiding {
            get {
                if ((_Hiding == null)) {
                    _Hiding = new StateMachineTrigger(this, "Hiding");
                }
                return _Hiding;
            }
            set {
                _Hiding = value;
            }
        }
        
        public virtual StateMachineTrigger Winline {
            get {
                if ((_Winline == null)) {
                    _Winline = new StateMachineTrigger(this, "Winline");
                }
                return _Winline;
            }
            set {
                _Winline = value;
            }
        }
        
        /// <summary>
        /// Idle is registered only on MacHide and MacReview, the two states with a way back to
        /// MacIdle.
        /// </summary>
        public virtual StateMachineTrigger Idle {
            get {
                if ((_Idle == null)) {
                    _Idle = new StateMachineTrigger(this, "Idle");
                }
                return _Idle;
            }
            set {
                _Idle = value;
            }
        }
        
        /// <summary>
        /// Setup is registered only on MacIdle, so MacSetup cannot be entered from any other state.
        /// </summary>
        public virtual StateMachineTrigger Setup {
            get {
                if ((_Setup == null)) {
                    _Setup = new StateMachineTrigger(this, "Setup");
                }
                return _Setup;
            }
            set {
                _Setup = value;
            }
        }
        
        /// <summary>
        /// State getters use the same create-on-first-read pattern; a transition built in Compose
        /// targets the instance the getter returned then, which is also the one added to the list.
        /// </summary>
        public virtual MacIdle MacIdle {
            get {
                if ((_MacIdle == null)) {
                    _MacIdle = new MacIdle();
                }
                return _MacIdle;
            }
            set {
                _MacIdle = value;
            }
        }
        
        public virtual MacSeek MacSeek {
            get {
                if ((_MacSeek == null)) {
                    _MacSeek = new MacSeek();
                }
                return _MacSeek;
            }
            set {
                _MacSeek = value;
            }
        }
        
        public virtual MacMove MacMove {
            get {
                if ((_MacMove == null)) {
                    _MacMove = new MacMove();
                }
                return _MacMove;
            }
            set {
                _MacMove = value;
            }
        }
        
        public virtual MacWait MacWait {
            get {
                if ((_MacWait == null)) {
                    _MacWait = new MacWait();
                }
                return _MacWait;
            }
            set {
                _MacWait = value;
            }
        }
        
        public virtual MacBlock MacBlock {
            get {
                if ((_MacBlock == null)) {
                    _MacBlock = new MacBlock();
                }
                return _MacBlock;
            }
            set {
                _MacBlock = value;
            }
        }
        
        public virtual MacThink MacThink {
            get {
                if ((_MacThink == null)) {
                    _MacThink = new MacThink();
                }
                return _MacThink;
            }
            set {
                _MacThink = value;
            }
        }
        
        public virtual MacPanic MacPanic {
            get {
                if ((_MacPanic == null)) {
                    _MacPanic = new MacPanic();
                }
                return _MacPanic;
            }
            set {
                _MacPanic = value;
            }
        }
        
        public virtual MacHide MacHide {
            get {
                if ((_MacHide == null)) {
                    _MacHide = new MacHide();
                }
                return _MacHide;
            }
            set {
                _MacHide = value;
            }
        }
        
        public virtual MacReview MacReview {
            get {
                if ((_MacReview == null)) {
                    _MacReview = new MacReview();
                }
                return _MacReview;
            }
            set {
                _MacReview = value;
            }
        }
        
        public virtual MacWinline MacWinline {
            get {
                if ((_MacWinline == null)) {
                    _MacWinline = new MacWinline();
                }
                return _MacWinline;
            }
            set {
                _MacWinline = value;
            }
        }
        
        public virtual MacSetup MacSetup {
            get {
                if ((_MacSetup == null)) {
                    _MacSetup = new MacSetup();
                }
                return _MacSetup;
            }
            set {
                _MacSetup = value;
            }
        }
        
        /// <summary>
        /// Every state's block keeps the same order: build its transitions, add each to
        /// Transitions, register them against shared triggers, set StateMachine, then add the state
        /// to the list. base.Compose runs first.
        /// </summary>
        public override void Compose(System.Collections.Generic.List<State> states) {
            base.Compose(states);
            // MacIdle can move to MacHide, MacReview, MacThink or MacSetup.
            MacIdle.Hiding = new StateTransition("Hiding", MacIdle, MacHide);
            this.Transitions.Add(MacIdle.Hiding);
            MacIdle.Reviewing = new StateTransition("Reviewing", MacIdle, MacReview);
            this.Transitions.Add(MacIdle.Reviewing);
            MacIdle.Thinking = new StateTransition("Thinking", MacIdle, MacThink);
            this.Transitions.Add(MacIdle.Thinking);
            MacIdle.Setup = new StateTransition("Setup", MacIdle, MacSetup);
            this.Transitions.Add(MacIdle.Setup);
            // Firing Hiding while in MacIdle selects MacIdle.Hiding and leads to MacHide; no other
            // state registers Hiding.
            MacIdle.AddTrigger(Hiding, MacIdle.Hiding);
            MacIdle.AddTrigger(Reviewing, MacIdle.Reviewing);
            MacIdle.AddTrigger(Thinking, MacIdle.Thinking);
            MacIdle.AddTrigger(Setup, MacIdle.Setup);
            MacIdle.StateMachine = this;
            states.Add(MacIdle);
            // MacSeek is entered only from MacThink and chooses between MacMove, MacBlock and
            // MacWait.
            MacSeek.Moving = new StateTransition("Moving", MacSeek, MacMove);
            this.Transitions.Add(MacSeek.Moving);
            MacSeek.Blocking = new StateTransition("Blocking", MacSeek, MacBlock);
            this.Transitions.Add(MacSeek.Blocking);
            MacSeek.Waiting = new StateTransition("Waiting", MacSeek, MacWait);
            this.Transitions.Add(MacSeek.Waiting);
            MacSeek.AddTrigger(Moving, MacSeek.Moving);
            MacSeek.AddTrigger(Blocking, MacSeek.Blocking);
            MacSeek.AddTrigger(Waiting, MacSeek.Waiting);
            MacSeek.StateMachine = this;
            states.Add(MacSeek);
            // MacMove and MacBlock each have a single exit, both leading into MacWait.
            MacMove.Waiting = new StateTransition("Waiting", MacMove, MacWait);
            this.Transitions.Add(MacMove.Waiting);
            MacMove.AddTrigger(Waiting, MacMove.Waiting);
            MacMove.StateMachine = this;
            states.Add(MacMove);
            // MacWait is the central state: the Waiting trigger is registered on six states
            // (MacSeek, MacMove, MacBlock, MacThink, MacPanic, MacWinline), and every one of those
            // pairings leads here.
            MacWait.Thinking = new StateTransition("Thinking", MacWait, MacThink);
            this.Transitions.Add(MacWait.Thinking);
            MacWait.Panicing = new StateTransition("Panicing", MacWait, MacPanic);
            this.Transitions.Add(MacWait.Panicing);
            MacWait.Reviewing = new StateTransition("Reviewing", MacWait, MacReview);
            this.Transitions.Add(MacWait.Reviewing);
            MacWait.Winline = new StateTransition("Winline", MacWait, MacWinline);
            this.Transitions.Add(MacWait.Winline);
            // Thinking is shared across states: fired in MacWait it selects MacWait.Thinking,
            // while MacSeek has no Thinking transition registered at all.
            MacWait.AddTrigger(Thinking, MacWait.Thinking);
            MacWait.AddTrigger(Panicing, MacWait.Panicing);
            MacWait.AddTrigger(Reviewing, MacWait.Reviewing);
            MacWait.AddTrigger(Winline, MacWait.Winline);
            MacWait.StateMachine = this;
            states.Add(MacWait);
            MacBlock.Waiting = new StateTransition("Waiting", MacBlock, MacWait);
            this.Transitions.Add(MacBlock.Waiting);
            MacBlock.AddTrigger(Waiting, MacBlock.Waiting);
            MacBlock.StateMachine = this;
            states.Add(MacBlock);
            // MacThink can be entered from MacIdle, MacWait, MacPanic, MacWinline and MacSetup,
            // and leaves only for MacSeek or MacWait.
            MacThink.Seeking = new StateTransition("Seeking", MacThink, MacSeek);
            this.Transitions.Add(MacThink.Seeking);
            MacThink.Waiting = new StateTransition("Waiting", MacThink, MacWait);
            this.Transitions.Add(MacThink.Waiting);
            MacThink.AddTrigger(Seeking, MacThink.Seeking);
            MacThink.AddTrigger(Waiting, MacThink.Waiting);
            MacThink.StateMachine = this;
            states.Add(MacThink);
            // MacPanic is entered only from MacWait and can go to MacThink, MacWait or MacWinline.
            MacPanic.Thinking = new StateTransition("Thinking", MacPanic, MacThink);
            this.Transitions.Add(MacPanic.Thinking);
            MacPanic.Waiting = new StateTransition("Waiting", MacPanic, MacWait);
            this.Transitions.Add(MacPanic.Waiting);
            MacPanic.Winline = new StateTransition("Winline", MacPanic, MacWinline);
            this.Transitions.Add(MacPanic.Winline);
            MacPanic.AddTrigger(Thinking, MacPanic.Thinking);
            MacPanic.AddTrigger(Waiting, MacPanic.Waiting);
            MacPanic.AddTrigger(Winline, MacPanic.Winline);
            MacPanic.StateMachine = this;
            states.Add(MacPanic);
            // MacHide is entered only from MacIdle and leads only back to it.
            MacHide.Idle = new StateTransition("Idle", MacHide, MacIdle);
            this.Transitions.Add(MacHide.Idle);
            MacHide.AddTrigger(Idle, MacHide.Idle);
            MacHide.StateMachine = this;
            states.Add(MacHide);
            // MacReview is entered from MacIdle, MacWait or MacWinline and leads only to MacIdle.
            MacReview.Idle = new StateTransition("Idle", MacReview, MacIdle);
            this.Transitions.Add(MacReview.Idle);
            MacReview.AddTrigger(Idle, MacReview.Idle);
            MacReview.StateMachine = this;
            states.Add(MacReview);
            // MacWinline is entered from MacWait or MacPanic and can go to MacThink, MacReview or
            // MacWait.
            MacWinline.Thinking = new StateTransition("Thinking", MacWinline, MacThink);
            this.Transitions.Add(MacWinline.Thinking);
            MacWinline.Reviewing = new StateTransition("Reviewing", MacWinline, MacReview);
            this.Transitions.Add(MacWinline.Reviewing);
            MacWinline.Waiting = new StateTransition("Waiting", MacWinline, MacWait);
            this.Transitions.Add(MacWinline.Waiting);
            MacWinline.AddTrigger(Thinking, MacWinline.Thinking);
            MacWinline.AddTrigger(Reviewing, MacWinline.Reviewing);
            MacWinline.AddTrigger(Waiting, MacWinline.Waiting);
            MacWinline.StateMachine = this;
            states.Add(MacWinline);
            // MacSetup has one exit, into MacThink.
            MacSetup.Thinking = new StateTransition("Thinking", MacSetup, MacThink);
            this.Transitions.Add(MacSetup.Thinking);
            MacSetup.AddTrigger(Thinking, MacSetup.Thinking);
            MacSetup.StateMachine = this;
            // The list ends in block order: Idle, Seek, Move, Wait, Block, Think, Panic, Hide,
            // Review, Winline, Setup.
            states.Add(MacSetup);
        }
    }
}
