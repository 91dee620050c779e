/*
 * Sets up the property model of a block editor and drives an online trace of three signals from
 * it. The constructor registers named constant properties that later limit helpers look up by
 * name. SetupHeader wires a cycle time, start and stop buttons and an integer trace state. That
 * state's calculator reacts to button presses, monitoring, header visibility and CPU mode, and
 * defers trace start and warnings until after the current update pass. The tracing object is
 * created lazily from the Setpoint, ProcessValue and ManipulatedValue names, so those and ToDbName
 * must be set before SetupHeader or any tracing call; DisposeTrace drops it so the next access
 * rebuilds it. Protected helpers let derived classes create configuration properties with
 * tooltips, limits and enable dependencies and arrange them in an expert list hierarchy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.ExpertList.Interfaces;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.Property.Factories;
using Siemens.Welrator.Tech.Framework.PropertyUpdate;
using Siemens.Welrator.Tech.Framework.SPL;
using Siemens.Welrator.Tech.Framework.Trace;
using Siemens.Welrator.Tech.Framework.UI;
using Siemens.Welrator.Tech.Framework.Unit;
using Siemens.TechTrace.Editor.Interfaces.Presentation;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Welrator.Tech.PIDClassic.Resources;
using Siemens.Welrator.Tech.PIDClassic.CB;

namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    public class DomainClass
       : Framework.Domain.DomainClass, IBusinessLogicObject, ITfpViewHook
    {
        /// <summary>
        /// Prefix for the resource class lookup: SetupHeader appends ToDbName and
        /// "ChartControlResources" and resolves the result with Type.GetType, which yields null
        /// when no such type is loaded.
        /// </summary>
        internal const string DialogResourceNamespace = "Siemens.Welrator.Tech.PIDClassic.Resources.";

        /// <summary>
        /// Created on the first GetTracing call and cleared by DisposeTrace; every trace, presenter
        /// and recording access goes through it.
        /// </summary>
        private ITracing _tracing;
        /// <summary>
        /// Used to build the resource class name in SetupHeader and the palette id in
        /// OnAllViewCreationFinished, so it must be set before either runs.
        /// </summary>
        internal string ToDbName { get; set; }
        /// <summary>
        /// Setpoint, ProcessValue and ManipulatedValue are suffixed with "?Online" to form the
        /// traced values when the tracing object is first built; Setpoint and ProcessValue also
        /// name signals 0 and 1 in the record XML.
        /// </summary>
        internal string Setpoint { get; set; }
        internal string ProcessValue { get; set; }
        internal string ManipulatedValue { get; set; }
        /// <summary>
        /// Name given to signal 2 in the record XML, while ManipulatedValue is used only for the
        /// traced value.
        /// </summary>
        internal string GuiNameManipulatedValue { get; set; }

        /// <summary>
        /// Set from the constructor argument and used to reach the working context and the database
        /// name for tracing and the CPU warnings.
        /// </summary>
        public Siemens.Automation.ObjectFrame.ICoreObject CoreObject { get; set; }

        /// <summary>
        /// Runs the configuration hook before the commissioning hook; both are empty here and
        /// filled in by derived classes.
        /// </summary>
        public void OnViewCreate(IView view)
        {
            ConfigurationCreateViewHook(view);
            CommissioningCreateViewHook(view);
        }

        /// <summary>
        /// PassThroughNonNull runs inside the base call because base arguments are evaluated before
        /// the body; without it a null coreObject would fail on the Context cast instead of raising
        /// ArgumentNullException.
        /// </summary>
        public DomainClass([NotNull] ICoreObject coreObject)
           : base("DomainClass", ((IDlc)PassThroughNonNull(coreObject).Context).WorkingContext,
              new SplModelPropertyProvider(coreObject), false)
        {
            CoreObject = coreObject;
            // Label and mode property factories are added as extra providers next to the model
            // provider passed to the base constructor.
            AddPropertyProvider(new LabelPropertyFactory(this));
            AddPropertyProvider(new ModePropertyFactory(this));

            // Constants are registered under fixed names such as "C 0.000 s"; AddS7TimeCheck looks
            // two of them up by these exact strings, so renaming one here breaks that lookup.
            var c0 = new ToConstantProperty<float>("C 0.0", this, 0.0f, TypeClass.Real);
            AddPublicProperty(c0);

            var c0001 = new ToConstantProperty<double>("C 0.001", this, 0.001, TypeClass.LReal);
            AddPublicProperty(c0001);

            // The constants ending in "s" carry seconds as display unit, so limit checks against
            // them show the same unit as the time properties they bound.
            var c0s = new ToConstantProperty<double>("C 0.000 s", this, 0.0, TypeClass.LReal)
                         {
                            DisplayUnit = Time.Second
                         };
            AddPublicProperty(c0s);

            var c86400s = new ToConstantProperty<double>("C 86400.000 s", this, 86400.0, TypeClass.LReal)
                              {
                                 DisplayUnit = Time.Second
                              };
            AddPublicProperty(c86400s);

            var c0001s = new ToConstantProperty<double>("C 0.001 s", this, 0.001, TypeClass.LReal)
                            {
                               DisplayUnit = Time.Second
                            };
            AddPublicProperty(c0001s);
        }

        /// <summary>
        /// Hands the trace presenter to each cursor view palette found through the task card
        /// service of each editor page frame; the palette id is built from ToDbName, so ToDbName
        /// decides which palettes are found.
        /// </summary>
        public void OnAllViewCreationFinished(IEditorFrameGroup editorFrameGroup)
        {
            if (editorFrameGroup == null) return;
            foreach (var frame in editorFrameGroup.GetFrames<IEditorPageFrame>())
            {
                var taskCardService = frame.AccessService<ITaskCardService>();
                if (taskCardService == null) return;
                var Guid = "Siemens.Welrator.Tech.PIDClassic.FB." + ToDbName + ".Commissioning.TaskCard.CursorView";
                foreach (var viewFrame in taskCardService.FindPalettes(Guid))
                {
                    // GetTracing creates the tracing object here if it does not exist yet.
                    viewFrame.View.SetPayload(GetTracing().TracePresenter);
                }
            }
        }

        /// <summary>
        /// Answers the view hook query with this object and the trace presenter query by delegating
        /// to the lazily created tracing object, so asking for a presenter builds the tracing; any
        /// other type falls through to the base.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(ITfpViewHook))
            {
                return this;
            }

            if (serviceType == typeof(ITracePresenter))
            {
                return ((IServiceProvider)GetTracing()).GetService(serviceType);
            }

            return base.GetService(serviceType);
        }

        /// <summary>
        /// Must run after ToDbName is set, since the resource class name is built from it; the
        /// properties created here are captured by the calculators below, so they all share one
        /// header's state.
        /// </summary>
        internal void SetupHeader()
        {
            // Tracks whether the header view is shown; a change to false stops a running trace
            // through the trace state calculator.
            var headerViewState = new EnvironmentalProperty<Boolean>("HeaderViewState", this, false);
            AddPublicProperty(headerViewState);
            var resourceClass = Type.GetType(DialogResourceNamespace + ToDbName + "ChartControlResources");

            #region TraceButtonState

            // Trace state starts at -1; the calculator below sets -1 when stopped, 1 after
            // starting monitoring on a start press, and 2 once recording has been scheduled.
            var traceButtonState = new VolatileProperty<int>("TraceButtonState", this, -1);

            #endregion

            #region CycleTime

            // Cycle time in seconds, default 0.3, bounded by the 0.3 and 3600 limit constants
            // created below.
            var cycleTime = new VolatileProperty<Double>("CycleTime", this, 0.3)
            {
                DisplayName = new MultiLanguageString("CycleTimeComboBoxDisplayName", resourceClass),
                ToolTip = GetToolTip("CycleTimeComboBox", resourceClass)
            };
            // These dependencies recompute enablement and read-only state when monitoring, the
            // trace state or the monitoring button availability change.
            cycleTime.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.UiPropertiesEnable);
            cycleTime.CreateCalcDepTo(traceButtonState).AddReason(TFPPs.Value, TFPPs.ReadOnly);
            cycleTime.CreateCalcDepTo(IsMonitoringButtonEnabled).AddReason(TFPPs.Value, TFPPs.ReadOnly);

            cycleTime.EnableCalculator = () =>
            {
                return true;
            };

            // Editable only while the monitoring button is enabled and the trace state is -1 or 1;
            // for example state 2, set once recording is scheduled, or an unset state makes it
            // read-only, so the rate cannot change mid-recording.
            cycleTime.ReadOnlyCalculator = () =>
            {
                return !IsMonitoringButtonEnabled.Value || (!traceButtonState.HasValue || (traceButtonState.Value != -1 && !(traceButtonState.Value == 1)));
            };

            cycleTime.SetClientTypeConverter(new RefreshTimeTypeConverter());
            cycleTime.DisplayUnit = Time.Second;

            var cycleTimeLowerLimit = new ToConstantProperty<double>("CycleTimeLowerLimit", this, 0.3);
            var cycleTimeUpperLimit = new ToConstantProperty<double>("CycleTimeUpperLimit", this, 3600);
            AddPublicProperty(cycleTimeLowerLimit);
            AddPublicProperty(cycleTimeUpperLimit);

            // Limits are bound as properties rather than numbers, so the check uses the current
            // values of the limit constants.
            cycleTime.SetLimits(cycleTimeLowerLimit, cycleTimeUpperLimit);

            AddPublicProperty(cycleTime);
            #endregion

            #region StopTrace Button

            // The stop button is shown and enabled only while monitoring with trace state 2, that
            // is after a recording has been scheduled.
            var stopTrace = new VolatileProperty<bool>("StopTrace", this, false)
            {
                DisplayName = new MultiLanguageString("StopTraceButtonDisplayName", resourceClass),
                ToolTip = GetToolTip("StartTraceButton", resourceClass)
            };
            stopTrace.CreateCalcDepTo(stopTrace).AddReason(TFPPs.Value, TFPPs.Browsable);
            stopTrace.CreateCalcDepTo(traceButtonState).AddReason(TFPPs.Value, TFPPs.Browsable);
            stopTrace.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.Browsable);

            stopTrace.ReadOnlyCalculator = () =>
                          false;

            stopTrace.BrowsableCalculator = () =>

                IsMonitoring && traceButtonState.HasValue
                && traceButtonState.Value.Equals(2);

            stopTrace.EnableCalculator = () => IsMonitoring
                                     && traceButtonState.HasValue
                                     && traceButtonState.Value.Equals(2);
            AddPublicProperty(stopTrace);

            #endregion

            #region StartTrace Button

            // Start needs the monitoring button enabled, a cycle time that has a value and no
            // error, and either no monitoring or a trace state that is unset or -1; pressing it
            // without monitoring is allowed because the state calculator then starts monitoring
            // first.
            var startTrace = new VolatileProperty<bool>("StartTrace", this, false)
            {

                ToolTip = GetToolTip("StartTraceButton", resourceClass)
            };
            startTrace.CreateCalcDepTo(startTrace).AddReason(TFPPs.Value, TFPPs.Enable);
            startTrace.CreateCalcDepTo(cycleTime).AddReason(TFPPs.UiPropertiesHasValue, TFPPs.Enable);
            startTrace.CreateCalcDepTo(traceButtonState).AddReason(TFPPs.Value, TFPPs.Browsable);
            startTrace.CreateCalcDepTo(stopTrace).AddReason(TFPPs.UiPropertiesBrowsable, TFPPs.UiPropertiesBrowsable);
            startTrace.CreateCalcDepTo(IsMonitoringButtonEnabled).AddReason(TFPPs.Value, TFPPs.Enable);

            startTrace.ReadOnlyCalculator = () => false;

            startTrace.EnableCalculator = () => IsMonitoringButtonEnabled.Value
                                    && (!IsMonitoring
                                    || !traceButtonState.HasValue
                                    || traceButtonState.Value.Equals(-1)) &&
                                    (cycleTime.HasValue && !cycleTime.IsErroneous);
            // Start is browsable exactly when stop is not, so the two buttons take turns; the
            // dependency on stop's browsable flag keeps this in step.
            startTrace.BrowsableCalculator = () => !stopTrace.Browsable;
            AddPublicProperty(startTrace);

            #endregion

            // Runs after the update pass: loads the three-signal configuration, clears old samples
            // and starts recording at the cycle time converted to milliseconds, e.g. 0.3 s gives
            // 300 ms; 0.3 s is also used when the cycle time has no value.
            Action actionStartTrace = () =>
            {
                GetTracing().InitializeTrace(CreateRecordSignalXml(),false);
                                          GetTraceRecording().Reset();

                                          var cycleTimeInSeconds = 0.3;

                                          if (cycleTime.HasValue)
                                              cycleTimeInSeconds =
                                                 cycleTime.Value;

                                          var cycleTimeInMSec = cycleTimeInSeconds * 1000;

                                          GetTraceRecording().StartRecording(cycleTimeInMSec);
            }
;
            // Shows the CPU-not-in-run message as a message box titled with the block's database
            // name; nothing is shown if the feedback service or its context cannot be obtained.
            Action actionWarningCpuNotInRunAsMessageBox = () =>
            {
                var paramaters = new MessageCellParameters(null, string.Empty);

                var context =

                    ((IFeedbackService)Util.GetWorkingContext(CoreObject)
                        .DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService"))
                    ?.CreateFeedbackContext(string.Empty);
                if (context == null) return;

                context.TitleMultiLanguageString =  new MultiLanguageString(Util.GetToDbName(CoreObject));
                context.Log("TfpFrameworkFeedbackService",
                               "MSG_CPU_NOT_IN_RUN", DisplayStrategy.MessageBox,paramaters);
            };

            // Logs the same message to the feedback output through the service's default context,
            // prefixed with the database name and a colon.
            Action actionWarningCpuNotInRunAsFeedback = () =>
            {
                var paramaters = new MessageCellParameters(null, Util.GetToDbName(CoreObject) + ": ");

                var context =

                    (IFeedbackService)Util.GetWorkingContext(CoreObject)
                        .DlcManager.Load(
                            "Siemens.Automation.CommonServices.FeedbackService");
                if (context == null) return;

                context.DefaultContext.Log("TfpFrameworkFeedbackService","MSG_CPU_NOT_IN_RUN",DisplayStrategy.Feedback,paramaters);
                return;
            };

            // The state is recomputed whenever either button, monitoring, header visibility, CPU
            // mode or the external termination flag changes; the calculator decides what to do by
            // checking which of these started the update.
            traceButtonState.CreateCalcDepTo(startTrace).AddReason(TFPPs.Value, TFPPs.Value);
            traceButtonState.CreateCalcDepTo(stopTrace).AddReason(TFPPs.Value, TFPPs.Value);
            traceButtonState.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.Value);
            traceButtonState.CreateCalcDepTo(headerViewState).AddReason(TFPPs.Value, TFPPs.Value);
            traceButtonState.CreateCalcDepTo(CpuOnlineOperatingMode).AddReason(TFPPs.Value, TFPPs.Value);
            traceButtonState.CreateCalcDepTo(PLCActionExternallyTerminated).AddReason(TFPPs.Value, TFPPs.Value);

            // Cases are checked in order and the first match wins, so an external termination
            // overrides a simultaneous stop or start.
            traceButtonState.ValueCalculator = () =>
             {
                // option: the action was terminated externally
                if (PLCActionExternallyTerminated.IsChangeInitiator && PLCActionExternallyTerminated.HasValue && PLCActionExternallyTerminated.Value)
                {
                    return -1;
                }

                // option: we stop the tracing by hitting the stop button,
                // by leaving monitoring, by closing the header view or because the cpu left run mode
                if (stopTrace.IsChangeInitiator
                    || (IsMonitoring.IsChangeInitiator
                    && !IsMonitoring
                    && traceButtonState.HasValueBeforeUpdate
                    && (traceButtonState.ValueBeforeUpdate.Equals(1) || traceButtonState.ValueBeforeUpdate.Equals(2)))
                    || (headerViewState.IsChangeInitiator && headerViewState.HasValue && !headerViewState.Value)
                    || (CpuOnlineOperatingMode.IsChangeInitiator
                        && CpuOnlineOperatingMode.HasValue
                        && !CpuOnlineOperatingMode.Value.Equals(OnlineOperatingMode.Run) &&
                        !CpuOnlineOperatingMode.Value.Equals(OnlineOperatingMode.Transitioning)))
                {
                    // Leaving monitoring counts as a stop only when the prior state was 1 or 2,
                    // and a CPU mode change only when the new mode is neither Run nor
                    // Transitioning. The recording is stopped only if one is running, but -1 is
                    // returned in every stop case; a CPU-caused stop also posts the feedback
                    // warning after the pass.
                    if (GetTraceRecording() != null && GetTraceRecording().IsRecording())
                    {
                        if (CpuOnlineOperatingMode.IsChangeInitiator)
                        {
                            ActionExecutor.ExecuteAfterCurrentUpdatePass(actionWarningCpuNotInRunAsFeedback);
                        }
                        GetTraceRecording().StopRecording();
                    };

                    return -1;
                }

                // option: we start without monitoring => start monitoring first
                if (!IsMonitoring && startTrace.IsChangeInitiator)
                {
                    // Starting without monitoring only starts monitoring and returns 1; when
                    // monitoring then changes, this calculator runs again with prior state 1 and
                    // reaches the start case below.
                    StartMonitoring();
                    return 1;
                }
                // option: we start our new trace
                if (startTrace.IsChangeInitiator || (traceButtonState.HasValueBeforeUpdate && (traceButtonState.ValueBeforeUpdate.Equals(1) || traceButtonState.ValueBeforeUpdate.Equals(2))))
                {
                    // Recording is scheduled rather than started inline so it begins after the
                    // current update pass. Example: start pressed while monitoring with the CPU in
                    // Run gives 2 at once; pressed while not monitoring it gives 1, then 2 when
                    // monitoring turns on.
                    if (IsMonitoring && CpuOnlineOperatingMode.HasValue && CpuOnlineOperatingMode.Value.Equals(OnlineOperatingMode.Run))
                    {
                        ActionExecutor.ExecuteAfterCurrentUpdatePass(actionStartTrace);
                        return 2;
                    }
                }

                // cpu is not in run mode
                if (startTrace.IsChangeInitiator || (traceButtonState.HasValueBeforeUpdate && (traceButtonState.ValueBeforeUpdate.Equals(1) || traceButtonState.ValueBeforeUpdate.Equals(2))))
                {
                    // Reached when the start case did not return: with monitoring on and the CPU
                    // in a mode other than Run or Transitioning, a message box is scheduled and
                    // the state resets to -1. In Transitioning the value is kept, so with prior
                    // state 1 a later change to Run starts the recording.
                    if (IsMonitoring && CpuOnlineOperatingMode.HasValue)
                    {
                        if (!CpuOnlineOperatingMode.Value.Equals(OnlineOperatingMode.Run))
                        {
                            if (!CpuOnlineOperatingMode.Value.Equals(OnlineOperatingMode.Transitioning))
                            {
                                ActionExecutor.ExecuteAfterCurrentUpdatePass(actionWarningCpuNotInRunAsMessageBox);
                                return -1;
                            }
                        }
                    }
                }

                //  keep the currentvalue => do not react
                return new KeepCurrentValue();
            };

            AddPublicProperty(traceButtonState);
        }

        /// <summary>
        /// Empty hook called from OnViewCreate for derived classes to adjust the commissioning
        /// view.
        /// </summary>
        protected virtual void CommissioningCreateViewHook(IView view)
        {
        }

        /// <summary>
        /// Empty hook called from OnViewCreate before the commissioning hook, for derived classes
        /// to adjust the configuration view.
        /// </summary>
        protected virtual void ConfigurationCreateViewHook(IView view)
        {
        }

        /// <summary>
        /// Creates and registers a configuration property whose persistent name equals its property
        /// name, without tooltip, display name or compile registration.
        /// </summary>
        protected ToConfigurationProperty<T> GetToConfigurationProperty<T>([NotNull] string propertyName)
        {
            var property = new ToConfigurationProperty<T>(propertyName, propertyName, this);
            AddPublicProperty(property);
            return property;
        }

        /// <summary>
        /// Builds the property from a type class instead of a persistent name. It attaches tooltip
        /// and display name from the resource class, using guiName as key prefix, and records the
        /// name as a compile property.
        /// </summary>
        protected ToConfigurationProperty<T> GetToConfigurationProperty<T>([NotNull] string propertyName, TypeClass s7Type, [NotNull] string guiName, Type dialogResources)
        {
            var property = new ToConfigurationProperty<T>(propertyName, this, s7Type);
            AddPublicProperty(property);
            property.ToolTip = GetToolTip(guiName, dialogResources);
            property.DisplayName = new MultiLanguageString(guiName + "DisplayName", dialogResources);
            AddCompileProperty(propertyName);
            return property;
        }

        /// <summary>
        /// Same as the type class overload, but the persistent name is set to the property name.
        /// </summary>
        protected ToConfigurationProperty<T> GetToConfigurationProperty<T>([NotNull] string propertyName, [NotNull] string guiName, Type dialogResources)
        {
            var property = new ToConfigurationProperty<T>(propertyName, propertyName, this);
            AddPublicProperty(property);
            property.ToolTip = GetToolTip(guiName, dialogResources);
            property.DisplayName = new MultiLanguageString(guiName + "DisplayName", dialogResources);
            AddCompileProperty(propertyName);
            return property;
        }

        /// <summary>
        /// Enabled only while the enabler has a value and that value is true; the value is unboxed
        /// to bool, so an enabler of another type throws InvalidCastException when enablement is
        /// computed.
        /// </summary>
        protected ToConfigurationProperty<T> GetToConfigurationProperty<T>([NotNull] string propertyName, [NotNull] string guiName, [NotNull]ITfpProperty enabler, Type dialogResources)
        {
            var config = GetToConfigurationProperty<T>(propertyName, guiName, dialogResources);
            config.CreateCalcDepTo(enabler).AddReason(TFPPs.Value, TFPPs.Enable);
            config.EnableCalculator = () => enabler.HasValue && (bool)enabler.Value;
            return config;
        }
        protected ToConfigurationProperty<T> GetToConfigurationProperty<T>([NotNull] string propertyName, TypeClass s7Type, [NotNull] string guiName, [NotNull] ITfpProperty enabler, Type dialogResources)
        {
            var config = GetToConfigurationProperty<T>(propertyName, s7Type, guiName, dialogResources);
            config.CreateCalcDepTo(enabler).AddReason(TFPPs.Value, TFPPs.Enable);
            config.EnableCalculator = () => enabler.HasValue && (bool)enabler.Value;
            return config;
        }

        /// <summary>
        /// Volatile counterpart with tooltip and display name but, unlike the configuration
        /// helpers, not added to the compile properties.
        /// </summary>
        protected ToVolatileProperty<T> GetToVolatileProperty<T>(string propertyName, TypeClass s7Type, string guiName, Type dialogResources)
        {
            var property = new ToVolatileProperty<T>(propertyName, this, s7Type);
            AddPublicProperty(property);
            property.ToolTip = GetToolTip(guiName, dialogResources);
            property.DisplayName = new MultiLanguageString(guiName + "DisplayName", dialogResources);
            return property;
        }

        /// <summary>
        /// Looks both limit properties up by public name, such as "C 0.000 s" and "C 86400.000 s"
        /// as AddS7TimeCheck uses.
        /// </summary>
        protected void SetLimits([NotNull] ITfpProperty property, string lower, string upper)
        {
            property.SetLimits(GetPublicProperty(lower), GetPublicProperty(upper));
        }

        /// <summary>
        /// Links two properties so that each bounds the other: the upper may not fall below the
        /// lower, and the lower may not rise above the upper.
        /// </summary>
        protected void SetLimits([NotNull]ITfpProperty lower, [NotNull]ITfpProperty upper)
        {
            upper.SetLowerLimit(lower);
            lower.SetUpperLimit(upper);
        }

        /// <summary>
        /// Bounds a time property by the two seconds constants registered in the constructor and
        /// shows it in seconds.
        /// </summary>
        protected void AddS7TimeCheck([NotNull]ITfpProperty property)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }

            property.SetLimits(GetPublicProperty("C 0.000 s"), GetPublicProperty("C 86400.000 s"));
            property.DisplayUnit = Time.Second;
        }

        /// <summary>
        /// The configuration helpers that set GUI text register their property names here.
        /// </summary>
        protected void AddCompileProperty([NotNull] string propertyName)
        {
            CompileProperties.Add(propertyName);
        }

        /// <summary>
        /// Builds both resource keys from one prefix: "CycleTimeComboBox" gives
        /// "CycleTimeComboBoxToolTip" and "CycleTimeComboBoxHelpId".
        /// </summary>
        protected ToolTip GetToolTip([NotNull] string toolTipName, Type dialogResources)
        {
            return new ToolTip(
               new MultiLanguageString(toolTipName + "ToolTip", dialogResources),
               new MultiLanguageString(toolTipName + "HelpId", dialogResources));
        }

        private static ICoreObject PassThroughNonNull([NotNull] ICoreObject coreObject)
        {
            if (coreObject == null)
            {
                throw new ArgumentNullException("coreObject");
            }
            return coreObject;
        }

        /// <summary>
        /// Hides a property whose last dotted segment starts with a lower-case 's'. "Config.sTime"
        /// has its dot at 6, so index 7 holds 's' and it is hidden. "Gain" has no dot and index 0
        /// holds 'G', so it is visible. "Pid." puts index 4 past the end, so it is visible. Names
        /// of length 0 or 1 are hidden.
        /// </summary>
        public Boolean IsDbPropertyVisible(ICoreObject coreObject, [NotNull] string propertyName)
        {
            if (propertyName == null) { throw new ArgumentNullException("propertyName"); }
            var index = propertyName.LastIndexOf(".", StringComparison.Ordinal);
            if (index == -1) { index = 0; } else { index++; };
            return propertyName.Length > 1 && (index >= propertyName.Length || propertyName[index] != 's');
        }

        /// <summary>
        /// Stops a running recording before disposing it, then disposes the tracing object and
        /// clears the field so the next GetTracing builds a fresh one; with nothing created it
        /// returns at once.
        /// </summary>
        public void DisposeTrace()
        {
            if (_tracing == null)
            {
                return;
            }
            var traceRecording = (ITraceRecording)((IServiceProvider)_tracing).GetService(typeof(ITraceRecording));
            if (traceRecording != null)
            {
                if (traceRecording.IsRecording())
                {
                    traceRecording.StopRecording();
                }
                ((IDisposable)traceRecording).Dispose();
            }

            ((IDisposable)_tracing)?.Dispose();
            _tracing = null;
        }

        public virtual void ConfigTracing()
        {
        }

        /// <summary>
        /// The value names are captured only when the tracing object is first created; changing
        /// Setpoint, ProcessValue or ManipulatedValue later has no effect until DisposeTrace clears
        /// it.
        /// </summary>
        protected ITracing GetTracing()
        {
            string[] ValuesForTracing = new string[] { Setpoint + "?Online", ProcessValue + "?Online", ManipulatedValue + "?Online" };

            return _tracing ?? (_tracing = new Tracing(((IDlc)CoreObject.Context).WorkingContext, CoreObject, this, ValuesForTracing));
        }

        /// <summary>
        /// Fetched from the tracing object on each call, so after DisposeTrace it follows the
        /// rebuilt tracing.
        /// </summary>
        protected ITraceRecording GetTraceRecording()
        {
            return (ITraceRecording)((IServiceProvider)GetTracing()).GetService(typeof(ITraceRecording));
        }

        internal virtual void ViewLoad()
        {
        }

        /// <summary>
        /// Colors and visible ranges are indexed by signal id, matching ids 0 to 2 in
        /// CreateRecordSignalXml; a signal with id 3 or higher would throw
        /// IndexOutOfRangeException. Each signal gets a visible Y range of 0 to 100.
        /// </summary>
        public virtual void ConfigureSignals()
        {
             Color[] COLORS = new Color[] { 
                PidConst.c_SP_INT_Color,
                PidConst.c_PV_Color,
                PidConst.c_LMN_Color
            };

            double [] MIN = new double[]{ 0,0,0};
            double[] MAX = new double[] {100,100,100 };

            // Nothing is configured until the presenter and its signal container exist.
            if (GetTracing() == null ||
                GetTracing().TracePresenter == null ||
                GetTracing().TracePresenter.CurrentSignalContainer == null)
                return;

            foreach (ISignal signal in GetTracing().TracePresenter.CurrentSignalContainer.Signals)
            {
                signal.DisplayColor = COLORS[signal.SignalId];
                signal.MinVisibleY = MIN[signal.SignalId];
                signal.MaxVisibleY = MAX[signal.SignalId];
            }
        }

        /// <summary>
        /// Describes three 32-bit Real signals with ids 0, 1 and 2 and nextSignalId 3, named from
        /// Setpoint, ProcessValue and GuiNameManipulatedValue; the start action passes this to
        /// InitializeTrace.
        /// </summary>
        internal virtual StringBuilder CreateRecordSignalXml()
        {
            var XML = new StringBuilder();
            XML.AppendLine("<Signals xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" version= \"2.0\" nextSignalId= \"3\"> \n");

            XML.AppendLine("<ConfigurationSignal  xsi:type=\"RecordSignalData\" signalId=\"0\"> \n");
            XML.AppendFormat("<Name>{0}</Name> \n", Setpoint);
            XML.AppendLine("<Visualisation>\n");
            XML.AppendLine("<AddressInformation address=\"\" dataType=\"Real\" dataTypeCode=\"Single\" bitSize=\"32\" bitOffset=\"0\" displayFormatPreset=\"Float\" />\n");
            XML.AppendLine("</Visualisation>\n");
            XML.AppendLine("</ConfigurationSignal>\n");

            XML.AppendLine("<ConfigurationSignal xsi:type=\"RecordSignalData\" signalId=\"1\"> \n");
            XML.AppendFormat("<Name>{0}</Name> \n", ProcessValue);
            XML.AppendLine("<Visualisation>\n");
            XML.AppendLine("<AddressInformation address=\"\" dataType=\"Real\" dataTypeCode=\"Single\" bitSize=\"32\" bitOffset=\"0\" displayFormatPreset=\"Float\" />\n");
            XML.AppendLine("</Visualisation>\n");
            XML.AppendLine("</ConfigurationSignal>\n");

            XML.AppendLine("<ConfigurationSignal xsi:type=\"RecordSignalData\" signalId=\"2\"> \n");
            XML.AppendFormat("<Name>{0}</Name>\n", GuiNameManipulatedValue);
            XML.AppendLine("<Visualisation>\n");
            XML.AppendLine("<AddressInformation address=\"\" dataType=\"Real\" dataTypeCode=\"Single\" bitSize=\"32\" bitOffset=\"0\" displayFormatPreset=\"Float\" />\n");
            XML.AppendLine("</Visualisation>\n");
            XML.AppendLine("</ConfigurationSignal>\n");

            XML.AppendLine("</Signals>");

            return XML;
        }

        internal virtual void ViewClosed()
        {
        }

        /// <summary>
        /// Key pattern "ExlList_ColumnHeader_&lt;column&gt;_&lt;suffix&gt;" is resolved against the
        /// ExpertList resource type, so column "Value" with suffix "ToolTip" gives
        /// "ExlList_ColumnHeader_Value_ToolTip".
        /// </summary>
        private MultiLanguageString GetColumnHeaderResource(string columnHeader, string suffix)
        {
            return new MultiLanguageString(
               "ExlList_ColumnHeader_" + columnHeader + "_" + suffix,
               typeof(ExpertList));
        }

        public MultiLanguageString GetColumnHeaderToolTip(string columnHeader)
        {
            return GetColumnHeaderResource(columnHeader, "ToolTip");
        }

        public MultiLanguageString GetColumnHeaderHelpId(string columnHeader)
        {
            return GetColumnHeaderResource(columnHeader, "HelpId");
        }

        /// <summary>
        /// No parameter tooltip or help id is supplied; both methods return null.
        /// </summary>
        public MultiLanguageString GetParameterToolTip()
        {
            return null;
        }

        public MultiLanguageString GetParameterHelpId()
        {
            return null;
        }

        /// <summary>
        /// Creates "&lt;name&gt;.Raw" with the same persistent name as the existing
        /// "&lt;name&gt;?Configuration" property, so both edit one stored value; the read-only flag
        /// is fixed at creation and the tooltip is copied from the original.
        /// </summary>
        protected ToConfigurationProperty<T> CreateRawDbProperty<T>(string propertyName, bool readOnly = false)
        {
            var culture = GetPublicProperty(propertyName + "?Configuration");
            var rawCulture = new ToConfigurationProperty<T>(propertyName + ".Raw", culture.PersistentName, this);
            AddPublicProperty(rawCulture);
            rawCulture.ReadOnlyCalculator = () => readOnly;
            rawCulture.ToolTip = culture.ToolTip;
            return rawCulture;
        }

        /// <summary>
        /// Adds "&lt;name&gt;.Copy" persisted under the original name, giving a second property
        /// over the same stored value.
        /// </summary>
        protected ToConfigurationProperty<T> CreateCopyOfDbProperty<T>(string propertyName)
        {
            var culture = new ToConfigurationProperty<T>(propertyName + ".Copy", propertyName, this);
            AddPublicProperty(culture);
            return culture;
        }

        /// <summary>
        /// Places each listed property after the reference in the Functional View hierarchy at
        /// distance i+1, keeping list order. A name with no property is skipped but still uses its
        /// slot, so for ["A", "B"] with A missing, B lands at distance 2.
        /// </summary>
        protected void MoveProperties(IExlGridDataSource dataSource, string referenceProperty, params string[] propertiesToMove)
        {
            if (dataSource == null || propertiesToMove == null)
            {
                return;
            }
            var reference = GetPublicProperty(referenceProperty);
            for (var i = 0; i < propertiesToMove.Length; i++)
            {
                if (GetPublicProperty(propertiesToMove[i]) != null)
                {
                    dataSource.MoveInHierarchy(
                       "Functional View",
                       (IPropertyAdapter)GetPublicProperty(propertiesToMove[i]),
                       (IPropertyAdapter)reference, i + 1);
                }
            }
        }

        /// <summary>
        /// Moves one property by the given distance from the reference in the Functional View
        /// hierarchy.
        /// </summary>
        protected void MoveProperty(IExlGridDataSource dataSource, string referenceProperty, string propertyToMove, int relativeDistance)
        {
            if (dataSource == null)
            {
                return;
            }
            var reference = GetPublicProperty(referenceProperty);
            dataSource.MoveInHierarchy(
               "Functional View",
               GetPublicProperty(propertyToMove),
               reference, relativeDistance);
        }

        /// <summary>
        /// Adds each existing property to the Functional View hierarchy at relativeDistance + i
        /// from the reference, e.g. distance 3 places the first at 3 and the second at 4;
        /// duplicateEntry is passed on for each one.
        /// </summary>
        protected void AddProperties(IExlGridDataSource dataSource, string referenceProperty, int relativeDistance, bool duplicateEntry = false, params string[] properties)
        {
            if (dataSource == null || properties == null)
            {
                return;
            }
            for (var i = 0; i < properties.Length; i++)
            {
                if (GetPublicProperty(properties[i]) != null)
                {
                    dataSource.AddToHierarchy(
                       "Functional View",
                       GetPublicProperty(properties[i]),
                       GetPublicProperty(referenceProperty),
                       relativeDistance + i, duplicateEntry);
                }
            }
        }
    }
}
