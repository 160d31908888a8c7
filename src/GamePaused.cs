/*
 * Paused state of the game's state machine, the only one here with three exits: back to the intro,
 * the menu or the match. Each exit transition is set through a property and fired by its method.
 */
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public  class GamePaused : State
    {
        private StateTransition _Intro;
        private StateTransition _Menu;
        private StateTransition _Match;

        public StateTransition Intro
        {
            get { return _Intro; }
            set { _Intro = value; }
        }

        public StateTransition Menu
        {
            get { return _Menu; }
            set { _Menu = value; }
        }

        public StateTransition Match
        {
            get { return _Match; }
            set { _Match = value; }
        }

        public override string Name
        {
            get { return "GamePaused"; }
        }

        /// <summary>
        /// Passes the current Intro transition to the base Transition; a derived state can override
        /// this.
        /// </summary>
        public virtual void IntroTransition()
        {
            Transition(Intro);
        }

        public virtual void MenuTransition()
        {
            Transition(Menu);
        }

        public virtual void MatchTransition()
        {
            Transition(Match);
        }
    }
}
