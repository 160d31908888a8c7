/*
 * Links a camera object to a GameCameraViewModel under the uFrame MVVM framework.
 * InitializeViewModel seeds the model from hidden serialized inspector values. Bind subscribes
 * overridable handlers to the camera state machine and to three model properties, and each
 * subscription can be switched off with its own toggle. The Execute methods go the other way: they
 * send command objects, each stamped with the bound model as Sender, into the model's command
 * streams. Subclasses react by overriding the empty On... and ...Changed hooks.
 */
using System;
using Invert.StateMachine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.Events;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Serialization;
namespace BlockingFiveNamespace {
	/// <summary>
	/// Base-Class for views of type CAMERA
	/// </summary>
	public class CameraViewBase : uFrame.MVVM.ViewBase {
		//############################################
		// Inspector Fields
		//############################################
		#region InspectorFields
		#region PublicDataMembers
// --------FIELDS
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public float _CamYpos;
		/// <summary>
		/// In this class the hidden view-model fields are read only in InitializeViewModel, as
		/// starting values, so editing one later does not change the model through this code.
		/// </summary>
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public Vector3 _LookAt;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public Vector3 _CamPosition;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public Vector3 _CamDeltaPosition;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public bool _IsDragAllowed;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public bool _IsPinchAllowed;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public bool _IsTwistAllowed;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public Vector3 _ShortcircuitPosition;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public Vector3 _WinlinePosition;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public Vector3 _CamLastPosP2;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public float _CamPanDuration;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public float _DragSpeed;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public float _PinchSpeed;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public Vector3 _SparkPosition;
		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]		public Vector2 _CameraShakeActivator;
	
		#endregion // PublicDataMembers
		
		#region ProtectedDataMembers
		
		// --------LIST OF BINDINGS
		[HideInInspector]
		[FormerlySerializedAs("_CameraStateonlyWhenChanged")]
		[SerializeField]
		[UFGroup("CameraState")]
		protected bool _CameraStateOnlyWhenChanged;
		/// <summary>
		/// Each OnlyWhenChanged flag is passed as the third argument of the matching BindProperty
		/// or BindStateProperty call in Bind. FormerlySerializedAs lets Unity load a value that was
		/// saved under the old field name with a lowercase "only".
		/// </summary>
		[HideInInspector]
		[FormerlySerializedAs("_CamLastPosP2onlyWhenChanged")]
		[SerializeField]
		[UFGroup("CamLastPosP2")]
		protected bool _CamLastPosP2OnlyWhenChanged;
		[HideInInspector]
		[FormerlySerializedAs("_SparkPositiononlyWhenChanged")]
		[SerializeField]
		[UFGroup("SparkPosition")]
		protected bool _SparkPositionOnlyWhenChanged;
		[HideInInspector]
		[FormerlySerializedAs("_CameraShakeActivatoronlyWhenChanged")]
		[SerializeField]
		[UFGroup("CameraShakeActivator")]
		protected bool _CameraShakeActivatorOnlyWhenChanged;
		#endregion // ProtectedDataMembers
		
		#region BindingToggles
		/// <summary>
		/// These toggles default to true. Clearing one makes Bind skip that subscription, so the
		/// matching handler is never wired up here.
		/// </summary>
		[UFToggleGroup("CameraState")]
		[HideInInspector]
		public bool _BindCameraState = true;
		[UFToggleGroup("CamLastPosP2")]
		[HideInInspector]
		public bool _BindCamLastPosP2 = true;
		[UFToggleGroup("SparkPosition")]
		[HideInInspector]
		public bool _BindSparkPosition = true;
		[UFToggleGroup("CameraShakeActivator")]
		[HideInInspector]
		public bool _BindCameraShakeActivator = true;
		#endregion // BindingToggles
		#endregion // InspectorFields
		/// <summary>
		/// Default identifier of the view model this view is bound to
		/// </summary>
		public override string DefaultIdentifier { get { return "GameCamera"; } }
		/// <summary>
		/// The GameCamera accessor below casts ViewModelObject to this type. If a model of another
		/// type is bound, that access throws InvalidCastException.
		/// </summary>
		public override System.Type ViewModelType { get { return typeof(GameCameraViewModel); } }
		/// <summary>
		/// TypedViewModel which is of type GameCameraViewModel
		/// </summary>
		public GameCameraViewModel GameCamera { get { return ((GameCameraViewModel)(base.ViewModelObject)); } }
		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
			base.InitializeViewModel(model);
			// This cast throws InvalidCastException for any model that is not a
			// GameCameraViewModel. It runs after the base initialization has finished.
			var castedModel = (GameCameraViewModel)model;
			// Every serialized value is written over the model's current value. CameraState is not
			// copied because this class has no serialized field for it.
			castedModel.CamYpos = _CamYpos;
			castedModel.LookAt = _LookAt;
			castedModel.CamPosition = _CamPosition;
			castedModel.CamDeltaPosition = _CamDeltaPosition;
			castedModel.IsDragAllowed = _IsDragAllowed;
			castedModel.IsPinchAllowed = _IsPinchAllowed;
			castedModel.IsTwistAllowed = _IsTwistAllowed;
			castedModel.ShortcircuitPosition = _ShortcircuitPosition;
			castedModel.WinlinePosition = _WinlinePosition;
			castedModel.CamLastPosP2 = _CamLastPosP2;
			castedModel.CamPanDuration = _CamPanDuration;
			castedModel.DragSpeed = _DragSpeed;
			castedModel.PinchSpeed = _PinchSpeed;
			castedModel.SparkPosition = _SparkPosition;
			castedModel.CameraShakeActivator = _CameraShakeActivator;
		}
		/// <summary>
		/// Binds the view model properties to the view
		/// </summary>
		public override void Bind() {
			// The base binding runs first, then the four optional subscriptions, each guarded by
			// its toggle.
			base.Bind();
			if (_BindCameraState) {
				// BindStateProperty sends each camera state-machine transition to
				// CameraStateChanged.
				this.BindStateProperty(this.GameCamera.CameraStateProperty, CameraStateChanged, _CameraStateOnlyWhenChanged);
			}
			if (_BindCamLastPosP2) {
				this.BindProperty(this.GameCamera.CamLastPosP2Property, CamLastPosP2Changed, _CamLastPosP2OnlyWhenChanged);
			}
			if (_BindSparkPosition) {
				this.BindProperty(this.GameCamera.SparkPositionProperty, SparkPositionChanged, _SparkPositionOnlyWhenChanged);
			}
			if (_BindCameraShakeActivator) {
				this.BindProperty(this.GameCamera.CameraShakeActivatorProperty, CameraShakeActivatorChanged, _CameraShakeActivatorOnlyWhenChanged);
			}
		}
		/// <summary>
		/// The checks are separate ifs, not else-ifs. A state whose type matches more than one
		/// listed class fires every matching hook, in the order listed. A state that matches none
		/// fires no hook.
		/// </summary>
		public virtual void CameraStateChanged(State state) {
			if (state is CamIdle) {
				OnCamIdle();
			}
			if (state is CamMenu) {
				OnCamMenu();
			}
			if (state is CamMatch) {
				OnCamMatch();
			}
			if (state is CamShortcircuit) {
				OnCamShortcircuit();
			}
			if (state is CamWinline) {
				OnCamWinline();
			}
			if (state is CamReview) {
				OnCamReview();
			}
			if (state is CamMatchintro) {
				OnCamMatchintro();
			}
		}
		/// <summary>
		/// The state hooks are empty here, so a subclass overrides only the states it needs to
		/// handle.
		/// </summary>
		public virtual void OnCamIdle() {
		}
		public virtual void OnCamMenu() {
		}
		public virtual void OnCamMatch() {
		}
		public virtual void OnCamShortcircuit() {
		}
		public virtual void OnCamWinline() {
		}
		public virtual void OnCamReview() {
		}
		public virtual void OnCamMatchintro() {
		}
		/// <summary>
		/// Value handlers for the bound vector properties. They are called only if the matching
		/// _Bind toggle was true when Bind ran.
		/// </summary>
		public virtual void CamLastPosP2Changed(Vector3 value) {
		}
		public virtual void SparkPositionChanged(Vector3 value) {
		}
		public virtual void CameraShakeActivatorChanged(Vector2 value) {
		}
		/// <summary>
		/// Each parameterless Execute method builds a new command whose Sender is the current
		/// GameCamera and publishes it with OnNext. The model's own subscribers then handle it.
		/// </summary>
		public virtual void ExecuteMenuCamera() {
			this.GameCamera.MenuCamera.OnNext(new MenuCameraCommand() {Sender = GameCamera, });
		}
		public virtual void ExecuteMatchintroCamera() {
			this.GameCamera.MatchintroCamera.OnNext(new MatchintroCameraCommand() {Sender = GameCamera, });
		}
		public virtual void ExecuteMatchCamera() {
			this.GameCamera.MatchCamera.OnNext(new MatchCameraCommand() {Sender = GameCamera, });
		}
		public virtual void ExecuteShortcircuitCamera() {
			this.GameCamera.ShortcircuitCamera.OnNext(new ShortcircuitCameraCommand() {Sender = GameCamera, });
		}
		public virtual void ExecuteWinlineCamera() {
			this.GameCamera.WinlineCamera.OnNext(new WinlineCameraCommand() {Sender = GameCamera, });
		}
		public virtual void ExecuteReviewCamera() {
			this.GameCamera.ReviewCamera.OnNext(new ReviewCameraCommand() {Sender = GameCamera, });
		}
		/// <summary>
		/// Like the other parameterless forms, this one sends a command with no extra data.
		/// </summary>
		public virtual void ExecuteOnMoveCamera() {
			this.GameCamera.OnMoveCamera.OnNext(new OnMoveCameraCommand() {Sender = GameCamera, });
		}
		/// <summary>
		/// Publishes a plain LongDragDetectedCommand. Any data the handler needs must come from the
		/// model, because the command carries only Sender.
		/// </summary>
		public virtual void ExecuteLongDragDetected() {
			this.GameCamera.LongDragDetected.OnNext(new LongDragDetectedCommand() {Sender = GameCamera, });
		}
		/// <summary>
		/// The command overloads overwrite the caller's Sender with GameCamera before publishing.
		/// Whatever Sender the caller set is lost, and the caller's command object is changed in
		/// place.
		/// </summary>
		public virtual void ExecuteMenuCamera(MenuCameraCommand command) {
			command.Sender = GameCamera;
			this.GameCamera.MenuCamera.OnNext(command);
		}
		public virtual void ExecuteMatchintroCamera(MatchintroCameraCommand command) {
			command.Sender = GameCamera;
			this.GameCamera.MatchintroCamera.OnNext(command);
		}
		public virtual void ExecuteMatchCamera(MatchCameraCommand command) {
			command.Sender = GameCamera;
			this.GameCamera.MatchCamera.OnNext(command);
		}
		public virtual void ExecuteShortcircuitCamera(ShortcircuitCameraCommand command) {
			command.Sender = GameCamera;
			this.GameCamera.ShortcircuitCamera.OnNext(command);
		}
		public virtual void ExecuteWinlineCamera(WinlineCameraCommand command) {
			command.Sender = GameCamera;
			this.GameCamera.WinlineCamera.OnNext(command);
		}
		public virtual void ExecuteReviewCamera(ReviewCameraCommand command) {
			command.Sender = GameCamera;
			this.GameCamera.ReviewCamera.OnNext(command);
		}
		public virtual void ExecuteOnMoveCamera(OnMoveCameraCommand command) {
			command.Sender = GameCamera;
			this.GameCamera.OnMoveCamera.OnNext(command);
		}
		/// <summary>
		/// OnTutorialCamera has no parameterless form. Callers pass either a full command or a
		/// string, using the overload further down.
		/// </summary>
		public virtual void ExecuteOnTutorialCamera(OnTutorialCameraCommand command) {
			command.Sender = GameCamera;
			this.GameCamera.OnTutorialCamera.OnNext(command);
		}
		public virtual void ExecuteLongDragDetected(LongDragDetectedCommand command) {
			command.Sender = GameCamera;
			this.GameCamera.LongDragDetected.OnNext(command);
		}
		/// <summary>
		/// The string becomes the command's Argument, so the tutorial step handler receives it
		/// without having to build a command.
		/// </summary>
		public virtual void ExecuteOnTutorialCamera(string arg) {
			this.GameCamera.OnTutorialCamera.OnNext(new OnTutorialCameraCommand() {Sender = GameCamera, Argument = arg});
		}
	}
}
