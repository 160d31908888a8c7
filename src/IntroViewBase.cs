/*
 * Serves as the uFrame view base for an IntroViewModel. When the view model is initialized, the
 * step value saved in the inspector is copied into the view model's IntroStep. Bind then
 * subscribes IntroStepChanged to that property unless the toggle is off. The Execute methods
 * publish IntroStart or IntroOver commands on the view model's signals, with the view model set as
 * the sender. Subclasses react by overriding IntroStepChanged.
 */
using BlockingFiveNamespace;
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine;

namespace BlockingFiveNamespace {
    public class IntroViewBase : ViewBase {
        
        /// <summary>
        /// The backing field for the view model introStep property
        /// </summary>
        [SerializeField]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _IntroStep;
        
        /// <summary>
        /// Passed as the last argument of BindProperty in Bind. FormerlySerializedAs keeps values
        /// that scenes saved under the older field name.
        /// </summary>
        [UFGroup("IntroStep")]
        [SerializeField]
        [HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_IntroSteponlyWhenChanged")]
        protected bool _IntroStepOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind makes no subscription, so IntroStepChanged is never called by the
        /// binding.
        /// </summary>
        [UFToggleGroup("IntroStep")]
        [HideInInspector()]
        public bool _BindIntroStep = true;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType {
            get {
                return typeof(IntroViewModel);
            }
        }

        public IntroViewModel Intro {
            get {
                return (IntroViewModel)ViewModelObject;
            }
        }

        /// <summary>
        /// The base runs first, and then the inspector value overwrites whatever IntroStep the
        /// model held.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var viewModelTyped = (IntroViewModel)model;
            viewModelTyped.IntroStep = this._IntroStep;
        }

        public override void Bind() {
            base.Bind();
            if (_BindIntroStep) {
                this.BindProperty(this.Intro.IntroStepProperty, this.IntroStepChanged, _IntroStepOnlyWhenChanged);
            }
        }

        public virtual void IntroStepChanged(int value) {
        }

        public virtual void ExecuteIntroStart() {
            this.Intro.IntroStart.OnNext(new IntroStartCommand() {
                        Sender = this.Intro,
                    });
        }

        public virtual void ExecuteIntroOver() {
            this.Intro.IntroOver.OnNext(new IntroOverCommand() {
                        Sender = this.Intro,
                    });
        }

        /// <summary>
        /// Any Sender already on the passed command is replaced with this view's model before
        /// publishing.
        /// </summary>
        public virtual void ExecuteIntroStart(IntroStartCommand command) {
            command.Sender = this.Intro;
            this.Intro.IntroStart.OnNext(command);
        }

        public virtual void ExecuteIntroOver(IntroOverCommand command) {
            command.Sender = this.Intro;
            this.Intro.IntroOver.OnNext(command);
        }
    }
}
