/*
 * Declares the data and command surface of a game camera view model: fifteen typed value holders,
 * one camera state machine and nine command signals, all created together in Bind. The value
 * properties read and write through those holders, and each Execute method builds a fresh command
 * object and passes it to its signal's OnNext. Read and Write persist the sixteen values under
 * string keys that match the names given to the holders in Bind, with the camera state stored by
 * its name. FillCommands and FillProperties list the nine signals and the sixteen holders, so a
 * new member has to be added in Bind, in both persistence methods and in the matching Fill method.
 */
namespace BlockingFiveNamespace
{
    using Invert.Data;
    using Invert.Json;
    using Invert.StateMachine;
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Commands;
    using uFrame.MVVM.Services;
    using uFrame.Serialization;
    using uFrame.Serialization.FullSerializer;
    using UnityEngine;
    using UnityEngine.Events;
    
    
    /// <summary>
    /// Base view model that owns every camera field; the subclass declared below adds only a
    /// constructor, so all behaviour shown lives here, and Bind must run before any value property,
    /// Execute method, Read or Write is used.
    /// </summary>
    public class GameCameraViewModelBase : ViewModel
    {
        /// <summary>
        /// Holds the camera state machine; it stays null until Bind creates it under the name
        /// "CameraState", which is also the key Read and Write use.
        /// </summary>
        private CameraStateMachine _CameraStateProperty;

        /// <summary>
        /// The value holder fields start as null and are filled only in Bind; each holder is given
        /// the same string that Read, Write and FillProperties use for it.
        /// </summary>
        private P<float> _CamYposProperty;

        private P<UnityEngine.Vector3> _LookAtProperty;

        private P<UnityEngine.Vector3> _CamPositionProperty;

        private P<UnityEngine.Vector3> _CamDeltaPositionProperty;

        private P<bool> _IsDragAllowedProperty;

        private P<bool> _IsPinchAllowedProperty;

        private P<bool> _IsTwistAllowedProperty;

        private P<UnityEngine.Vector3> _ShortcircuitPositionProperty;

        private P<UnityEngine.Vector3> _WinlinePositionProperty;

        private P<UnityEngine.Vector3> _CamLastPosP2Property;

        private P<float> _CamPanDurationProperty;

        private P<float> _DragSpeedProperty;

        private P<float> _PinchSpeedProperty;

        private P<UnityEngine.Vector3> _SparkPositionProperty;

        /// <summary>
        /// The only two-component vector among the holders; Read and Write handle it with the
        /// Vector2 calls, not the Vector3 ones.
        /// </summary>
        private P<UnityEngine.Vector2> _CameraShakeActivatorProperty;

        /// <summary>
        /// The nine signal fields also stay null until Bind; each Execute method calls OnNext on
        /// one of them, so calling one earlier dereferences null.
        /// </summary>
        private Signal<MenuCameraCommand> _MenuCamera;

        private Signal<MatchintroCameraCommand> _MatchintroCamera;

        private Signal<MatchCameraCommand> _MatchCamera;

        private Signal<ShortcircuitCameraCommand> _ShortcircuitCamera;

        private Signal<WinlineCameraCommand> _WinlineCamera;

        private Signal<ReviewCameraCommand> _ReviewCamera;

        private Signal<OnMoveCameraCommand> _OnMoveCamera;

        private Signal<OnTutorialCameraCommand> _OnTutorialCamera;

        private Signal<LongDragDetectedCommand> _LongDragDetected;

        /// <summary>
        /// Passes the aggregator straight to the base class and builds no members itself; the
        /// fields are filled later by Bind.
        /// </summary>
        public GameCameraViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        /// <summary>
        /// Exposes the state machine object itself; assigning a new one replaces the field that
        /// Read, Write and FillProperties use afterwards.
        /// </summary>
        public virtual CameraStateMachine CameraStateProperty
        {
            get
            {
                return this._CameraStateProperty;
            }
            set
            {
                this._CameraStateProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes Value on the state machine, so it needs Bind to have run first; Write
        /// depends on this getter to get the Name it stores.
        /// </summary>
        public virtual State CameraState
        {
            get
            {
                return this.CameraStateProperty.Value;
            }
            set
            {
                this.CameraStateProperty.Value = value;
            }
        }

        /// <summary>
        /// These holder accessors get and set only the backing field and raise nothing; assigning
        /// one swaps the whole holder object, and the matching value property then works through
        /// the new holder.
        /// </summary>
        public virtual P<float> CamYposProperty
        {
            get
            {
                return this._CamYposProperty;
            }
            set
            {
                this._CamYposProperty = value;
            }
        }

        public virtual P<UnityEngine.Vector3> LookAtProperty
        {
            get
            {
                return this._LookAtProperty;
            }
            set
            {
                this._LookAtProperty = value;
            }
        }

        public virtual P<UnityEngine.Vector3> CamPositionProperty
        {
            get
            {
                return this._CamPositionProperty;
            }
            set
            {
                this._CamPositionProperty = value;
            }
        }

        public virtual P<UnityEngine.Vector3> CamDeltaPositionProperty
        {
            get
            {
                return this._CamDeltaPositionProperty;
            }
            set
            {
                this._CamDeltaPositionProperty = value;
            }
        }

        public virtual P<bool> IsDragAllowedProperty
        {
            get
            {
                return this._IsDragAllowedProperty;
            }
            set
            {
                this._IsDragAllowedProperty = value;
            }
        }

        public virtual P<bool> IsPinchAllowedProperty
        {
            get
            {
                return this._IsPinchAllowedProperty;
            }
            set
            {
                this._IsPinchAllowedProperty = value;
            }
        }

        public virtual P<bool> IsTwistAllowedProperty
        {
            get
            {
                return this._IsTwistAllowedProperty;
            }
            set
            {
                this._IsTwistAllowedProperty = value;
            }
        }

        public virtual P<UnityEngine.Vector3> ShortcircuitPositionProperty
        {
            get
            {
                return this._ShortcircuitPositionProperty;
            }
            set
            {
                this._ShortcircuitPositionProperty = value;
            }
        }

        public virtual P<UnityEngine.Vector3> WinlinePositionProperty
        {
            get
            {
                return this._WinlinePositionProperty;
            }
            set
            {
                this._WinlinePositionProperty = value;
            }
        }

        public virtual P<UnityEngine.Vector3> CamLastPosP2Property
        {
            get
            {
                return this._CamLastPosP2Property;
            }
            set
            {
                this._CamLastPosP2Property = value;
            }
        }

        public virtual P<float> CamPanDurationProperty
        {
            get
            {
                return this._CamPanDurationProperty;
            }
            set
            {
                this._CamPanDurationProperty = value;
            }
        }

        public virtual P<float> DragSpeedProperty
        {
            get
            {
                return this._DragSpeedProperty;
            }
            set
            {
                this._DragSpeedProperty = value;
            }
        }

        public virtual P<float> PinchSpeedProperty
        {
            get
            {
                return this._PinchSpeedProperty;
            }
            set
            {
                this._PinchSpeedProperty = value;
            }
        }

        public virtual P<UnityEngine.Vector3> SparkPositionProperty
        {
            get
            {
                return this._SparkPositionProperty;
            }
            set
            {
                this._SparkPositionProperty = value;
            }
        }

        public virtual P<UnityEngine.Vector2> CameraShakeActivatorProperty
        {
            get
            {
                return this._CameraShakeActivatorProperty;
            }
            set
            {
                this._CameraShakeActivatorProperty = value;
            }
        }

        /// <summary>
        /// Each value property below forwards to Value on its holder, so before Bind the holder is
        /// null and a get or set dereferences null; Read assigns through these setters, which lets
        /// an override see restored values.
        /// </summary>
        public virtual float CamYpos
        {
            get
            {
                return this.CamYposProperty.Value;
            }
            set
            {
                this.CamYposProperty.Value = value;
            }
        }

        public virtual UnityEngine.Vector3 LookAt
        {
            get
            {
                return this.LookAtProperty.Value;
            }
            set
            {
                this.LookAtProperty.Value = value;
            }
        }

        public virtual UnityEngine.Vector3 CamPosition
        {
            get
            {
                return this.CamPositionProperty.Value;
            }
            set
            {
                this.CamPositionProperty.Value = value;
            }
        }

        public virtual UnityEngine.Vector3 CamDeltaPosition
        {
            get
            {
                return this.CamDeltaPositionProperty.Value;
            }
            set
            {
                this.CamDeltaPositionProperty.Value = value;
            }
        }

        public virtual bool IsDragAllowed
        {
            get
            {
                return this.IsDragAllowedProperty.Value;
            }
            set
            {
                this.IsDragAllowedProperty.Value = value;
            }
        }

        public virtual bool IsPinchAllowed
        {
            get
            {
                return this.IsPinchAllowedProperty.Value;
            }
            set
            {
                this.IsPinchAllowedProperty.Value = value;
            }
        }

        public virtual bool IsTwistAllowed
        {
            get
            {
                return this.IsTwistAllowedProperty.Value;
            }
            set
            {
                this.IsTwistAllowedProperty.Value = value;
            }
        }

        public virtual UnityEngine.Vector3 ShortcircuitPosition
        {
            get
            {
                return this.ShortcircuitPositionProperty.Value;
            }
            set
            {
                this.ShortcircuitPositionProperty.Value = value;
            }
        }

        public virtual UnityEngine.Vector3 WinlinePosition
        {
            get
            {
                return this.WinlinePositionProperty.Value;
            }
            set
            {
                this.WinlinePositionProperty.Value = value;
            }
        }

        public virtual UnityEngine.Vector3 CamLastPosP2
        {
            get
            {
                return this.CamLastPosP2Property.Value;
            }
            set
            {
                this.CamLastPosP2Property.Value = value;
            }
        }

        public virtual float CamPanDuration
        {
            get
            {
                return this.CamPanDurationProperty.Value;
            }
            set
            {
                this.CamPanDurationProperty.Value = value;
            }
        }

        public virtual float DragSpeed
        {
            get
            {
                return this.DragSpeedProperty.Value;
            }
            set
            {
                this.DragSpeedProperty.Value = value;
            }
        }

        public virtual float PinchSpeed
        {
            get
            {
                return this.PinchSpeedProperty.Value;
            }
            set
            {
                this.PinchSpeedProperty.Value = value;
            }
        }

        public virtual UnityEngine.Vector3 SparkPosition
        {
            get
            {
                return this.SparkPositionProperty.Value;
            }
            set
            {
                this.SparkPositionProperty.Value = value;
            }
        }

        public virtual UnityEngine.Vector2 CameraShakeActivator
        {
            get
            {
                return this.CameraShakeActivatorProperty.Value;
            }
            set
            {
                this.CameraShakeActivatorProperty.Value = value;
            }
        }

        /// <summary>
        /// The signal accessors only store and return the field; Bind assigns each signal through
        /// these virtual setters, so an override of a setter sees the signal that Bind creates.
        /// </summary>
        public virtual Signal<MenuCameraCommand> MenuCamera
        {
            get
            {
                return this._MenuCamera;
            }
            set
            {
                this._MenuCamera = value;
            }
        }

        public virtual Signal<MatchintroCameraCommand> MatchintroCamera
        {
            get
            {
                return this._MatchintroCamera;
            }
            set
            {
                this._MatchintroCamera = value;
            }
        }

        public virtual Signal<MatchCameraCommand> MatchCamera
        {
            get
            {
                return this._MatchCamera;
            }
            set
            {
                this._MatchCamera = value;
            }
        }

        public virtual Signal<ShortcircuitCameraCommand> ShortcircuitCamera
        {
            get
            {
                return this._ShortcircuitCamera;
            }
            set
            {
                this._ShortcircuitCamera = value;
            }
        }

        public virtual Signal<WinlineCameraCommand> WinlineCamera
        {
            get
            {
                return this._WinlineCamera;
            }
            set
            {
                this._WinlineCamera = value;
            }
        }

        public virtual Signal<ReviewCameraCommand> ReviewCamera
        {
            get
            {
                return this._ReviewCamera;
            }
            set
            {
                this._ReviewCamera = value;
            }
        }

        public virtual Signal<OnMoveCameraCommand> OnMoveCamera
        {
            get
            {
                return this._OnMoveCamera;
            }
            set
            {
                this._OnMoveCamera = value;
            }
        }

        public virtual Signal<OnTutorialCameraCommand> OnTutorialCamera
        {
            get
            {
                return this._OnTutorialCamera;
            }
            set
            {
                this._OnTutorialCamera = value;
            }
        }

        public virtual Signal<LongDragDetectedCommand> LongDragDetected
        {
            get
            {
                return this._LongDragDetected;
            }
            set
            {
                this._LongDragDetected = value;
            }
        }
        
        /// <summary>
        /// Builds every signal, value holder and the state machine after the base binding; the
        /// names passed here have to match the keys in Read and Write and the entries in
        /// FillCommands, or the persisted and listed members stop lining up.
        /// </summary>
        public override void Bind()
        {
            // Runs the base binding before any of this class's members exist, so base logic cannot
            // reach them from here.
            base.Bind();
            // Each signal is built with this view model as its argument, and nine of them are
            // assigned here through the properties instead of straight to the fields.
            this.MenuCamera = new Signal<MenuCameraCommand>(this);
            this.MatchintroCamera = new Signal<MatchintroCameraCommand>(this);
            this.MatchCamera = new Signal<MatchCameraCommand>(this);
            this.ShortcircuitCamera = new Signal<ShortcircuitCameraCommand>(this);
            this.WinlineCamera = new Signal<WinlineCameraCommand>(this);
            this.ReviewCamera = new Signal<ReviewCameraCommand>(this);
            this.OnMoveCamera = new Signal<OnMoveCameraCommand>(this);
            this.OnTutorialCamera = new Signal<OnTutorialCameraCommand>(this);
            this.LongDragDetected = new Signal<LongDragDetectedCommand>(this);
            // The fifteen value holders are written straight to their backing fields, which skips
            // the virtual holder setters, unlike the signals above.
            this._CamYposProperty = new P<float>(this, "CamYpos");
            this._LookAtProperty = new P<UnityEngine.Vector3>(this, "LookAt");
            this._CamPositionProperty = new P<UnityEngine.Vector3>(this, "CamPosition");
            this._CamDeltaPositionProperty = new P<UnityEngine.Vector3>(this, "CamDeltaPosition");
            this._IsDragAllowedProperty = new P<bool>(this, "IsDragAllowed");
            this._IsPinchAllowedProperty = new P<bool>(this, "IsPinchAllowed");
            this._IsTwistAllowedProperty = new P<bool>(this, "IsTwistAllowed");
            this._ShortcircuitPositionProperty = new P<UnityEngine.Vector3>(this, "ShortcircuitPosition");
            this._WinlinePositionProperty = new P<UnityEngine.Vector3>(this, "WinlinePosition");
            this._CamLastPosP2Property = new P<UnityEngine.Vector3>(this, "CamLastPosP2");
            this._CamPanDurationProperty = new P<float>(this, "CamPanDuration");
            this._DragSpeedProperty = new P<float>(this, "DragSpeed");
            this._PinchSpeedProperty = new P<float>(this, "PinchSpeed");
            this._SparkPositionProperty = new P<UnityEngine.Vector3>(this, "SparkPosition");
            this._CameraShakeActivatorProperty = new P<UnityEngine.Vector2>(this, "CameraShakeActivator");
            // The state machine is created last, under the same "CameraState" name that Write
            // stores and Read passes to SetState.
            this._CameraStateProperty = new CameraStateMachine(this, "CameraState");
        }
        
        /// <summary>
        /// Each call builds a new command object with default fields and hands it to the signal, so
        /// two calls produce two separate commands; the signal must exist, which means Bind has
        /// run.
        /// </summary>
        public virtual void ExecuteMenuCamera()
        {
            this.MenuCamera.OnNext(new MenuCameraCommand());
        }
        
        public virtual void ExecuteMatchintroCamera()
        {
            this.MatchintroCamera.OnNext(new MatchintroCameraCommand());
        }
        
        public virtual void ExecuteMatchCamera()
        {
            this.MatchCamera.OnNext(new MatchCameraCommand());
        }
        
        public virtual void ExecuteShortcircuitCamera()
        {
            this.ShortcircuitCamera.OnNext(new ShortcircuitCameraCommand());
        }
        
        public virtual void ExecuteWinlineCamera()
        {
            this.WinlineCamera.OnNext(new WinlineCameraCommand());
        }
        
        public virtual void ExecuteReviewCamera()
        {
            this.ReviewCamera.OnNext(new ReviewCameraCommand());
        }
        
        public virtual void ExecuteOnMoveCamera()
        {
            this.OnMoveCamera.OnNext(new OnMoveCameraCommand());
        }
        
        /// <summary>
        /// The only command that carries data: the caller's string is copied into the command's
        /// Argument field, and null is passed on unchanged. This matches the string parameter type
        /// that FillCommands lists for OnTutorialCamera.
        /// </summary>
        public virtual void ExecuteOnTutorialCamera(string argument)
        {
            this.OnTutorialCamera.OnNext(new OnTutorialCameraCommand() {
                    Argument = argument});
        }
        
        /// <summary>
        /// Builds a parameterless command like the other Execute methods; FillCommands lists it
        /// with a void parameter type.
        /// </summary>
        public virtual void ExecuteLongDragDetected()
        {
            this.LongDragDetected.OnNext(new LongDragDetectedCommand());
        }
        
        /// <summary>
        /// Restores the persisted values from the stream, one key per member; it assigns into
        /// holders that Bind created, so Bind has to run before Read, and each key read here has to
        /// match the key Write stores.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            // Base fields are restored first, mirroring the order in Write.
            base.Read(stream);
            // The state is saved as a name string and restored through SetState on the field
            // directly, not through the CameraState setter; for example, if Write stored the
            // current state's Name under "CameraState", Read passes that same string back here.
            this._CameraStateProperty.SetState(stream.DeserializeString("CameraState"));
            // The remaining keys go through the virtual value setters, so the new values reach the
            // holders and any override of those setters.
            this.CamYpos = stream.DeserializeFloat("CamYpos");
            this.LookAt = stream.DeserializeVector3("LookAt");
            this.CamPosition = stream.DeserializeVector3("CamPosition");
            this.CamDeltaPosition = stream.DeserializeVector3("CamDeltaPosition");
            this.IsDragAllowed = stream.DeserializeBool("IsDragAllowed");
            this.IsPinchAllowed = stream.DeserializeBool("IsPinchAllowed");
            this.IsTwistAllowed = stream.DeserializeBool("IsTwistAllowed");
            this.ShortcircuitPosition = stream.DeserializeVector3("ShortcircuitPosition");
            this.WinlinePosition = stream.DeserializeVector3("WinlinePosition");
            this.CamLastPosP2 = stream.DeserializeVector3("CamLastPosP2");
            this.CamPanDuration = stream.DeserializeFloat("CamPanDuration");
            this.DragSpeed = stream.DeserializeFloat("DragSpeed");
            this.PinchSpeed = stream.DeserializeFloat("PinchSpeed");
            this.SparkPosition = stream.DeserializeVector3("SparkPosition");
            this.CameraShakeActivator = stream.DeserializeVector2("CameraShakeActivator");
        }
        
        /// <summary>
        /// Writes the base data first and then each value under the same key Read uses, so a stream
        /// written here can be read back member for member.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Only the state's Name is stored, not the state object, which is why Read rebuilds it
            // with SetState; the CameraState getter reads Value from the state machine, so Bind
            // has to have run.
            stream.SerializeString("CameraState", this.CameraState.Name);
            stream.SerializeFloat("CamYpos", this.CamYpos);
            stream.SerializeVector3("LookAt", this.LookAt);
            stream.SerializeVector3("CamPosition", this.CamPosition);
            stream.SerializeVector3("CamDeltaPosition", this.CamDeltaPosition);
            stream.SerializeBool("IsDragAllowed", this.IsDragAllowed);
            stream.SerializeBool("IsPinchAllowed", this.IsPinchAllowed);
            stream.SerializeBool("IsTwistAllowed", this.IsTwistAllowed);
            stream.SerializeVector3("ShortcircuitPosition", this.ShortcircuitPosition);
            stream.SerializeVector3("WinlinePosition", this.WinlinePosition);
            stream.SerializeVector3("CamLastPosP2", this.CamLastPosP2);
            stream.SerializeFloat("CamPanDuration", this.CamPanDuration);
            stream.SerializeFloat("DragSpeed", this.DragSpeed);
            stream.SerializeFloat("PinchSpeed", this.PinchSpeed);
            stream.SerializeVector3("SparkPosition", this.SparkPosition);
            // Uses the Vector2 call to match the DeserializeVector2 call in Read; for example, a
            // value of (0.5, 2) written here under "CameraShakeActivator" comes back as the same
            // pair.
            stream.SerializeVector2("CameraShakeActivator", this.CameraShakeActivator);
        }
        
        /// <summary>
        /// Adds one entry per signal after the base entries, nine in all; each entry pairs a name
        /// with the live signal object, so it has to run after Bind or the entries hold null
        /// signals.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // A parameter type of void marks a command whose Execute method takes no argument,
            // which holds for eight of the nine entries.
            list.Add(new ViewModelCommandInfo("MenuCamera", this.MenuCamera) {
                    ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("MatchintroCamera", this.MatchintroCamera) {
                    ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("MatchCamera", this.MatchCamera) {
                    ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ShortcircuitCamera", this.ShortcircuitCamera) {
                    ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("WinlineCamera", this.WinlineCamera) {
                    ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ReviewCamera", this.ReviewCamera) {
                    ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OnMoveCamera", this.OnMoveCamera) {
                    ParameterType = typeof(void)});
            // The one entry with a string parameter type, matching ExecuteOnTutorialCamera and the
            // Argument field it fills.
            list.Add(new ViewModelCommandInfo("OnTutorialCamera", this.OnTutorialCamera) {
                    ParameterType = typeof(string)});
            list.Add(new ViewModelCommandInfo("LongDragDetected", this.LongDragDetected) {
                    ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Adds sixteen entries after the base ones: the state machine and the fifteen value
        /// holders, each with the same four false flags; like FillCommands it reads the fields, so
        /// it needs Bind to have run first.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The state machine is listed from its field the same way as the value holders, and
            // comes first, as it does in Read and Write.
            list.Add(new ViewModelPropertyInfo(this._CameraStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CamYposProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LookAtProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CamPositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CamDeltaPositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsDragAllowedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsPinchAllowedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsTwistAllowedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ShortcircuitPositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._WinlinePositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CamLastPosP2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CamPanDurationProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._DragSpeedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PinchSpeedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SparkPositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CameraShakeActivatorProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// ViewModels are the main source of game logic in the application. They serve two primary purposes:
    /// 1. Expose data to views for display
    /// 2. Provide methods/commands for executing intents initiated at the views
    /// </summary>
    public class GameCameraViewModel : GameCameraViewModelBase
    {
        /// <summary>
        /// This constructor is called by the IOC container, all dependancies defined on this constructor will be automatically injected.
        /// </summary>
        public GameCameraViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
