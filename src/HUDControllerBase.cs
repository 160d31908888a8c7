/*
 * Routes the HUD view model's commands to overridable hook methods and keeps a registry of live
 * HUD view models. The container fills the named properties; Initialize casts the incoming view
 * model and calls InitializeHUD, which points each command's Action at a handler and then adds the
 * model to HUDViewModelManager. When a command fires, its handler converts Sender to HUDViewModel
 * and calls an empty virtual hook, also passing Argument for the four commands that carry one.
 * DisposingViewModel takes the model back out of the registry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Commands;

namespace BlockingFiveNamespace {

public class HUDControllerBase : uFrame.MVVM.Controller  {
    /// <summary>
    /// Backing store for the registry; Initialize adds to it and DisposingViewModel removes from
    /// it, so both need it injected first.
    /// </summary>
    private IViewModelManager _HUDViewModelManager;
    /// <summary>
    /// Shared view models resolved by name from the container and exposed to subclasses through the
    /// properties below.
    /// </summary>
    private GameViewModel _Game;
    private MatchViewModel _Match;
    private TimeViewModel _Time;
    private GameCameraViewModel _GameCamera;

	/// <summary>
	/// Resolved under the key "HUD"; HUDViewModels, InitializeHUD and DisposingViewModel all call
	/// into it.
	/// </summary>
	[Inject("HUD")]
	public IViewModelManager HUDViewModelManager {
		get { return _HUDViewModelManager; }
		set { _HUDViewModelManager = value; }
	}

	[Inject("Game")]
	public GameViewModel Game {
		get { return _Game; }
		set { _Game = value; }
	}

	[Inject("Match")]
	public MatchViewModel Match {
		get { return _Match; }
		set { _Match = value; }
	}

	[Inject("Time")]
	public TimeViewModel Time {
		get { return _Time; }
		set { _Time = value; }
	}

	[Inject("GameCamera")]
	public GameCameraViewModel GameCamera {
		get { return _GameCamera; }
		set { _GameCamera = value; }
	}

    /// <summary>
    /// Filters the registry to HUDViewModel instances lazily on each enumeration, so it reflects
    /// later additions and removals; OfType throws if the manager is null.
    /// </summary>
    public IEnumerable<HUDViewModel> HUDViewModels
    {
        get
        {
            return
                HUDViewModelManager.OfType<HUDViewModel>();
        }
    }

    /// <summary>
    /// Adds nothing to the base setup; an override should keep calling base.Setup.
    /// </summary>
    public override void Setup()
    {
        base.Setup();

    }

    /// <summary>
    /// The explicit cast throws InvalidCastException for any view model that is not a HUDViewModel;
    /// base initialization runs before the HUD wiring.
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeHUD((HUDViewModel)viewModel);
    }

    /// <summary>
    /// Passes a newly generated GUID string to Create, so each call supplies a different value, and
    /// casts the result back to HUDViewModel.
    /// </summary>
    public virtual HUDViewModel CreateHUD()
    {
        
        return (HUDViewModel)Create(System.Guid.NewGuid().ToString());
    }
    /// <summary>
    /// Builds a blank HUDViewModel that shares this controller's EventAggregator.
    /// </summary>
    public override ViewModel CreateEmpty()
    {
        return new HUDViewModel(EventAggregator);
    }

    /// <summary>
    /// Points the Action of each of the thirteen commands at its handler, then registers the model;
    /// registering last means anything enumerating HUDViewModels sees the model only once its
    /// commands are wired.
    /// </summary>
    public virtual void InitializeHUD(HUDViewModel viewModel)
    {
        viewModel.BlockingAlert.Action = BlockingAlertHandler;
        viewModel.GivingUp.Action = GivingUpHandler;
        viewModel.SetupHud.Action = SetupHudHandler;
        viewModel.ResumeHud.Action = ResumeHudHandler;
        viewModel.HideHud.Action = HideHudHandler;
        viewModel.MoveDoneHud.Action = MoveDoneHudHandler;
        viewModel.CollectingHud.Action = CollectingHudHandler;
        viewModel.ShortcircuitHud.Action = ShortcircuitHudHandler;
        viewModel.WinlineHud.Action = WinlineHudHandler;
        viewModel.GuiHit.Action = GuiHitHandler;
        viewModel.OnTutorialHud.Action = OnTutorialHudHandler;
        viewModel.OnBlockingHud.Action = OnBlockingHudHandler;
        viewModel.OnShowOptionsHud.Action = OnShowOptionsHudHandler;

        
		HUDViewModelManager.Add(viewModel);
    }

    /// <summary>
    /// Base disposal runs first, then the model leaves the registry.
    /// </summary>
    public override void DisposingViewModel(ViewModel viewModel)
    {
        base.DisposingViewModel(viewModel);
		HUDViewModelManager.Remove(viewModel);
    }

	


	#region Command Delegate Methods

	/// <summary>
	/// Empty virtual hooks called by the handlers below; overriding one is how a subclass reacts to
	/// the matching command.
	/// </summary>
	public virtual void BlockingAlert(HUDViewModel viewModel){}

	public virtual void SetupHud(HUDViewModel viewModel){}

	public virtual void ResumeHud(HUDViewModel viewModel){}

	public virtual void HideHud(HUDViewModel viewModel){}

	public virtual void MoveDoneHud(HUDViewModel viewModel){}

	public virtual void CollectingHud(HUDViewModel viewModel){}

	public virtual void ShortcircuitHud(HUDViewModel viewModel){}

	public virtual void WinlineHud(HUDViewModel viewModel){}

	public virtual void OnBlockingHud(HUDViewModel viewModel){}

	#endregion

	#region Command Handlers

	/// <summary>
	/// Each handler converts Sender with as, so a sender that is not a HUDViewModel reaches the
	/// hook as null instead of throwing.
	/// </summary>
	public virtual void BlockingAlertHandler(BlockingAlertCommand command)
	{
		 BlockingAlert(command.Sender as HUDViewModel);
	}

	/// <summary>
	/// Forwards the int Argument unchanged; a GivingUpCommand with Argument 2 ends in
	/// GivingUp(sender, 2).
	/// </summary>
	public virtual void GivingUpHandler(GivingUpCommand command)
	{
		GivingUp(command.Sender as HUDViewModel, command.Argument);
	}

	public virtual void SetupHudHandler(SetupHudCommand command)
	{
		 SetupHud(command.Sender as HUDViewModel);
	}

	public virtual void ResumeHudHandler(ResumeHudCommand command)
	{
		 ResumeHud(command.Sender as HUDViewModel);
	}

	public virtual void HideHudHandler(HideHudCommand command)
	{
		 HideHud(command.Sender as HUDViewModel);
	}

	public virtual void MoveDoneHudHandler(MoveDoneHudCommand command)
	{
		 MoveDoneHud(command.Sender as HUDViewModel);
	}

	public virtual void CollectingHudHandler(CollectingHudCommand command)
	{
		 CollectingHud(command.Sender as HUDViewModel);
	}

	public virtual void ShortcircuitHudHandler(ShortcircuitHudCommand command)
	{
		 ShortcircuitHud(command.Sender as HUDViewModel);
	}

	public virtual void WinlineHudHandler(WinlineHudCommand command)
	{
		 WinlineHud(command.Sender as HUDViewModel);
	}

	/// <summary>
	/// Passes the command's bool Argument through to GuiHit alongside the converted sender.
	/// </summary>
	public virtual void GuiHitHandler(GuiHitCommand command)
	{
		GuiHit(command.Sender as HUDViewModel, command.Argument);
	}

	/// <summary>
	/// Passes the string Argument through as is, including null when the sender never set it.
	/// </summary>
	public virtual void OnTutorialHudHandler(OnTutorialHudCommand command)
	{
		OnTutorialHud(command.Sender as HUDViewModel, command.Argument);
	}

	public virtual void OnBlockingHudHandler(OnBlockingHudCommand command)
	{
		 OnBlockingHud(command.Sender as HUDViewModel);
	}

	public virtual void OnShowOptionsHudHandler(OnShowOptionsHudCommand command)
	{
		OnShowOptionsHud(command.Sender as HUDViewModel, command.Argument);
	}

	/// <summary>
	/// Hooks for the argument-carrying commands, each typed to match its command's Argument: int,
	/// bool, string and bool in turn.
	/// </summary>
	public virtual void GivingUp(HUDViewModel viewModel, int arg){}

	public virtual void GuiHit(HUDViewModel viewModel, bool arg){}

	public virtual void OnTutorialHud(HUDViewModel viewModel, string arg){}

	public virtual void OnShowOptionsHud(HUDViewModel viewModel, bool arg){}

	#endregion
	
}
}
