/*
 * A menu state named "MenuIdle" that can be left along three transitions: Review, Main and
 * Options. Each of the three transition methods passes its matching transition object to the state
 * machine's Transition, and those objects are supplied through the setters from outside this
 * class.
 */
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.Kernel;

namespace BlockingFiveNamespace {
	public class MenuIdle : State {
		private StateTransition _Review;
		private StateTransition _Main;
		private StateTransition _Options;
	
		public StateTransition Review {
			get { return _Review; }
			set { _Review = value; }
		}
		public StateTransition Main {
			get { return _Main; }
			set { _Main = value; }
		}
		public StateTransition Options {
			get { return _Options; }
			set { _Options = value; }
		}
		public override string Name {
			get {
				return "MenuIdle";
			}
		}
		public virtual void ReviewTransition() {
			Transition(Review);
		}
		public virtual void MainTransition() {
			Transition(Main);
		}
		public virtual void OptionsTransition() {
			Transition(Options);
		}
	}
}
