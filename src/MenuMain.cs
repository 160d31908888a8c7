/*
 * Defines a menu state that branches four ways: Options, MatchIntro, Multiplayer and Setup. Each
 * transition is stored in its own field and exposed through a property for external wiring. A
 * virtual method fires each one by passing it to the inherited Transition.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class MenuMain : State
    {
        /// <summary>
        /// These fields default to null, and no code here assigns them.
        /// </summary>
        private StateTransition _Options;
		private StateTransition _MatchIntro;
		private StateTransition _Multiplayer;
		private StateTransition _Setup;

		public StateTransition Options
		{
			get { return _Options; }
			set { _Options = value; }
		}

        public StateTransition MatchIntro
		{
			get { return _MatchIntro; }
			set { _MatchIntro = value; }
		}

        public StateTransition Multiplayer
		{
			get { return _Multiplayer; }
			set { _Multiplayer = value; }
		}

        public StateTransition Setup
		{
			get { return _Setup; }
			set { _Setup = value; }
		}

		public override string Name
		{
			get { return "MenuMain"; }
		}

		public virtual void OptionsTransition() {
			Transition(this.Options);
		}

		public virtual void MatchIntroTransition() {
			Transition(this.MatchIntro);
		}

		public virtual void MultiplayerTransition() {
			Transition(this.Multiplayer);
		}

		public virtual void SetupTransition() {
			Transition(this.Setup);
		}
    }
}
