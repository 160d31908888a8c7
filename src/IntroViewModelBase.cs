/*
 * Holds one integer step value and two parameterless commands for an intro screen, all created in
 * Bind rather than in the constructor. Until Bind runs, every backing field is null, so reading
 * IntroStep or executing a command before binding throws a NullReferenceException. Read and Write
 * persist only the step under the key "IntroStep", and FillCommands and FillProperties describe
 * the same members to the base view model by name.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;
using uFrame.IOC;
using System.Collections.Generic;


namespace BlockingFiveNamespace
{
    public class IntroViewModelBase : ViewModel
    {
        private P<int> _IntroStepProperty;
        private Signal<IntroStartCommand>  _IntroStart;
        private Signal<IntroOverCommand>  _IntroOver;
        /// <summary>
        /// Initialize the ViewModel
        /// </summary>
        public IntroViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual P<int> IntroStepProperty {
            get {
                return _IntroStepProperty;
            }
            set {
                _IntroStepProperty = value;
            }
        }
        
        /// <summary>
        /// Unwraps the observable wrapper; getting or setting the plain int goes through
        /// IntroStepProperty.Value, so changes flow through the wrapper rather than a separate
        /// field.
        /// </summary>
        public virtual int IntroStep
        {
            get
            {
                return IntroStepProperty.Value;
            }
            set
            {
                IntroStepProperty.Value = value;
            }
        }
        
        public virtual Signal<IntroStartCommand> IntroStart
        {
            get
            {
                return _IntroStart;
            }
            set
            {
                _IntroStart = value;
            }
        }
        
        public virtual Signal<IntroOverCommand> IntroOver
        {
            get
            {
                return _IntroOver;
            }
            set
            {
                _IntroOver = value;
            }
        }

        /// <summary>
        /// Used internally to configure the view model during the bind operation
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Signals are assigned through the virtual setters, so a subclass overriding
            // IntroStart or IntroOver sees these instances, while the step wrapper goes straight
            // into its field.
            IntroStart = new Signal<IntroStartCommand>(this);
            IntroOver = new Signal<IntroOverCommand>(this);
            _IntroStepProperty = new P<int>(this, @"IntroStep");
        }

        /// <summary>
        /// Used to Execute all binded event handlers for the IntroStart Command
        /// </summary>
        public virtual void ExecuteIntroStart()
        {
            // A fresh command object is made on each call and pushed to whatever handlers the
            // signal holds.
            IntroStart.OnNext(new IntroStartCommand());
        }
        
        /// <summary>
        /// Used to Execute all binded event handlers for the IntroOver Command
        /// </summary>
        public virtual void ExecuteIntroOver()
        {
            IntroOver.OnNext(new IntroOverCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Reads the key written by Write below; the two key strings must stay identical for a
            // saved value to come back.
            this.IntroStep = stream.DeserializeInt("IntroStep");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            
            
            stream.SerializeInt("IntroStep", this.IntroStep);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // typeof(void) marks both commands as taking no argument.
            list.Add(new ViewModelCommandInfo("IntroStart", IntroStart){ ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("IntroOver", IntroOver){ ParameterType=typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IntroStepProperty, false, false, false, false));
        }
    }
}
