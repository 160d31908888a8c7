/*
 * Turns the menu view model's commands into calls on overridable hook methods and tracks every
 * initialized menu view model. The container injects the named properties; Initialize casts the
 * view model and hands it to InitializeMenu, which binds each command's Action to a handler and
 * only then registers the model in MenuViewModelManager. A firing command reaches its handler,
 * which converts Sender to MenuViewModel and calls an empty virtual hook, adding the command's
 * Argument for the three commands that carry one. DisposingViewModel unregisters the model, so the
 * registry tracks models from initialization until disposal. Subclasses supply behaviour by
 * overriding the hooks.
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

public class MenuControllerBase : uFrame.MVVM.Controller  {
    /// <summary>
    /// Holds the registry injected under "Menu"; InitializeMenu adds to it, DisposingViewModel
    /// removes from it, and MenuViewModels reads it.
    /// </summary>
    private IViewModelManager _MenuViewModelManager;
    /// <summary>
    /// Shared view models resolved by name from the container and offered to subclasses through the
    /// properties that follow.
    /// </summary>
    private GameViewModel _Game;
    private MatchViewModel _Match;
    private TimeViewModel _Time;
    private GameCameraViewModel _GameCamera;

	/// <summary>
	/// Injected by name, so the container must have an IViewModelManager registered under "Menu"
	/// before any menu model is initialized or disposed.
	/// </summary>
	[Inject("Menu")]
	public IViewModelManager MenuViewModelManager {
		get { return _MenuViewModelManager; }
		set { _MenuViewModelManager = value; }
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
    /// Re-filters the registry to MenuViewModel instances each time it is enumerated, so results
    /// follow later adds and removes; a null manager makes OfType throw.
    /// </summary>
    public IEnumerable<MenuViewModel> MenuViewModels
    {
        get
        {
            return
                MenuViewModelManager.OfType<MenuViewModel>();
        }
    }

    /// <summary>
    /// Contributes nothing beyond the base setup; overrides should still call base.Setup.
    /// </summary>
    public override void Setup()
    {
        base.Setup();

    }

    /// <summary>
    /// Base initialization runs first; the explicit cast then throws InvalidCastException if the
    /// view model is not a MenuViewModel.
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeMenu((MenuViewModel)viewModel);
    }

    /// <summary>
    /// Supplies a freshly generated GUID string to Create, so successive calls pass distinct
    /// values, and casts the returned view model to MenuViewModel.
    /// </summary>
    public virtual MenuViewModel CreateMenu()
    {
        
        return (MenuViewModel)Create(System.Guid.NewGuid().ToString());
    }
    /// <summary>
    /// Returns a blank MenuViewModel wired to this controller's EventAggregator.
    /// </summary>
    public override ViewModel CreateEmpty()
    {
        return new MenuViewModel(EventAggregator);
    }

    /// <summary>
    /// Binds all eighteen commands to their handlers before adding the model to the registry, so
    /// nothing enumerating MenuViewModels can meet a model whose commands are still unbound.
    /// </summary>
    public virtual void InitializeMenu(MenuViewModel viewModel)
    {
        viewModel.MenuMachine.Action = MenuMachineHandler;
        viewModel.MenuHotseat.Action = MenuHotseatHandler;
        viewModel.MenuTutorial.Action = MenuTutorialHandler;
        viewModel.MenuMultiplayer.Action = MenuMultiplayerHandler;
        viewModel.MenuSetupMatch.Action = MenuSetupMatchHandler;
        viewModel.MenuStartMatch.Action = MenuStartMatchHandler;
        viewModel.MenuBack.Action = MenuBackHandler;
        viewModel.MenuReturn.Action = MenuReturnHandler;
        viewModel.MatchIntroMenu.Action = MatchIntroMenuHandler;
        viewModel.MatchOverMenu.Action = MatchOverMenuHandler;
        viewModel.ReviewMenu.Action = ReviewMenuHandler;
        viewModel.MainMenu.Action = MainMenuHandler;
        viewModel.OptionsMenu.Action = OptionsMenuHandler;
        viewModel.MenuFirstMove.Action = MenuFirstMoveHandler;
        viewModel.OnTutorialMenu.Action = OnTutorialMenuHandler;
        viewModel.OnMatchoverMenu.Action = OnMatchoverMenuHandler;
        viewModel.SetupMenu.Action = SetupMenuHandler;
        viewModel.OnShowOptionsMenu.Action = OnShowOptionsMenuHandler;

        
		MenuViewModelManager.Add(viewModel);
    }

    /// <summary>
    /// Lets the base dispose the model, then drops it from the registry.
    /// </summary>
    public override void DisposingViewModel(ViewModel viewModel)
    {
        base.DisposingViewModel(viewModel);
		MenuViewModelManager.Remove(viewModel);
    }

	


	#region Command Delegate Methods

	/// <summary>
	/// Empty virtual hooks that the handlers below call; a subclass overrides one to respond to the
	/// matching command, and leaving it alone makes that command do nothing.
	/// </summary>
	public virtual void MenuMachine(MenuViewModel viewModel){}

	public virtual void MenuHotseat(MenuViewModel viewModel){}

	public virtual void MenuTutorial(MenuViewModel viewModel){}

	public virtual void MenuMultiplayer(MenuViewModel viewModel){}

	public virtual void MenuSetupMatch(MenuViewModel viewModel){}

	public virtual void MenuStartMatch(MenuViewModel viewModel){}

	public virtual void MenuBack(MenuViewModel viewModel){}

	public virtual void MenuReturn(MenuViewModel viewModel){}

	public virtual void MatchIntroMenu(MenuViewModel viewModel){}

	public virtual void MatchOverMenu(MenuViewModel viewModel){}

	public virtual void ReviewMenu(MenuViewModel viewModel){}

	public virtual void MainMenu(MenuViewModel viewModel){}

	public virtual void OptionsMenu(MenuViewModel viewModel){}

	public virtual void MenuFirstMove(MenuViewModel viewModel){}

	public virtual void SetupMenu(MenuViewModel viewModel){}

	#endregion

	#region Command Handlers

	/// <summary>
	/// Each handler converts Sender with as, so a null or non-MenuViewModel sender arrives at the
	/// hook as null rather than raising an exception.
	/// </summary>
	public virtual void MenuMachineHandler(MenuMachineCommand command)
	{
		 MenuMachine(command.Sender as MenuViewModel);
	}

	public virtual void MenuHotseatHandler(MenuHotseatCommand command)
	{
		 MenuHotseat(command.Sender as MenuViewModel);
	}

	public virtual void MenuTutorialHandler(MenuTutorialCommand command)
	{
		 MenuTutorial(command.Sender as MenuViewModel);
	}

	public virtual void MenuMultiplayerHandler(MenuMultiplayerCommand command)
	{
		MenuMultiplayer(command.Sender as MenuViewModel);
	}

	public virtual void MenuSetupMatchHandler(MenuSetupMatchCommand command)
	{
		 MenuSetupMatch(command.Sender as MenuViewModel);
	}

	public virtual void MenuStartMatchHandler(MenuStartMatchCommand command)
	{
		 MenuStartMatch(command.Sender as MenuViewModel);
	}

	public virtual void MenuBackHandler(MenuBackCommand command)
	{
		 MenuBack(command.Sender as MenuViewModel);
	}

	public virtual void MenuReturnHandler(MenuReturnCommand command)
	{
		 MenuReturn(command.Sender as MenuViewModel);
	}

	public virtual void MatchIntroMenuHandler(MatchIntroMenuCommand command)
	{
		 MatchIntroMenu(command.Sender as MenuViewModel);
	}

	public virtual void MatchOverMenuHandler(MatchOverMenuCommand command)
	{
		 MatchOverMenu(command.Sender as MenuViewModel);
	}

	public virtual void ReviewMenuHandler(ReviewMenuCommand command)
	{
		 ReviewMenu(command.Sender as MenuViewModel);
	}

	public virtual void MainMenuHandler(MainMenuCommand command)
	{
		 MainMenu(command.Sender as MenuViewModel);
	}

	public virtual void OptionsMenuHandler(OptionsMenuCommand command)
	{
		 OptionsMenu(command.Sender as MenuViewModel);
	}

	public virtual void MenuFirstMoveHandler(MenuFirstMoveCommand command)
	{
		 MenuFirstMove(command.Sender as MenuViewModel);
	}

	/// <summary>
	/// Forwards the string Argument unchanged; an OnTutorialMenuCommand whose Argument is null
	/// passes null to OnTutorialMenu.
	/// </summary>
	public virtual void OnTutorialMenuHandler(OnTutorialMenuCommand command)
	{
		 OnTutorialMenu(command.Sender as MenuViewModel, command.Argument);
	}

	/// <summary>
	/// Passes the command's string Argument straight through to OnMatchoverMenu with the converted
	/// sender.
	/// </summary>
	public virtual void OnMatchoverMenuHandler(OnMatchoverMenuCommand command)
	{
		 OnMatchoverMenu(command.Sender as MenuViewModel, command.Argument);
	}

	public virtual void SetupMenuHandler(SetupMenuCommand command)
	{
		 SetupMenu(command.Sender as MenuViewModel);
	}

	/// <summary>
	/// Passes the bool Argument through, false unless the sender set it.
	/// </summary>
	public virtual void OnShowOptionsMenuHandler(OnShowOptionsMenuCommand command)
	{
		 OnShowOptionsMenu(command.Sender as MenuViewModel, command.Argument);
	}

	/// <summary>
	/// Hooks for the three argument-carrying commands, typed to match each command's Argument:
	/// string, string and bool.
	/// </summary>
	public virtual void OnTutorialMenu(MenuViewModel viewModel, string arg){}

	public virtual void OnMatchoverMenu(MenuViewModel viewModel, string arg){}

	public virtual void OnShowOptionsMenu(MenuViewModel viewModel, bool arg){}

	#endregion
	
}
}
