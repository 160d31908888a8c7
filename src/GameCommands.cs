/*
 * Declares the command types that view models expose and controllers handle, each a
 * ViewModelCommand subclass told apart only by its type. Every constructor just calls the base one
 * and sets nothing. Seven types add an Argument property: four with a string, two with a bool and
 * one with a WinModes value. Each Argument holds its type's default until assigned. The receiving
 * handler reads Argument, as GameCameraControllerBase.OnTutorialCameraHandler does.
 */
using uFrame.MVVM;
using UnityEngine;

namespace BlockingFiveNamespace
{
		/// <summary>
		/// StartIntro, MatchGame and MenuGame are the three commands GameControllerBase wires onto
		/// a GameViewModel. Their handlers read only Sender.
		/// </summary>
		public class StartIntroCommand : ViewModelCommand
		{
			public StartIntroCommand () : base()
			{
			}
		}

		public class MatchGameCommand : ViewModelCommand
		{
			public MatchGameCommand () : base()
			{
			}
		}

		public class MenuGameCommand : ViewModelCommand
		{
			public MenuGameCommand () : base()
			{
			}
		}

		/// <summary>
		/// The nine contiguous types from MenuCameraCommand through LongDragDetectedCommand are the
		/// commands that InitializeGameCamera wires onto a GameCameraViewModel.
		/// </summary>
		public class MenuCameraCommand : ViewModelCommand
		{
			public MenuCameraCommand () : base()
			{
			}
		}

		public class MatchintroCameraCommand : ViewModelCommand
		{
			public MatchintroCameraCommand () : base()
			{
			}
		}

		public class MatchCameraCommand : ViewModelCommand
		{
			public MatchCameraCommand () : base()
			{
			}
		}

		public class ShortcircuitCameraCommand : ViewModelCommand
		{
			public ShortcircuitCameraCommand () : base()
			{
			}
		}

		public class WinlineCameraCommand : ViewModelCommand
		{
			public WinlineCameraCommand () : base()
			{
			}
		}

		public class ReviewCameraCommand : ViewModelCommand
		{
			public ReviewCameraCommand () : base()
			{
			}
		}

		public class OnMoveCameraCommand : ViewModelCommand
		{
			public OnMoveCameraCommand () : base()
			{
			}
		}

		/// <summary>
		/// This is the only camera command with a payload. Its Argument becomes the arg of
		/// GameCameraControllerBase.OnTutorialCamera.
		/// </summary>
		public class OnTutorialCameraCommand : ViewModelCommand
		{
			/// <summary>
			/// Stays null until Argument is assigned, and that null is passed to the hook as is.
			/// </summary>
			private string _Argument;

			public OnTutorialCameraCommand () : base()
			{
			}

			/// <summary>
			/// No validation: any string, including an empty one, is stored and returned unchanged.
			/// </summary>
			public string Argument {
				get {
					return _Argument;
				}
				set {
					this._Argument = value;
				}
			}
		}

		public class LongDragDetectedCommand : ViewModelCommand
		{
			public LongDragDetectedCommand () : base()
			{
			}
		}

		/// <summary>
		/// MakeTilesCommand has only a constructor that calls base, like every payload-free command
		/// here. Instances therefore differ only by type and by whatever state the base class
		/// holds.
		/// </summary>
		public class MakeTilesCommand : ViewModelCommand
		{
			public MakeTilesCommand () : base()
			{
			}
		}

		public class RemoveTilesCommand : ViewModelCommand
		{
			public RemoveTilesCommand () : base()
			{
			}
		}

		public class OnMoveDoneCommand : ViewModelCommand
		{
			public OnMoveDoneCommand () : base()
			{
			}
		}

		public class OnCollectingCommand : ViewModelCommand
		{
			public OnCollectingCommand () : base()
			{
			}
		}

		public class OnShortcircuitCommand : ViewModelCommand
		{
			public OnShortcircuitCommand () : base()
			{
			}
		}

		public class SetupShortcircuitCommand : ViewModelCommand
		{
			public SetupShortcircuitCommand () : base()
			{
			}
		}

		public class ActivateShortcircuitCommand : ViewModelCommand
		{
			public ActivateShortcircuitCommand () : base()
			{
			}
		}

		public class StopShortcircuitCommand : ViewModelCommand
		{
			public StopShortcircuitCommand () : base()
			{
			}
		}

		public class ScanBoardCommand : ViewModelCommand
		{
			public ScanBoardCommand () : base()
			{
			}
		}

		public class UpdateBoardCommand : ViewModelCommand
		{
			public UpdateBoardCommand () : base()
			{
			}
		}

		public class CheckScoreCommand : ViewModelCommand
		{
			public CheckScoreCommand () : base()
			{
			}
		}

		public class CheckWalkoverCommand : ViewModelCommand
		{
			public CheckWalkoverCommand () : base()
			{
			}
		}

		public class CheckWinlineCommand : ViewModelCommand
		{
			public CheckWinlineCommand () : base()
			{
			}
		}

		public class WaitForShortcircuitCommand : ViewModelCommand
		{
			public WaitForShortcircuitCommand () : base()
			{
			}
		}

		public class SetMatchValuesCommand : ViewModelCommand
		{
			public SetMatchValuesCommand () : base()
			{
			}
		}

		public class SetStartingPlayerCommand : ViewModelCommand
		{
			public SetStartingPlayerCommand () : base()
			{
			}
		}

		public class SetupMatchplayCommand : ViewModelCommand
		{
			public SetupMatchplayCommand () : base()
			{
			}
		}

		public class StartMatchCommand : ViewModelCommand
		{
			public StartMatchCommand () : base()
			{
			}
		}

		public class ShiftTurnCommand : ViewModelCommand
		{
			public ShiftTurnCommand () : base()
			{
			}
		}

		public class RefreshBoardCommand : ViewModelCommand
		{
			public RefreshBoardCommand () : base()
			{
			}
		}

		public class RenewBoardCommand : ViewModelCommand
		{
			public RenewBoardCommand () : base()
			{
			}
		}

		public class OnBlockingCommand : ViewModelCommand
		{
			public OnBlockingCommand () : base()
			{
			}
		}

		public class OnBlockDoneCommand : ViewModelCommand
		{
			public OnBlockDoneCommand () : base()
			{
			}
		}

		/// <summary>
		/// Carries a WinModes value. If Argument is never set, a receiver reads that type's default
		/// value.
		/// </summary>
		public class CompileMatchCommand : ViewModelCommand
		{
			private WinModes _Argument;

			public CompileMatchCommand () : base()
			{
			}

			/// <summary>
			/// The value is stored and returned unchanged, with no range check on assignment.
			/// </summary>
			public WinModes Argument {
				get {
					return _Argument;
				}
				set {
					this._Argument = value;
				}
			}
		}

		public class GaveupMatchCommand : ViewModelCommand
		{
			public GaveupMatchCommand () : base()
			{
			}
		}

		public class ReviewBoardCommand : ViewModelCommand
		{
			public ReviewBoardCommand () : base()
			{
			}
		}

		public class HideBoardCommand : ViewModelCommand
		{
			public HideBoardCommand () : base()
			{
			}
		}

		/// <summary>
		/// Same string payload pattern as OnTutorialCameraCommand, null until set.
		/// </summary>
		public class OnTutorialMatchCommand : ViewModelCommand
		{
			private string _Argument;

			public OnTutorialMatchCommand () : base()
			{
			}

			public string Argument {
				get {
					return _Argument;
				}
				set {
					this._Argument = value;
				}
			}
		}

		public class OnDelayShortcircuitCommand : ViewModelCommand
		{
			public OnDelayShortcircuitCommand () : base()
			{
			}
		}

		/// <summary>
		/// Bool payload. Argument reads false until set, so a receiver cannot tell an explicit
		/// false from an unassigned one.
		/// </summary>
		public class OnShowOptionsMatchCommand : ViewModelCommand
		{
			private bool _Argument;

			public OnShowOptionsMatchCommand () : base()
			{
			}

			public bool Argument {
				get {
					return _Argument;
				}
				set {
					this._Argument = value;
				}
			}
		}

		public class DeleteCommand : ViewModelCommand
		{
			public DeleteCommand () : base()
			{
			}
		}

		public class OnTileTouchCommand : ViewModelCommand
		{
			public OnTileTouchCommand () : base()
			{
			}
		}

		public class OnTileChangeCommand : ViewModelCommand
		{
			public OnTileChangeCommand () : base()
			{
			}
		}

		public class OnShortcircuitOverCommand : ViewModelCommand
		{
			public OnShortcircuitOverCommand () : base()
			{
			}
		}

		/// <summary>
		/// The eight types ending in BackcolorCommand that follow share one shape: no payload and a
		/// constructor that only calls base.
		/// </summary>
		public class IntroBackcolorCommand : ViewModelCommand
		{
			public IntroBackcolorCommand () : base()
			{
			}
		}

		public class MenuBackcolorCommand : ViewModelCommand
		{
			public MenuBackcolorCommand () : base()
			{
			}
		}

		public class MatchBackcolorCommand : ViewModelCommand
		{
			public MatchBackcolorCommand () : base()
			{
			}
		}

		public class ShortcircuitBackcolorCommand : ViewModelCommand
		{
			public ShortcircuitBackcolorCommand () : base()
			{
			}
		}

		public class BlockingAlertBackcolorCommand : ViewModelCommand
		{
			public BlockingAlertBackcolorCommand () : base()
			{
			}
		}

		public class TimeWarningBackcolorCommand : ViewModelCommand
		{
			public TimeWarningBackcolorCommand () : base()
			{
			}
		}

		public class ReviewBackcolorCommand : ViewModelCommand
		{
			public ReviewBackcolorCommand () : base()
			{
			}
		}

		public class WinlineBackcolorCommand : ViewModelCommand
		{
			public WinlineBackcolorCommand () : base()
			{
			}
		}

		/// <summary>
		/// Among the commands from MatchstartTimeCommand to OnShowOptionsTimeCommand, only
		/// OnTutorialTimeCommand (string) and OnShowOptionsTimeCommand (bool) carry an Argument.
		/// </summary>
		public class MatchstartTimeCommand : ViewModelCommand
		{
			public MatchstartTimeCommand () : base()
			{
			}
		}

		public class MoveSetTimeCommand : ViewModelCommand
		{
			public MoveSetTimeCommand () : base()
			{
			}
		}

		public class BlockingSetTimeCommand : ViewModelCommand
		{
			public BlockingSetTimeCommand () : base()
			{
			}
		}

		public class ShortcircuitSetTimeCommand : ViewModelCommand
		{
			public ShortcircuitSetTimeCommand () : base()
			{
			}
		}

		public class WinlineSetTimeCommand : ViewModelCommand
		{
			public WinlineSetTimeCommand () : base()
			{
			}
		}

		public class MatchendTimeCommand : ViewModelCommand
		{
			public MatchendTimeCommand () : base()
			{
			}
		}

		public class DelaySetupCommand : ViewModelCommand
		{
			public DelaySetupCommand () : base()
			{
			}
		}

		public class DelayCountdownCommand : ViewModelCommand
		{
			public DelayCountdownCommand () : base()
			{
			}
		}

		/// <summary>
		/// The string Argument defaults to null, as in the other tutorial commands.
		/// </summary>
		public class OnTutorialTimeCommand : ViewModelCommand
		{
			private string _Argument;

			public OnTutorialTimeCommand () : base()
			{
			}

			public string Argument {
				get {
					return _Argument;
				}
				set {
					this._Argument = value;
				}
			}
		}

		/// <summary>
		/// As with OnShowOptionsMatchCommand, false is both the default and a value that can be
		/// assigned.
		/// </summary>
		public class OnShowOptionsTimeCommand : ViewModelCommand
		{
			private bool _Argument;

			public OnShowOptionsTimeCommand () : base()
			{
			}

			public bool Argument {
				get {
					return _Argument;
				}
				set {
					this._Argument = value;
				}
			}
		}

		/// <summary>
		/// From ActivateMachineCommand to OnTutorialMachineCommand, only the last one has a
		/// payload, again a string that defaults to null.
		/// </summary>
		public class ActivateMachineCommand : ViewModelCommand
		{
			public ActivateMachineCommand () : base()
			{
			}
		}

		public class SetupMachineMoveCommand : ViewModelCommand
		{
			public SetupMachineMoveCommand () : base()
			{
			}
		}

		public class MoveMachineCommand : ViewModelCommand
		{
			public MoveMachineCommand () : base()
			{
			}
		}

		public class BlockingMachineCommand : ViewModelCommand
		{
			public BlockingMachineCommand () : base()
			{
			}
		}

		public class MatchIntroMachineCommand : ViewModelCommand
		{
			public MatchIntroMachineCommand () : base()
			{
			}
		}

		public class ShortcircuitMachineCommand : ViewModelCommand
		{
			public ShortcircuitMachineCommand () : base()
			{
			}
		}

		public class WinlineMachineCommand : ViewModelCommand
		{
			public WinlineMachineCommand () : base()
			{
			}
		}

		public class ReviewMachineCommand : ViewModelCommand
		{
			public ReviewMachineCommand () : base()
			{
			}
		}

		public class MatchOverMachineCommand : ViewModelCommand
		{
			public MatchOverMachineCommand () : base()
			{
			}
		}

		public class BackToMenuMachineCommand : ViewModelCommand
		{
			public BackToMenuMachineCommand () : base()
			{
			}
		}

		public class OnTutorialMachineCommand : ViewModelCommand
		{
			private string _Argument;

			public OnTutorialMachineCommand () : base()
			{
			}

			public string Argument {
				get {
					return _Argument;
				}
				set {
					this._Argument = value;
				}
			}
		}

		/// <summary>
		/// IntroStartCommand and IntroOverCommand carry no payload. They are separate types from
		/// StartIntroCommand, so a handler typed for one cannot accept the others.
		/// </summary>
		public class IntroStartCommand : ViewModelCommand
		{
			public IntroStartCommand () : base()
			{
			}
		}

		public class IntroOverCommand : ViewModelCommand
		{
			public IntroOverCommand () : base()
			{
			}
		}
}
