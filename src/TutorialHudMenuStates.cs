/*
 * Defines the states of the tutorial, HUD and menu state machines on top of the
 * Invert.StateMachine State base class. Every class returns its own class name as Name and holds
 * StateTransition objects that other code assigns through the public setters. Each XTransition
 * method passes its stored transition to the base Transition call, so these classes decide which
 * moves a state offers but not where those moves lead. The tutorial states form a hub: TutIdle
 * holds seventeen transitions named after the seventeen tutorial step states, and each step holds
 * only a transition named Idle. Each HUD and menu state offers one or two transitions.
 */
namespace BlockingFiveNamespace
{
    using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.IOC;
    using Invert.StateMachine;

    /// <summary>
    /// Central tutorial state, with one StateTransition per tutorial step; each is named like a Tut
    /// state class in this file, from Overview through Refresh.
    /// </summary>
    public class TutIdle : State 
    {
        /// <summary>
        /// All seventeen fields start null and are filled only through the public setters; each is
        /// read only by its same-named Transition method.
        /// </summary>
        private StateTransition _Overview;
        private StateTransition _Moves;
        private StateTransition _Block;
        private StateTransition _Board;
        private StateTransition _Short;
        private StateTransition _Tiles;
        private StateTransition _Time;
        private StateTransition _End;
        private StateTransition _DelayShort;
        private StateTransition _MoveShort;
        private StateTransition _Review;
        private StateTransition _FirstMove;
        private StateTransition _GivingUp;
        private StateTransition _Collecting;
        private StateTransition _Blocking;
        private StateTransition _Setup;
        private StateTransition _Refresh;
        
        /// <summary>
        /// The properties only expose the fields, so the transitions can be assigned from outside
        /// this class when the machine is assembled.
        /// </summary>
        public StateTransition Overview
        {
            get
            {
                return _Overview;
            }
            set
            {
                _Overview = value;
            }
        }
        
        public StateTransition Moves
        {
            get
            {
                return _Moves;
            }
            set
            {
                _Moves = value;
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
        
        public StateTransition Board
        {
            get
            {
                return _Board;
            }
            set
            {
                _Board = value;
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
        
        public StateTransition Tiles
        {
            get
            {
                return _Tiles;
            }
            set
            {
                _Tiles = value;
            }
        }
        
        /// <summary>
        /// This Time is a StateTransition held by the idle state; it is not the TutTime state and
        /// not the loader's TimeViewModel.
        /// </summary>
        public StateTransition Time
        {
            get
            {
                return _Time;
            }
            set
            {
                _Time = value;
            }
        }
        
        public StateTransition End
        {
            get
            {
                return _End;
            }
            set
            {
                _End = value;
            }
        }
        
        public StateTransition DelayShort
        {
            get
            {
                return _DelayShort;
            }
            set
            {
                _DelayShort = value;
            }
        }
        
        public StateTransition MoveShort
        {
            get
            {
                return _MoveShort;
            }
            set
            {
                _MoveShort = value;
            }
        }
        
        public StateTransition Review
        {
            get
            {
                return _Review;
            }
            set
            {
                _Review = value;
            }
        }
        
        public StateTransition FirstMove
        {
            get
            {
                return _FirstMove;
            }
            set
            {
                _FirstMove = value;
            }
        }
        
        public StateTransition GivingUp
        {
            get
            {
                return _GivingUp;
            }
            set
            {
                _GivingUp = value;
            }
        }
        
        public StateTransition Collecting
        {
            get
            {
                return _Collecting;
            }
            set
            {
                _Collecting = value;
            }
        }
        
        public StateTransition Blocking
        {
            get
            {
                return _Blocking;
            }
            set
            {
                _Blocking = value;
            }
        }
        
        public StateTransition Setup
        {
            get
            {
                return _Setup;
            }
            set
            {
                _Setup = value;
            }
        }
        
        public StateTransition Refresh
        {
            get
            {
                return _Refresh;
            }
            set
            {
                _Refresh = value;
            }
        }

        /// <summary>
        /// A fixed identifier equal to the class name; every state in this file follows the same
        /// rule.
        /// </summary>
        public override string Name
        {
            get
            {
                return "TutIdle";
            }
        }
        
        /// <summary>
        /// Each of these methods fires one stored transition. The state that results is whatever
        /// the transition was given when it was assigned, not something this class decides.
        /// </summary>
        public virtual void OverviewTransition()
        {
            Transition(Overview);
        }

        public virtual void MovesTransition()
        {
            Transition(Moves);
        }

        public virtual void BlockTransition()
        {
            Transition(Block);
        }

        public virtual void BoardTransition()
        {
            Transition(Board);
        }

        public virtual void ShortTransition()
        {
            Transition(Short);
        }

        public virtual void TilesTransition()
        {
            Transition(Tiles);
        }

        public virtual void TimeTransition()
        {
            Transition(Time);
        }

        public virtual void EndTransition()
        {
            Transition(End);
        }

        public virtual void DelayShortTransition()
        {
            Transition(DelayShort);
        }

        public virtual void MoveShortTransition()
        {
            Transition(MoveShort);
        }

        public virtual void ReviewTransition()
        {
            Transition(Review);
        }

        public virtual void FirstMoveTransition()
        {
            Transition(FirstMove);
        }

        public virtual void GivingUpTransition()
        {
            Transition(GivingUp);
        }

        public virtual void CollectingTransition()
        {
            Transition(Collecting);
        }

        public virtual void BlockingTransition()
        {
            Transition(Blocking);
        }

        /// <summary>
        /// Setup and Refresh are the last two entries and pair by name with TutSetup and TutRefresh
        /// at the end of the file.
        /// </summary>
        public virtual void SetupTransition()
        {
            Transition(Setup);
        }

        public virtual void RefreshTransition()
        {
            Transition(Refresh);
        }
    }

    /// <summary>
    /// Tutorial step with a single exit, Idle. Calling IdleTransition before Idle has been assigned
    /// passes null to the base Transition.
    /// </summary>
    public class TutMoves : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutMoves";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Single-exit step like TutMoves. TutBlock and TutBlocking further down are separate states
    /// with separate names, matched in TutIdle by the separate Block and Blocking transitions.
    /// </summary>
    public class TutBlock : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutBlock";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Board step: it holds only an Idle transition, so from here the machine can move only through
    /// whatever state that transition was given.
    /// </summary>
    public class TutBoard : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutBoard";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Short step. TutDelayShort and TutMoveShort below are distinct states with their own names,
    /// each paired with its own TutIdle transition.
    /// </summary>
    public class TutShort : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutShort";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Overview step, paired by name with TutIdle.Overview, the first transition TutIdle declares.
    /// </summary>
    public class TutOverview : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutOverview";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Tiles step. Like every tutorial step it has no transition to another step, so this state
    /// offers no direct move from one step to the next; Idle is its only move.
    /// </summary>
    public class TutTiles : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutTiles";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Time step. Its Name "TutTime" belongs to the state; TutIdle's Time property holds a
    /// transition, not this state.
    /// </summary>
    public class TutTime : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutTime";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Collecting step. HudCollecting further down is a different class with a different Name and
    /// two exits instead of one.
    /// </summary>
    public class TutCollecting : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutCollecting";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Blocking step, the counterpart of TutIdle.Blocking; it is not the same state as TutBlock.
    /// </summary>
    public class TutBlocking : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutBlocking";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Giving-up step, paired with TutIdle.GivingUp, with the same single Idle exit.
    /// </summary>
    public class TutGivingUp : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutGivingUp";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Review step, paired with TutIdle.Review.
    /// </summary>
    public class TutReview : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutReview";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// DelayShort step, paired with TutIdle.DelayShort.
    /// </summary>
    public class TutDelayShort : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutDelayShort";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// MoveShort step, paired with TutIdle.MoveShort.
    /// </summary>
    public class TutMoveShort : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutMoveShort";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// FirstMove step, paired with TutIdle.FirstMove.
    /// </summary>
    public class TutFirstMove : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutFirstMove";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// End step. By its code it is shaped like the other steps, with one Idle exit and nothing in
    /// this class that stops the machine here.
    /// </summary>
    public class TutEnd : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutEnd";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// HUD state with two exits, NextMove and Winline; the caller picks one by invoking
    /// NextMoveTransition or WinlineTransition.
    /// </summary>
    public class HudMoveDone : State 
    {
        /// <summary>
        /// Both fields start null and are set only through their properties.
        /// </summary>
        private StateTransition _NextMove;
        private StateTransition _Winline;
        
        public StateTransition NextMove
        {
            get
            {
                return _NextMove;
            }
            set
            {
                _NextMove = value;
            }
        }
        
        public StateTransition Winline
        {
            get
            {
                return _Winline;
            }
            set
            {
                _Winline = value;
            }
        }

        public override string Name
        {
            get
            {
                return "HudMoveDone";
            }
        }
        
        public virtual void NextMoveTransition()
        {
            Transition(NextMove);
        }

        /// <summary>
        /// Fires Winline; NextMove is left untouched, and the two are independent objects.
        /// </summary>
        public virtual void WinlineTransition()
        {
            Transition(Winline);
        }
    }

    /// <summary>
    /// Offers the same pair of transition names as HudMoveDone, but in its own fields, so each
    /// state's NextMove and Winline are assigned independently and can lead to different targets.
    /// </summary>
    public class HudCollecting : State 
    {
        private StateTransition _NextMove;
        private StateTransition _Winline;
        
        public StateTransition NextMove
        {
            get
            {
                return _NextMove;
            }
            set
            {
                _NextMove = value;
            }
        }
        
        public StateTransition Winline
        {
            get
            {
                return _Winline;
            }
            set
            {
                _Winline = value;
            }
        }

        public override string Name
        {
            get
            {
                return "HudCollecting";
            }
        }
        
        /// <summary>
        /// Fires this state's own NextMove, not HudMoveDone's.
        /// </summary>
        public virtual void NextMoveTransition()
        {
            Transition(NextMove);
        }

        public virtual void WinlineTransition()
        {
            Transition(Winline);
        }
    }

    /// <summary>
    /// Menu state named for the second part of the match intro. MenuMatchIntro's MatchIntroP2
    /// transition shares that name, and this state leaves only through Idle.
    /// </summary>
    public class MenuMatchIntroP2 : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "MenuMatchIntroP2";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Options menu with two exits, Main and Idle. They are separate StateTransition objects, so
    /// each is assigned and fired on its own.
    /// </summary>
    public class MenuOptions : State 
    {
        private StateTransition _Main;
        private StateTransition _Idle;
        
        public StateTransition Main
        {
            get
            {
                return _Main;
            }
            set
            {
                _Main = value;
            }
        }
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "MenuOptions";
            }
        }
        
        /// <summary>
        /// Fires Main; IdleTransition below is the only other move this state offers.
        /// </summary>
        public virtual void MainTransition()
        {
            Transition(Main);
        }

        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Branches into two transitions, MatchIntroP1 and MatchIntroP2; the caller chooses which by
    /// invoking the matching method.
    /// </summary>
    public class MenuMatchIntro : State 
    {
        /// <summary>
        /// Like every transition field here, both start null until assigned through the properties.
        /// </summary>
        private StateTransition _MatchIntroP1;
        private StateTransition _MatchIntroP2;
        
        public StateTransition MatchIntroP1
        {
            get
            {
                return _MatchIntroP1;
            }
            set
            {
                _MatchIntroP1 = value;
            }
        }
        
        public StateTransition MatchIntroP2
        {
            get
            {
                return _MatchIntroP2;
            }
            set
            {
                _MatchIntroP2 = value;
            }
        }

        public override string Name
        {
            get
            {
                return "MenuMatchIntro";
            }
        }
        
        public virtual void MatchIntroP1Transition()
        {
            Transition(MatchIntroP1);
        }

        public virtual void MatchIntroP2Transition()
        {
            Transition(MatchIntroP2);
        }
    }

    /// <summary>
    /// Multiplayer menu with one exit, Main.
    /// </summary>
    public class MenuMultiplayer : State 
    {
        private StateTransition _Main;
        
        public StateTransition Main
        {
            get
            {
                return _Main;
            }
            set
            {
                _Main = value;
            }
        }

        public override string Name
        {
            get
            {
                return "MenuMultiplayer";
            }
        }
        
        public virtual void MainTransition()
        {
            Transition(Main);
        }
    }

    /// <summary>
    /// Setup menu offering MatchIntro and Main. The MatchIntro name matches the MenuMatchIntro
    /// state declared above.
    /// </summary>
    public class MenuSetup : State 
    {
        private StateTransition _MatchIntro;
        private StateTransition _Main;
        
        public StateTransition MatchIntro
        {
            get
            {
                return _MatchIntro;
            }
            set
            {
                _MatchIntro = value;
            }
        }
        
        public StateTransition Main
        {
            get
            {
                return _Main;
            }
            set
            {
                _Main = value;
            }
        }

        public override string Name
        {
            get
            {
                return "MenuSetup";
            }
        }
        
        /// <summary>
        /// Fires MatchIntro; which state the machine enters depends on what the transition was
        /// assigned.
        /// </summary>
        public virtual void MatchIntroTransition()
        {
            Transition(MatchIntro);
        }

        public virtual void MainTransition()
        {
            Transition(Main);
        }
    }

    /// <summary>
    /// Tutorial step paired with TutIdle.Setup. It is declared after the menu states but follows
    /// the same single Idle-exit shape as the other steps.
    /// </summary>
    public class TutSetup : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutSetup";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }

    /// <summary>
    /// Tutorial step paired with TutIdle.Refresh, the last of TutIdle's seventeen transitions; like
    /// the others, it leaves only through Idle.
    /// </summary>
    public class TutRefresh : State 
    {
        private StateTransition _Idle;
        
        public StateTransition Idle
        {
            get
            {
                return _Idle;
            }
            set
            {
                _Idle = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TutRefresh";
            }
        }
        
        public virtual void IdleTransition()
        {
            Transition(Idle);
        }
    }
}
