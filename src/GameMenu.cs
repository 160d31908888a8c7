/*
 * Menu state of the game's state machine, able to start a match or to pause. Both transitions are
 * supplied through the properties and fired by the matching methods.
 */
using Invert.StateMachine;
using UnityEngine;

namespace BlockingFiveNamespace
{
    public  class GameMenu : State
    {
        private StateTransition _Match;
        private StateTransition _Paused;

        public StateTransition Match
        {
            get { return _Match; }
            set { _Match = value; }
        }

        public StateTransition Paused
        {
            get { return _Paused; }
            set { _Paused = value; }
        }

        /// <summary>
        /// Constant name, the same for every instance of this state.
        /// </summary>
        public override string Name
        {
            get { return "GameMenu"; }
        }

        public virtual void MatchTransition()
        {
            Transition(Match);
        }

        public virtual void PausedTransition()
        {
            Transition(Paused);
        }
    }
}
