/*
 * Match state of the game's state machine. Like the intro, it can exit only to the menu or to
 * pause, through transitions assigned from outside.
 */
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public  class GameMatch : State
    {
        private StateTransition _Menu;
        private StateTransition _Paused;

        public StateTransition Menu
        {
            get { return _Menu; }
            set { _Menu = value; }
        }

        public StateTransition Paused
        {
            get { return _Paused; }
            set { _Paused = value; }
        }

        public override string Name
        {
            get { return "GameMatch"; }
        }

        /// <summary>
        /// Fires whatever transition Menu holds at call time, through the base class.
        /// </summary>
        public virtual void MenuTransition()
        {
            Transition(Menu);
        }

        public virtual void PausedTransition()
        {
            Transition(Paused);
        }
    }
}
