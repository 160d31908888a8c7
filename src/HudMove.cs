/*
 * Defines the state with the most outgoing transitions here: Blocking, Shortcircuit, MoveDone,
 * Collecting and Hide. Each is a settable property backed by its own field. Each also has a
 * matching virtual method that hands that property to the inherited Transition call. Which
 * transition fires depends only on which method the caller invokes.
 */
using Invert.StateMachine;

namespace BlockingFiveNamespace 
{
    public class HudMove : State
    {
        /// <summary>
        /// All five fields start null, so whoever builds the machine must wire them through the
        /// setters.
        /// </summary>
        private StateTransition _Blocking;
		private StateTransition _Shortcircuit;
		private StateTransition _MoveDone;
		private StateTransition _Collecting;
		private StateTransition _Hide;

		public StateTransition Blocking
		{
			get { return _Blocking; }
			set { _Blocking = value; }
		}

        public StateTransition Shortcircuit
		{
			get { return _Shortcircuit; }
			set { _Shortcircuit = value; }
		}

        public StateTransition MoveDone
		{
			get { return _MoveDone; }
			set { _MoveDone = value; }
		}

        public StateTransition Collecting
		{
			get { return _Collecting; }
			set { _Collecting = value; }
		}

        public StateTransition Hide
		{
			get { return _Hide; }
			set { _Hide = value; }
		}

		public override string Name
		{
			get { return "HudMove"; }
		}

		public virtual void BlockingTransition() {
			Transition(this.Blocking);
		}

		public virtual void ShortcircuitTransition() {
			Transition(this.Shortcircuit);
		}

		public virtual void MoveDoneTransition() {
			Transition(this.MoveDone);
		}

		public virtual void CollectingTransition() {
			Transition(this.Collecting);
		}

		public virtual void HideTransition() {
			Transition(this.Hide);
		}
    }
}
