/*
 * Intro state of the game's state machine, with two exits: to the menu and to pause. Each exit is
 * a transition object assigned from outside and fired by its paired method.
 */
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public  class GameIntro : State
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
            get { return "GameIntro"; }
        }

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
