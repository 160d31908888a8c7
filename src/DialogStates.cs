/*
 * Declares the states of a dialog state machine built on Invert.StateMachine, where DiaIdle
 * exposes seven outgoing transition slots and every other state exposes an Idle slot, with
 * DiaGiveup also exposing PlayerGaveup. Each slot is a public StateTransition property backed by a
 * private field that nothing here assigns, so the machine's wiring has to be stored in these
 * properties from outside before any trigger method is called. Each trigger method reads its slot
 * and passes it to the base State.Transition.
 */
namespace BlockingFiveNamespace
{
	using Invert.StateMachine;
	
	public partial class DiaIdle : Invert.StateMachine.State
	{
		
		/// <summary>
		/// The constructor does no setup, so all seven transition slots start as null.
		/// </summary>
		public DiaIdle()
		{
		}
		
		/// <summary>
		/// The setter stores the given transition object itself, and a later GiveupTransition call
		/// passes that stored object on.
		/// </summary>
		public StateTransition Giveup
		{
			get
			{
				return this._Giveup;
			}
			set
			{
				this._Giveup = value;
			}
		}
		
		public StateTransition Walkover
		{
			get
			{
				return this._Walkover;
			}
			set
			{
				this._Walkover = value;
			}
		}
		
		public StateTransition PlayerGaveup
		{
			get
			{
				return this._PlayerGaveup;
			}
			set
			{
				this._PlayerGaveup = value;
			}
		}
		
		public StateTransition Winner
		{
			get
			{
				return this._Winner;
			}
			set
			{
				this._Winner = value;
			}
		}
		
		public StateTransition Refresh
		{
			get
			{
				return this._Refresh;
			}
			set
			{
				this._Refresh = value;
			}
		}
		
		public StateTransition Error
		{
			get
			{
				return this._Error;
			}
			set
			{
				this._Error = value;
			}
		}
		
		public StateTransition Exit
		{
			get
			{
				return this._Exit;
			}
			set
			{
				this._Exit = value;
			}
		}
		
		/// <summary>
		/// Returns a fixed literal, so two instances of this class report the same Name.
		/// </summary>
		public override string Name
		{
			get
			{
				return @"DiaIdle";
			}
		}
		
		/// <summary>
		/// Reads the Giveup property at call time rather than caching it, so reassigning the
		/// property changes where later calls lead. Where the machine ends up depends on the stored
		/// StateTransition.
		/// </summary>
		public virtual void GiveupTransition()
		{
			this.Transition(this.Giveup);
		}
		
		public virtual void WalkoverTransition()
		{
			this.Transition(this.Walkover);
		}
		
		public virtual void PlayerGaveupTransition()
		{
			this.Transition(this.PlayerGaveup);
		}
		
		public virtual void WinnerTransition()
		{
			this.Transition(this.Winner);
		}
		
		public virtual void RefreshTransition()
		{
			this.Transition(this.Refresh);
		}
		
		public virtual void ErrorTransition()
		{
			this.Transition(this.Error);
		}
		
		public virtual void ExitTransition()
		{
			this.Transition(this.Exit);
		}
		
		/// <summary>
		/// The seven backing fields are touched only by their matching properties, and each one
		/// keeps the default null until its setter runs.
		/// </summary>
		private StateTransition _Giveup;
		
		private StateTransition _Walkover;
		
		private StateTransition _PlayerGaveup;
		
		private StateTransition _Winner;
		
		private StateTransition _Refresh;
		
		private StateTransition _Error;
		
		private StateTransition _Exit;
	}
	
	public partial class DiaGiveup : Invert.StateMachine.State
	{
		
		/// <summary>
		/// Starts with both Idle and PlayerGaveup unset, so the trigger methods pass null to
		/// Transition until these slots are filled.
		/// </summary>
		public DiaGiveup()
		{
		}
		
		public StateTransition Idle
		{
			get
			{
				return this._Idle;
			}
			set
			{
				this._Idle = value;
			}
		}
		
		/// <summary>
		/// Along with Idle, this is one of two outgoing slots here, which makes DiaGiveup the only
		/// non-idle state with more than one exit.
		/// </summary>
		public StateTransition PlayerGaveup
		{
			get
			{
				return this._PlayerGaveup;
			}
			set
			{
				this._PlayerGaveup = value;
			}
		}
		
		public override string Name
		{
			get
			{
				return @"DiaGiveup";
			}
		}
		
		public virtual void IdleTransition()
		{
			this.Transition(this.Idle);
		}
		
		/// <summary>
		/// Follows the same lookup-then-Transition pattern as IdleTransition, reading the
		/// PlayerGaveup property each time it is called.
		/// </summary>
		public virtual void PlayerGaveupTransition()
		{
			this.Transition(this.PlayerGaveup);
		}
		
		private StateTransition _Idle;
		
		private StateTransition _PlayerGaveup;
	}
	
	public partial class DiaPlayerGaveup : Invert.StateMachine.State
	{
		
		/// <summary>
		/// The only outgoing slot is Idle, which stays null until assigned.
		/// </summary>
		public DiaPlayerGaveup()
		{
		}
		
		public StateTransition Idle
		{
			get
			{
				return this._Idle;
			}
			set
			{
				this._Idle = value;
			}
		}
		
		public override string Name
		{
			get
			{
				return @"DiaPlayerGaveup";
			}
		}
		
		/// <summary>
		/// Hands the current Idle value to the base Transition method.
		/// </summary>
		public virtual void IdleTransition()
		{
			this.Transition(this.Idle);
		}
		
		private StateTransition _Idle;
	}
	
	public partial class DiaWinner : Invert.StateMachine.State
	{
		
		/// <summary>
		/// Exposes a single Idle slot and hands its value to Transition when triggered.
		/// </summary>
		public DiaWinner()
		{
		}
		
		public StateTransition Idle
		{
			get
			{
				return this._Idle;
			}
			set
			{
				this._Idle = value;
			}
		}
		
		public override string Name
		{
			get
			{
				return @"DiaWinner";
			}
		}
		
		public virtual void IdleTransition()
		{
			this.Transition(this.Idle);
		}
		
		private StateTransition _Idle;
	}
	
	public partial class DiaWalkover : Invert.StateMachine.State
	{
		
		/// <summary>
		/// Has the same single-slot layout as DiaWinner and differs only in the Name string.
		/// </summary>
		public DiaWalkover()
		{
		}
		
		public StateTransition Idle
		{
			get
			{
				return this._Idle;
			}
			set
			{
				this._Idle = value;
			}
		}
		
		public override string Name
		{
			get
			{
				return @"DiaWalkover";
			}
		}
		
		public virtual void IdleTransition()
		{
			this.Transition(this.Idle);
		}
		
		private StateTransition _Idle;
	}
	
	public partial class DiaExit : Invert.StateMachine.State
	{
		
		/// <summary>
		/// Exposes only an Idle slot, so triggering it leads wherever that stored transition
		/// points.
		/// </summary>
		public DiaExit()
		{
		}
		
		public StateTransition Idle
		{
			get
			{
				return this._Idle;
			}
			set
			{
				this._Idle = value;
			}
		}
		
		public override string Name
		{
			get
			{
				return @"DiaExit";
			}
		}
		
		public virtual void IdleTransition()
		{
			this.Transition(this.Idle);
		}
		
		private StateTransition _Idle;
	}
	
	public partial class DiaRefresh : Invert.StateMachine.State
	{
		
		/// <summary>
		/// Exposes only an Idle slot, with the same wiring rules as the other single-exit states.
		/// </summary>
		public DiaRefresh()
		{
		}
		
		public StateTransition Idle
		{
			get
			{
				return this._Idle;
			}
			set
			{
				this._Idle = value;
			}
		}
		
		public override string Name
		{
			get
			{
				return @"DiaRefresh";
			}
		}
		
		public virtual void IdleTransition()
		{
			this.Transition(this.Idle);
		}
		
		private StateTransition _Idle;
	}
	
	public partial class DiaError : Invert.StateMachine.State
	{
		
		/// <summary>
		/// Exposes only an Idle slot, with no further transitions of its own.
		/// </summary>
		public DiaError()
		{
		}
		
		public StateTransition Idle
		{
			get
			{
				return this._Idle;
			}
			set
			{
				this._Idle = value;
			}
		}
		
		public override string Name
		{
			get
			{
				return @"DiaError";
			}
		}
		
		/// <summary>
		/// Reads Idle and passes it to Transition just as the other single-exit states do.
		/// </summary>
		public virtual void IdleTransition()
		{
			this.Transition(this.Idle);
		}
		
		private StateTransition _Idle;
	}
}
