/*
 * Defines the states of a state machine built on the Invert.StateMachine library: one board-level
 * state plus a set of tile states, each a subclass of State. Each class stores named
 * StateTransition objects in private fields and exposes them through public get/set properties.
 * Outside code must assign those properties before use, because every constructor here is empty.
 * Each class also has one virtual method per transition that passes that property's current value
 * to the inherited Transition method. Name is overridden in every class to return a fixed string.
 */
namespace BlockingFiveNamespace {
    using Invert.StateMachine;

    /// <summary>
    /// Board-level state with a single outgoing edge, TurnShift. It is not tied to the tile classes
    /// below, so any link between them comes from whatever object is assigned to TurnShift.
    /// </summary>
    public class MatchRefreshBoard : State
    {
        /// <summary>
        /// Backing store for TurnShift; it stays null until the setter runs, since the constructor
        /// assigns nothing.
        /// </summary>
        private StateTransition _TurnShift;

    /// <summary>
    /// The constructor does no setup, so this state starts with no transitions assigned, and the
    /// same holds for every class in this namespace.
    /// </summary>
    public MatchRefreshBoard()
        {
        }

    public StateTransition TurnShift
        {
            get
            {
                return _TurnShift;
            }
            set
            {
                _TurnShift = value;
            }
        }

    /// <summary>
    /// Returns a string literal that matches the class name. Renaming the class does not change it,
    /// so anything that compares against this name depends on the literal, not on the type.
    /// </summary>
    public override string Name
        {
            get
            {
                return "MatchRefreshBoard";
            }
        }

    /// <summary>
    /// Reads the TurnShift property when called, not when the state is built. If TurnShift is set
    /// to transition A and later reassigned to B, this call passes B. What happens while it is
    /// still null is decided by the inherited Transition method.
    /// </summary>
    public virtual void TurnShiftTransition()
        {
            Transition(TurnShift);
        }
    }

    /// <summary>
    /// Tile state with the most exits: six transitions named P1, P2, Blocked, Shortcircuit, Block
    /// and Short. Each property is typed only as StateTransition, so the state each one leads to is
    /// set by whoever assigns it, not by the property name.
    /// </summary>
    public class TileFree : State
    {
        /// <summary>
        /// Each private field pairs with the public property of the same name, which is its only
        /// reader and writer apart from the forwarding methods through those properties.
        /// </summary>
        private StateTransition _P1;

        private StateTransition _P2;

        private StateTransition _Blocked;

        private StateTransition _Shortcircuit;

        private StateTransition _Block;

        private StateTransition _Short;

    public TileFree()
        {
        }

    /// <summary>
    /// This getter and setter add no checks, so any StateTransition, including null, can be stored
    /// and later passed on unchanged by P1Transition.
    /// </summary>
    public StateTransition P1
        {
            get
            {
                return _P1;
            }
            set
            {
                _P1 = value;
            }
        }

    public StateTransition P2
        {
            get
            {
                return _P2;
            }
            set
            {
                _P2 = value;
            }
        }

    public StateTransition Blocked
        {
            get
            {
                return _Blocked;
            }
            set
            {
                _Blocked = value;
            }
        }

    /// <summary>
    /// Shortcircuit and Short are separate slots holding independent references. Filling one leaves
    /// the other unassigned, and ShortcircuitTransition and ShortTransition forward different
    /// values.
    /// </summary>
    public StateTransition Shortcircuit
        {
            get
            {
                return _Shortcircuit;
            }
            set
            {
                _Shortcircuit = value;
            }
        }

    public StateTransition Block
        {
            get
            {
                return _Block;
            }
            set
            {
                _Block = value;
            }
        }

    public StateTransition Short
        {
            get
            {
                return _Short;
            }
            set
            {
                _Short = value;
            }
        }

    /// <summary>
    /// A fixed literal equal to the class name, following the same pattern as the other states.
    /// </summary>
    public override string Name
        {
            get
            {
                return "TileFree";
            }
        }

    /// <summary>
    /// Virtual, so a subclass can run extra logic before or after forwarding. It must still call
    /// Transition, or this base version, for the state change to take place.
    /// </summary>
    public virtual void P1Transition()
        {
            Transition(P1);
        }

    public virtual void P2Transition()
        {
            Transition(P2);
        }

    public virtual void BlockedTransition()
        {
            Transition(Blocked);
        }

    public virtual void ShortcircuitTransition()
        {
            Transition(Shortcircuit);
        }

    public virtual void BlockTransition()
        {
            Transition(Block);
        }

    /// <summary>
    /// Like the other forwarding methods here, it reads the property at call time. It has no return
    /// value and does not itself check which state the machine is currently in.
    /// </summary>
    public virtual void ShortTransition()
        {
            Transition(Short);
        }
    }

    /// <summary>
    /// Tile state with two transitions, ActiveBlock and Free. Both are unset until outside code
    /// assigns them.
    /// </summary>
    public class TileBlock : State
    {
        private StateTransition _ActiveBlock;

        private StateTransition _Free;

    public TileBlock()
        {
        }

    public StateTransition ActiveBlock
        {
            get
            {
                return _ActiveBlock;
            }
            set
            {
                _ActiveBlock = value;
            }
        }

    public StateTransition Free
        {
            get
            {
                return _Free;
            }
            set
            {
                _Free = value;
            }
        }

    public override string Name
        {
            get
            {
                return "TileBlock";
            }
        }

    /// <summary>
    /// Passes the current ActiveBlock value to the inherited Transition. It has no behaviour of its
    /// own beyond choosing which stored edge to use.
    /// </summary>
    public virtual void ActiveBlockTransition()
        {
            Transition(ActiveBlock);
        }

    /// <summary>
    /// The Free edge stored here belongs only to this TileBlock object. Setting Free on another
    /// state object, such as a TileShort, does not change what this method forwards.
    /// </summary>
    public virtual void FreeTransition()
        {
            Transition(Free);
        }
    }

    /// <summary>
    /// Follows the same two-transition shape as TileBlock, with ActiveShort in place of
    /// ActiveBlock, plus its own Free.
    /// </summary>
    public class TileShort : State
    {
        private StateTransition _ActiveShort;

        private StateTransition _Free;

    public TileShort()
        {
        }

    public StateTransition ActiveShort
        {
            get
            {
                return _ActiveShort;
            }
            set
            {
                _ActiveShort = value;
            }
        }

    public StateTransition Free
        {
            get
            {
                return _Free;
            }
            set
            {
                _Free = value;
            }
        }

    /// <summary>
    /// Returns the literal for this state, as every class in this namespace does.
    /// </summary>
    public override string Name
        {
            get
            {
                return "TileShort";
            }
        }

    public virtual void ActiveShortTransition()
        {
            Transition(ActiveShort);
        }

    /// <summary>
    /// Forwards this instance's own Free property. The shared member name does not tie it to the
    /// Free edges of other tile states.
    /// </summary>
    public virtual void FreeTransition()
        {
            Transition(Free);
        }
    }

    /// <summary>
    /// Tile state with five transitions: Block, P1, P2, Free and Short. TileActiveShort has the
    /// same five names, so code that wires both must assign each set separately.
    /// </summary>
    public class TileActiveBlock : State
    {
        private StateTransition _Block;

        private StateTransition _P1;

        private StateTransition _P2;

        private StateTransition _Free;

        private StateTransition _Short;

    public TileActiveBlock()
        {
        }

    /// <summary>
    /// Stores and returns any StateTransition without validation, so wiring mistakes only show up
    /// when BlockTransition forwards the value.
    /// </summary>
    public StateTransition Block
        {
            get
            {
                return _Block;
            }
            set
            {
                _Block = value;
            }
        }

    public StateTransition P1
        {
            get
            {
                return _P1;
            }
            set
            {
                _P1 = value;
            }
        }

    public StateTransition P2
        {
            get
            {
                return _P2;
            }
            set
            {
                _P2 = value;
            }
        }

    public StateTransition Free
        {
            get
            {
                return _Free;
            }
            set
            {
                _Free = value;
            }
        }

    public StateTransition Short
        {
            get
            {
                return _Short;
            }
            set
            {
                _Short = value;
            }
        }

    public override string Name
        {
            get
            {
                return "TileActiveBlock";
            }
        }

    /// <summary>
    /// Forwards Block. Because every forwarding method is virtual, overriding one changes only that
    /// edge and leaves the other four unchanged.
    /// </summary>
    public virtual void BlockTransition()
        {
            Transition(Block);
        }

    public virtual void P1Transition()
        {
            Transition(P1);
        }

    public virtual void P2Transition()
        {
            Transition(P2);
        }

    public virtual void FreeTransition()
        {
            Transition(Free);
        }

    /// <summary>
    /// Forwards Short, which is the last of this state's five edges.
    /// </summary>
    public virtual void ShortTransition()
        {
            Transition(Short);
        }
    }

    /// <summary>
    /// Mirrors TileActiveBlock with the same five transition names declared in a different order.
    /// Declaration order has no effect on behaviour, since each edge is reached only through its
    /// own property.
    /// </summary>
    public class TileActiveShort : State
    {
        private StateTransition _Short;

        private StateTransition _P1;

        private StateTransition _P2;

        private StateTransition _Free;

        private StateTransition _Block;

    public TileActiveShort()
        {
        }

    public StateTransition Short
        {
            get
            {
                return _Short;
            }
            set
            {
                _Short = value;
            }
        }

    public StateTransition P1
        {
            get
            {
                return _P1;
            }
            set
            {
                _P1 = value;
            }
        }

    public StateTransition P2
        {
            get
            {
                return _P2;
            }
            set
            {
                _P2 = value;
            }
        }

    public StateTransition Free
        {
            get
            {
                return _Free;
            }
            set
            {
                _Free = value;
            }
        }

    public StateTransition Block
        {
            get
            {
                return _Block;
            }
            set
            {
                _Block = value;
            }
        }

    /// <summary>
    /// Returns a literal that must stay unique from the other Name values if anything tells states
    /// apart by Name.
    /// </summary>
    public override string Name
        {
            get
            {
                return "TileActiveShort";
            }
        }

    /// <summary>
    /// Passes the Short property's value at call time to the inherited Transition.
    /// </summary>
    public virtual void ShortTransition()
        {
            Transition(Short);
        }

    public virtual void P1Transition()
        {
            Transition(P1);
        }

    public virtual void P2Transition()
        {
            Transition(P2);
        }

    public virtual void FreeTransition()
        {
            Transition(Free);
        }

    public virtual void BlockTransition()
        {
            Transition(Block);
        }
    }

    /// <summary>
    /// Tile state with five transitions: Shortcircuit, WinP1, Free, Block and Short. Only this
    /// state and TileP2 hold a Win edge here, and TileP2 names its edge WinP2.
    /// </summary>
    public class TileP1 : State
    {
        private StateTransition _Shortcircuit;

        private StateTransition _WinP1;

        private StateTransition _Free;

        private StateTransition _Block;

        private StateTransition _Short;

    public TileP1()
        {
        }

    public StateTransition Shortcircuit
        {
            get
            {
                return _Shortcircuit;
            }
            set
            {
                _Shortcircuit = value;
            }
        }

    /// <summary>
    /// Property for the WinP1 edge. Like every property here, it is a plain get/set over its field.
    /// </summary>
    public StateTransition WinP1
        {
            get
            {
                return _WinP1;
            }
            set
            {
                _WinP1 = value;
            }
        }

    public StateTransition Free
        {
            get
            {
                return _Free;
            }
            set
            {
                _Free = value;
            }
        }

    public StateTransition Block
        {
            get
            {
                return _Block;
            }
            set
            {
                _Block = value;
            }
        }

    public StateTransition Short
        {
            get
            {
                return _Short;
            }
            set
            {
                _Short = value;
            }
        }

    public override string Name
        {
            get
            {
                return "TileP1";
            }
        }

    public virtual void ShortcircuitTransition()
        {
            Transition(Shortcircuit);
        }

    /// <summary>
    /// Forwards WinP1. If nothing has been assigned, the null reference goes to the inherited
    /// Transition, and its outcome is decided there.
    /// </summary>
    public virtual void WinP1Transition()
        {
            Transition(WinP1);
        }

    public virtual void FreeTransition()
        {
            Transition(Free);
        }

    public virtual void BlockTransition()
        {
            Transition(Block);
        }

    public virtual void ShortTransition()
        {
            Transition(Short);
        }
    }

    /// <summary>
    /// Matches TileP1 member for member, except that WinP2 replaces WinP1. Changes made to one
    /// class usually need the same change in the other to keep them parallel.
    /// </summary>
    public class TileP2 : State
    {
        private StateTransition _Shortcircuit;

        private StateTransition _WinP2;

        private StateTransition _Free;

        private StateTransition _Block;

        private StateTransition _Short;

    public TileP2()
        {
        }

    public StateTransition Shortcircuit
        {
            get
            {
                return _Shortcircuit;
            }
            set
            {
                _Shortcircuit = value;
            }
        }

    public StateTransition WinP2
        {
            get
            {
                return _WinP2;
            }
            set
            {
                _WinP2 = value;
            }
        }

    public StateTransition Free
        {
            get
            {
                return _Free;
            }
            set
            {
                _Free = value;
            }
        }

    public StateTransition Block
        {
            get
            {
                return _Block;
            }
            set
            {
                _Block = value;
            }
        }

    public StateTransition Short
        {
            get
            {
                return _Short;
            }
            set
            {
                _Short = value;
            }
        }

    /// <summary>
    /// Fixed literal for this state, built the same way as in TileP1.
    /// </summary>
    public override string Name
        {
            get
            {
                return "TileP2";
            }
        }

    public virtual void ShortcircuitTransition()
        {
            Transition(Shortcircuit);
        }

    /// <summary>
    /// Forwards WinP2, the counterpart of WinP1Transition in TileP1.
    /// </summary>
    public virtual void WinP2Transition()
        {
            Transition(WinP2);
        }


    public virtual void FreeTransition()
        {
            Transition(Free);
        }

    public virtual void BlockTransition()
        {
            Transition(Block);
        }

    public virtual void ShortTransition()
        {
            // Forwards the Short property exactly as TileP1.ShortTransition does.
            Transition(Short);
        }
    }

    /// <summary>
    /// Tile state with three transitions: Free, Short and ActiveShort. Unlike TileShort, it has its
    /// own Short edge in addition to ActiveShort.
    /// </summary>
    public class TileShortcircuit : State
    {
        private StateTransition _Free;

        private StateTransition _Short;

        private StateTransition _ActiveShort;

    public TileShortcircuit()
        {
        }

    public StateTransition Free
        {
            get
            {
                return _Free;
            }
            set
            {
                _Free = value;
            }
        }

    public StateTransition Short
        {
            get
            {
                return _Short;
            }
            set
            {
                _Short = value;
            }
        }

    /// <summary>
    /// Holds the ActiveShort edge. This is a separate reference from TileShort.ActiveShort even
    /// when both are set to the same object.
    /// </summary>
    public StateTransition ActiveShort
        {
            get
            {
                return _ActiveShort;
            }
            set
            {
                _ActiveShort = value;
            }
        }

    public override string Name
        {
            get
            {
                return "TileShortcircuit";
            }
        }

    public virtual void FreeTransition()
        {
            Transition(Free);
        }

    public virtual void ShortTransition()
        {
            Transition(Short);
        }

    /// <summary>
    /// Forwards ActiveShort to the inherited Transition at call time.
    /// </summary>
    public virtual void ActiveShortTransition()
        {
            Transition(ActiveShort);
        }
    }

    /// <summary>
    /// Tile state with three transitions: Free, Block and Short. TileWinP1 has the same three
    /// names.
    /// </summary>
    public class TileBlocked : State
    {
        private StateTransition _Free;

        private StateTransition _Block;

        private StateTransition _Short;

    public TileBlocked()
        {
        }

    public StateTransition Free
        {
            get
            {
                return _Free;
            }
            set
            {
                _Free = value;
            }
        }

    public StateTransition Block
        {
            get
            {
                return _Block;
            }
            set
            {
                _Block = value;
            }
        }

    public StateTransition Short
        {
            get
            {
                return _Short;
            }
            set
            {
                _Short = value;
            }
        }

    /// <summary>
    /// Returns the literal for this state, which differs from the TileBlock literal by the trailing
    /// d.
    /// </summary>
    public override string Name
        {
            get
            {
                return "TileBlocked";
            }
        }

    public virtual void FreeTransition()
        {
            Transition(Free);
        }

    public virtual void BlockTransition()
        {
            Transition(Block);
        }

    /// <summary>
    /// Forwards Short. Like every forwarding method here, it returns nothing.
    /// </summary>
    public virtual void ShortTransition()
        {
            Transition(Short);
        }
    }

    /// <summary>
    /// Tile state with the same three transitions as TileBlocked: Free, Block and Short. It
    /// declares no Win transition of its own.
    /// </summary>
    public class TileWinP1 : State
    {
        private StateTransition _Free;

        private StateTransition _Block;

        private StateTransition _Short;

    public TileWinP1()
        {
        }

    public StateTransition Free
        {
            get
            {
                return _Free;
            }
            set
            {
                _Free = value;
            }
        }

    public StateTransition Block
        {
            get
            {
                return _Block;
            }
            set
            {
                _Block = value;
            }
        }

    public StateTransition Short
        {
            get
            {
                return _Short;
            }
            set
            {
                _Short = value;
            }
        }

    /// <summary>
    /// Fixed literal equal to the class name, the last of the eleven Name overrides in this
    /// namespace.
    /// </summary>
    public override string Name
        {
            get
            {
                return "TileWinP1";
            }
        }

    public virtual void FreeTransition()
        {
            Transition(Free);
        }

    public virtual void BlockTransition()
        {
            Transition(Block);
        }

    /// <summary>
    /// Forwards the Short property's current value, following the same single-line pattern as every
    /// other transition method in this namespace.
    /// </summary>
    public virtual void ShortTransition()
        {
            Transition(Short);
        }
    }
}
