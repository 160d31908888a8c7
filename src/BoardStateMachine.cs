/*
 * Defines the board's display mode as a six-state machine built on the Invert.StateMachine base,
 * starting in BoardTransparent. Six triggers and six state objects are each created lazily by
 * their properties, so every read returns one stable instance until a setter replaces it. Compose
 * wires them together: for each state it builds one StateTransition per exit, records it in
 * Transitions, pairs it with the shared trigger of the same name through AddTrigger, points the
 * state back at this machine and appends it to the supplied list. The same trigger therefore leads
 * to a different target depending on the state it is fired from.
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
    /// Thirteen transitions in all: BoardTransparent has three, BoardNormal five, BoardDark two,
    /// and BoardShortcircuit, BoardReview and BoardOptionsTransp one each.
    /// </summary>
    public class BoardStateMachine : StateMachine {
        
        /// <summary>
        /// Backing fields for the triggers stay null until the matching property is first read, or
        /// until a replacement is assigned through that property.
        /// </summary>
        private StateMachineTrigger _NormalBoard;
        
        private StateMachineTrigger _DarkBoard;
        
        private StateMachineTrigger _ShortcircuitBoard;
        
        private StateMachineTrigger _TransparentBoard;
        
        private StateMachineTrigger _ReviewBoard;
        
        private StateMachineTrigger _OptionsTranspBoard;
        
        /// <summary>
        /// Backing fields for the state objects are filled lazily by the properties below, in the
        /// same way as the trigger fields.
        /// </summary>
        private BoardTransparent _BoardTransparent;
        
        private BoardNormal _BoardNormal;
        
        private BoardDark _BoardDark;
        
        private BoardShortcircuit _BoardShortcircuit;
        
        private BoardReview _BoardReview;
        
        private BoardOptionsTransp _BoardOptionsTransp;
        
        /// <summary>
        /// Binds the machine to a view model property, handing both arguments straight to the base
        /// constructor.
        /// </summary>
        public BoardStateMachine(uFrame.MVVM.ViewModel vm, string propertyName) : 
                base(vm, propertyName) {
        }
        
        /// <summary>
        /// This parameterless form gives the base no view model and an empty property name.
        /// </summary>
        public BoardStateMachine() : 
                base(null, string.Empty) {
        }
        
        public override State StartState {
            get {
                // Reading through the lazy property makes the start state the same
                // BoardTransparent object that Compose wires, as long as the setter is not used in
                // between.
                return BoardTransparent;
            }
        }
        
        /// <summary>
        /// Each trigger is created on first read with this machine as owner and a name equal to its
        /// property name, which is also the name given to the matching StateTransition objects in
        /// Compose.
        /// </summary>
        public virtual StateMachineTrigger NormalBoard {
            get {
                if ((_NormalBoard == null)) {
                    _NormalBoard = new StateMachineTrigger(this, "NormalBoard");
                }
                return _NormalBoard;
            }
            // Compose passes whatever the getter returns at that moment to AddTrigger, so a
            // trigger assigned here after Compose has run is not the one the states were given.
            set {
                _NormalBoard = value;
            }
        }
        
        public virtual StateMachineTrigger DarkBoard {
            get {
                if ((_DarkBoard == null)) {
                    _DarkBoard = new StateMachineTrigger(this, "DarkBoard");
                }
                return _DarkBoard;
            }
            set {
                _DarkBoard = value;
            }
        }
        
        public virtual StateMachineTrigger ShortcircuitBoard {
            get {
                if ((_ShortcircuitBoard == null)) {
                    _ShortcircuitBoard = new StateMachineTrigger(this, "ShortcircuitBoard");
                }
                return _ShortcircuitBoard;
            }
            set {
                _ShortcircuitBoard = value;
            }
        }
        
        public virtual StateMachineTrigger TransparentBoard {
            get {
                if ((_TransparentBoard == null)) {
                    _TransparentBoard = new StateMachineTrigger(this, "TransparentBoard");
                }
                return _TransparentBoard;
            }
            set {
                _TransparentBoard = value;
            }
        }
        
        public virtual StateMachineTrigger ReviewBoard {
            get {
                if ((_ReviewBoard == null)) {
                    _ReviewBoard = new StateMachineTrigger(this, "ReviewBoard");
                }
                return _ReviewBoard;
            }
            set {
                _ReviewBoard = value;
            }
        }
        
        public virtual StateMachineTrigger OptionsTranspBoard {
            get {
                if ((_OptionsTranspBoard == null)) {
                    _OptionsTranspBoard = new StateMachineTrigger(this, "OptionsTranspBoard");
                }
                return _OptionsTranspBoard;
            }
            set {
                _OptionsTranspBoard = value;
            }
        }
        
        /// <summary>
        /// State getters follow the same create-on-first-read pattern; Compose depends on each
        /// getter returning one stable instance, so a transition's target is the very object later
        /// added to the list.
        /// </summary>
        public virtual BoardTransparent BoardTransparent {
            get {
                if ((_BoardTransparent == null)) {
                    _BoardTransparent = new BoardTransparent();
                }
                return _BoardTransparent;
            }
            set {
                _BoardTransparent = value;
            }
        }
        
        public virtual BoardNormal BoardNormal {
            get {
                if ((_BoardNormal == null)) {
                    _BoardNormal = new BoardNormal();
                }
                return _BoardNormal;
            }
            set {
                _BoardNormal = value;
            }
        }
        
        public virtual BoardDark BoardDark {
            get {
                if ((_BoardDark == null)) {
                    _BoardDark = new BoardDark();
                }
                return _BoardDark;
            }
            set {
                _BoardDark = value;
            }
        }
        
        public virtual BoardShortcircuit BoardShortcircuit {
            get {
                if ((_BoardShortcircuit == null)) {
                    _BoardShortcircuit = new BoardShortcircuit();
                }
                return _BoardShortcircuit;
            }
            set {
                _BoardShortcircuit = value;
            }
        }
        
        public virtual BoardReview BoardReview {
            get {
                if ((_BoardReview == null)) {
                    _BoardReview = new BoardReview();
                }
                return _BoardReview;
            }
            set {
                _BoardReview = value;
            }
        }
        
        public virtual BoardOptionsTransp BoardOptionsTransp {
            get {
                if ((_BoardOptionsTransp == null)) {
                    _BoardOptionsTransp = new BoardOptionsTransp();
                }
                return _BoardOptionsTransp;
            }
            set {
                _BoardOptionsTransp = value;
            }
        }
        
        /// <summary>
        /// Every state's block keeps the same order: create its transitions, add each to
        /// Transitions, register them against the shared triggers, set StateMachine, then add the
        /// state to the list. base.Compose runs before any of this.
        /// </summary>
        public override void Compose(System.Collections.Generic.List<State> states) {
            base.Compose(states);
            // BoardTransparent, the start state, can leave for BoardNormal, BoardDark or
            // BoardReview; it has no edge to BoardShortcircuit or BoardOptionsTransp.
            BoardTransparent.NormalBoard = new StateTransition("NormalBoard", BoardTransparent, BoardNormal);
            this.Transitions.Add(BoardTransparent.NormalBoard);
            BoardTransparent.DarkBoard = new StateTransition("DarkBoard", BoardTransparent, BoardDark);
            this.Transitions.Add(BoardTransparent.DarkBoard);
            BoardTransparent.ReviewBoard = new StateTransition("ReviewBoard", BoardTransparent, BoardReview);
            this.Transitions.Add(BoardTransparent.ReviewBoard);
            // Pairing is by trigger object: firing NormalBoard while in BoardTransparent selects
            // BoardTransparent.NormalBoard, whose target is BoardNormal.
            BoardTransparent.AddTrigger(NormalBoard, BoardTransparent.NormalBoard);
            BoardTransparent.AddTrigger(DarkBoard, BoardTransparent.DarkBoard);
            BoardTransparent.AddTrigger(ReviewBoard, BoardTransparent.ReviewBoard);
            BoardTransparent.StateMachine = this;
            states.Add(BoardTransparent);
            // BoardNormal has five exits and is the only state from which BoardShortcircuit and
            // BoardOptionsTransp can be reached.
            BoardNormal.DarkBoard = new StateTransition("DarkBoard", BoardNormal, BoardDark);
            this.Transitions.Add(BoardNormal.DarkBoard);
            BoardNormal.ShortcircuitBoard = new StateTransition("ShortcircuitBoard", BoardNormal, BoardShortcircuit);
            this.Transitions.Add(BoardNormal.ShortcircuitBoard);
            BoardNormal.TransparentBoard = new StateTransition("TransparentBoard", BoardNormal, BoardTransparent);
            this.Transitions.Add(BoardNormal.TransparentBoard);
            BoardNormal.ReviewBoard = new StateTransition("ReviewBoard", BoardNormal, BoardReview);
            this.Transitions.Add(BoardNormal.ReviewBoard);
            BoardNormal.OptionsTranspBoard = new StateTransition("OptionsTranspBoard", BoardNormal, BoardOptionsTransp);
            this.Transitions.Add(BoardNormal.OptionsTranspBoard);
            // The DarkBoard trigger was already registered on BoardTransparent; here it is paired
            // with BoardNormal's own transition, which leads to the same BoardDark.
            BoardNormal.AddTrigger(DarkBoard, BoardNormal.DarkBoard);
            BoardNormal.AddTrigger(ShortcircuitBoard, BoardNormal.ShortcircuitBoard);
            BoardNormal.AddTrigger(TransparentBoard, BoardNormal.TransparentBoard);
            BoardNormal.AddTrigger(ReviewBoard, BoardNormal.ReviewBoard);
            BoardNormal.AddTrigger(OptionsTranspBoard, BoardNormal.OptionsTranspBoard);
            BoardNormal.StateMachine = this;
            states.Add(BoardNormal);
            // BoardDark goes back either to BoardNormal or to BoardTransparent.
            BoardDark.NormalBoard = new StateTransition("NormalBoard", BoardDark, BoardNormal);
            this.Transitions.Add(BoardDark.NormalBoard);
            BoardDark.TransparentBoard = new StateTransition("TransparentBoard", BoardDark, BoardTransparent);
            this.Transitions.Add(BoardDark.TransparentBoard);
            BoardDark.AddTrigger(NormalBoard, BoardDark.NormalBoard);
            BoardDark.AddTrigger(TransparentBoard, BoardDark.TransparentBoard);
            BoardDark.StateMachine = this;
            states.Add(BoardDark);
            // BoardShortcircuit registers only NormalBoard, so none of the other five triggers has
            // a transition paired with it in this state.
            BoardShortcircuit.NormalBoard = new StateTransition("NormalBoard", BoardShortcircuit, BoardNormal);
            this.Transitions.Add(BoardShortcircuit.NormalBoard);
            BoardShortcircuit.AddTrigger(NormalBoard, BoardShortcircuit.NormalBoard);
            BoardShortcircuit.StateMachine = this;
            states.Add(BoardShortcircuit);
            // BoardReview is entered from BoardTransparent or BoardNormal and leads only to
            // BoardTransparent.
            BoardReview.TransparentBoard = new StateTransition("TransparentBoard", BoardReview, BoardTransparent);
            this.Transitions.Add(BoardReview.TransparentBoard);
            BoardReview.AddTrigger(TransparentBoard, BoardReview.TransparentBoard);
            BoardReview.StateMachine = this;
            states.Add(BoardReview);
            // BoardOptionsTransp leads only back to BoardNormal, its single source.
            BoardOptionsTransp.NormalBoard = new StateTransition("NormalBoard", BoardOptionsTransp, BoardNormal);
            this.Transitions.Add(BoardOptionsTransp.NormalBoard);
            BoardOptionsTransp.AddTrigger(NormalBoard, BoardOptionsTransp.NormalBoard);
            BoardOptionsTransp.StateMachine = this;
            // The list ends up in the order Transparent, Normal, Dark, Shortcircuit, Review,
            // OptionsTransp, following the order of these blocks.
            states.Add(BoardOptionsTransp);
        }
    }
}
