/*
 * Builds the property model behind the ContS controller's configuration and commissioning views,
 * and answers the expert-list and trace hooks for it. The constructor sets the block and signal
 * names, runs the configuration setup, runs the commissioning setup, and then calls Start. In
 * commissioning, each online value is paired with a volatile text-box property. While not
 * monitoring, the text box shows the start value and is read-only. While monitoring, it mirrors
 * the online value, and an edit reaches the online value only when a send button is the change
 * initiator. Tracing labels, colours and scales three signals by their SignalId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.Unit;
using Siemens.TechTrace.Editor.Interfaces.Presentation;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework.Facades;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.PIDClassic.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS
{
    /// <summary>
    /// Specialises the shared FB domain class for the ContS block and also serves as its
    /// expert-list provider, so one instance both owns the properties and tells the expert list how
    /// to show them.
    /// </summary>
    public sealed class DomainClass : global::Siemens.Welrator.Tech.PIDClassic.FB.DomainClass,
                                      Framework.ExpertList.Interfaces.IExpertList
    {
        /// <summary>
        /// Wires the commissioning properties through calculation dependencies and calculators. The
        /// names it reads in GetPublicProperty, such as "GAIN?Online" and "GAIN?StartValue", must
        /// already exist when this runs, so it follows SetupConfigurationDomainClass in the
        /// constructor.
        /// </summary>
        private void SetupCommissioningDomainClass()
        {
            SetupHeader();
            // Volatile button property with a default of false; it is only registered as public
            // further down, after its own dependencies are set.
            VolatileProperty<bool> optimizationSendToCpuButton =
                new VolatileProperty<bool>("SendOptimizationValuesToCPUButton", this, false);
            var textBoxGain = new VolatileProperty<Single>("textBoxGain", this);
            AddPublicProperty(textBoxGain);
            // The offline start value feeds the text box when not monitoring, and the online value
            // feeds it while monitoring.
            ITfpProperty gainOffline = GetPublicProperty("GAIN?StartValue");
            ITfpProperty gain = GetPublicProperty("GAIN?Online");
            // Both dependencies into the online gain fire only while monitoring and only when the
            // send button started the change, so typing in the text box alone never recalculates
            // the online gain.
            gain.CreateCalcDepTo(optimizationSendToCpuButton).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            gain.CreateCalcDepTo(textBoxGain).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            // Three outcomes: when the button did not start the change, the current online gain is
            // kept; when the button did start it and the text box has a value, that value is
            // written; otherwise null is returned.
            gain.ValueCalculator = () =>
            {
                if (!optimizationSendToCpuButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if (optimizationSendToCpuButton.HasValue
                    && optimizationSendToCpuButton.IsChangeInitiator
                    && textBoxGain.HasValue)
                {
                    return textBoxGain.Value;
                }
                return null;
            };

            textBoxGain.DisplayName = new MultiLanguageString(
                "PRateTextBoxDisplayName", 
                typeof(ContSChartControlResources));
            textBoxGain.ToolTip = GetToolTip("PRateTextBox", typeof(ContSChartControlResources));
            // The reverse direction: the text box follows the online gain only when the gain
            // itself started the change, which keeps it from being recalculated by its own push
            // through the send button.
            textBoxGain.CreateCalcDepTo(gain).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring && gain.IsChangeInitiator);
            // Leaving monitoring, or a change of the start value while offline, makes the text box
            // reload the start value.
            textBoxGain.CreateCalcDepTo(gainOffline).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring == false);
            textBoxGain.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring == false);
            // Start value first when offline, then the online gain if present, otherwise keep what
            // is shown. For example, with IsMonitoring false and no start value but an online gain
            // of 2.5, the box shows 2.5.
            textBoxGain.ValueCalculator = () =>
            {
                if (IsMonitoring == false && gainOffline.HasValue)
                {
                    return gainOffline.Value;
                }
                if (gain.HasValue)
                {
                    return gain.Value;
                }
                return new KeepCurrentValue();
            };
            // This second dependency on IsMonitoring has no condition, so every monitoring switch
            // recomputes the read-only and enable state as well as the value. The box is editable
            // only while monitoring.
            textBoxGain.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.ReadOnly | TFPPs.Enable);
            textBoxGain.ReadOnlyCalculator = () => IsMonitoring == false;
            textBoxGain.EnableCalculator = () => true;

            // Unlike the gain box, the reset-time box is built through GetToVolatileProperty with
            // REAL type and a resource key, which is why it is not passed to AddPublicProperty
            // here.
            var textBoxTi = GetToVolatileProperty<Double>("textBoxTi",
                                                          Lang.API.TypeSystem.TypeClass.REAL,
                                                          "IRateTextBox",
                                                          typeof(ContSChartControlResources));
            ITfpProperty tiOffline = GetPublicProperty("TI?StartValue");
            ITfpProperty ti = GetPublicProperty("TI?Online");
            // Same push rule as the gain: the online reset time takes the text-box value only
            // while monitoring and only when the optimization send button started the change.
            ti.CreateCalcDepTo(optimizationSendToCpuButton).AddReason(TFPPs.Value,TFPPs.Value)
                .AddCondition(() => IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            ti.CreateCalcDepTo(textBoxTi).AddReason(TFPPs.Value,TFPPs.Value)
                .AddCondition(() => IsMonitoring && optimizationSendToCpuButton.IsChangeInitiator);
            ti.ValueCalculator = () =>
            {
                if (!optimizationSendToCpuButton.IsChangeInitiator)
                {
                    return new KeepCurrentValue();
                }
                if (optimizationSendToCpuButton.HasValue
                    && optimizationSendToCpuButton.IsChangeInitiator
                    && textBoxTi.HasValue)
                {
                    return textBoxTi.Value;
                }
                return null;
            }; 

            // Limits and unit match the configuration TI property set up in
            // SetupConfigurationDomainClass, so the same lower limit and seconds display apply
            // online and offline.
            textBoxTi.SetLowerLimit(GetPublicProperty("C 0.000 s"));
            textBoxTi.DisplayUnit = Time.Second;
            textBoxTi.CreateCalcDepTo(ti).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring && ti.IsChangeInitiator);
            textBoxTi.CreateCalcDepTo(tiOffline).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring==false);
            textBoxTi.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring == false);
            // Same precedence as the gain box: start value offline, then the online value,
            // otherwise keep the current content.
            textBoxTi.ValueCalculator = () =>
            {
                if (IsMonitoring == false && tiOffline.HasValue)
                {
                    return tiOffline.Value;
                }
                if (ti.HasValue)
                {
                    return ti.Value;
                }
                
                return new KeepCurrentValue();
            };
            textBoxTi.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.ReadOnly | TFPPs.Enable);
            textBoxTi.ReadOnlyCalculator = () => IsMonitoring == false;
            textBoxTi.EnableCalculator = () => true;

            optimizationSendToCpuButton.DisplayName = new MultiLanguageString(
                "SendOptimizationValuesToCPULabel", 
                typeof(ContSChartControlResources));
            optimizationSendToCpuButton.ToolTip = GetToolTip(
                "SendOptimizationValuesToCPUButton",
                typeof(ContSChartControlResources));
            // The button's enable state depends on both text boxes, including their value,
            // read-only state and usage counter, so an error or an empty value in either box
            // disables it.
            optimizationSendToCpuButton.CreateCalcDepTo(textBoxTi).AddReason(
                TFPPs.Value | TFPPs.ReadOnly | TFPPs.UsingCounter, TFPPs.Enable);
            optimizationSendToCpuButton.CreateCalcDepTo(textBoxGain).AddReason(
                TFPPs.Value | TFPPs.UsingCounter, TFPPs.Enable);
            optimizationSendToCpuButton.CreateCalcDepTo(IsMonitoring).AddReason(
                TFPPs.Value, TFPPs.Enable);
            optimizationSendToCpuButton.ReadOnlyCalculator = () => false;
            // Enabled only while monitoring with both boxes free of errors and holding values. One
            // press therefore pushes gain and reset time together through the two calculators
            // above.
            optimizationSendToCpuButton.EnableCalculator = () => textBoxTi.IsErroneous == false 
                && textBoxGain.IsErroneous == false 
                && textBoxTi.HasValue && textBoxGain.HasValue
                && IsMonitoring;

            AddPublicProperty(optimizationSendToCpuButton);

            // The manual-output switch is editable only while monitoring, and it gates the up and
            // down buttons below.
            ITfpProperty lmnsOn = GetPublicProperty("LMNS_ON?Online");
            lmnsOn.DisplayName = new MultiLanguageString("ManualOutputCheckBoxDisplayName",
                                                         typeof(ContSChartControlResources));
            lmnsOn.ToolTip = GetToolTip("ManualOutputCheckBox", typeof(ContSChartControlResources));
            lmnsOn.ReadOnlyCalculator = () => false;
            lmnsOn.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.Enable);
            lmnsOn.EnableCalculator = () => IsMonitoring;
            lmnsOn.ForceUsage = true;

            // The up button is shown as an iconic push button. It is enabled only when the
            // manual-output switch has the value true, and it copies that switch's read-only
            // state.
            ITfpProperty qk = GetPublicProperty("LMNUP?Online");
            qk.ToolTip = GetToolTip("ControlValueUpButton", typeof(ContSChartControlResources));
            qk.AddService(typeof(ICustomFacadeFactory),
                          new CustomFacadeFactory<PushButtonFacade<IconicButton>>());
            qk.CreateCalcDepTo(lmnsOn).AddReason(TFPPs.Value | TFPPs.ReadOnly, TFPPs.ReadOnly | TFPPs.Enable);
            qk.EnableCalculator = () => lmnsOn.HasValue && (bool)lmnsOn.Value;
            qk.ReadOnlyCalculator = () => lmnsOn.ReadOnly;
            
            // Mirror of the up button for the down direction, with the same gating by the
            // manual-output switch.
            ITfpProperty ql = GetPublicProperty("LMNDN?Online");
            ql.ToolTip = GetToolTip("ControlValueDownButton", typeof(ContSChartControlResources));
            ql.AddService(typeof(ICustomFacadeFactory),
                          new CustomFacadeFactory<PushButtonFacade<IconicButton>>());
            ql.CreateCalcDepTo(lmnsOn).AddReason(TFPPs.Value | TFPPs.ReadOnly, TFPPs.ReadOnly | TFPPs.Enable);
            ql.EnableCalculator = () => lmnsOn.HasValue && (bool)lmnsOn.Value;
            ql.ReadOnlyCalculator = () => lmnsOn.ReadOnly;

            // The up and down output indicators are enabled only while monitoring. They also feed
            // the calculated trace signal at the end of this method.
            ITfpProperty qlmnup = GetPublicProperty("QLMNUP?Online");
            qlmnup.DisplayName = new MultiLanguageString(
                "ControlValueUpLEDDisplayName", 
                typeof(ContSChartControlResources));
            qlmnup.ToolTip = GetToolTip("ControlValueUpLED", typeof(ContSChartControlResources));
            qlmnup.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.Enable);
            qlmnup.EnableCalculator = () => IsMonitoring;

            ITfpProperty qlmndn = GetPublicProperty("QLMNDN?Online");
            qlmndn.DisplayName = new MultiLanguageString(
                "ControlValueDownLEDDisplayName", 
                typeof(ContSChartControlResources));
            qlmndn.ToolTip = GetToolTip("ControlValueDownLED",
                                        typeof(ContSChartControlResources));
            qlmndn.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.Enable);
            qlmndn.EnableCalculator = () => IsMonitoring;

            // The two stop indicators carry no dependency and are always enabled.
            ITfpProperty qm = GetPublicProperty("LMNR_HS?Online");
            qm.DisplayName = new MultiLanguageString("UpperStopLEDDisplayName",
                                                     typeof(ContSChartControlResources));
            qm.ToolTip = GetToolTip("UpperStopLED", typeof(ContSChartControlResources));
            qm.EnableCalculator = () => true;

            ITfpProperty qo = GetPublicProperty("LMNR_LS?Online");
            qo.DisplayName = new MultiLanguageString("LowerStopLEDDisplayName",
                                                     typeof(ContSChartControlResources));
            qo.ToolTip = GetToolTip("LowerStopLED", typeof(ContSChartControlResources));
            qo.EnableCalculator = () => true;


            // Volatile checkbox, false by default, and editable only while monitoring. Its value
            // unlocks the setpoint text box and the current-values send button.
            VolatileProperty<bool> spOn =
                new VolatileProperty<bool>("SP_ON", this, false);
            spOn.DisplayName = new MultiLanguageString("ManualSetpointCheckBoxDisplayName",
                                                         typeof(ContSChartControlResources));
            spOn.ToolTip = GetToolTip("ManualSetpointCheckBox", typeof(ContSChartControlResources));
            spOn.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.Enable);
            spOn.EnableCalculator = () => IsMonitoring;
            spOn.ReadOnlyCalculator = () => false;

            AddPublicProperty(spOn);
            // Created here but registered only after its dependencies are set further down,
            // because the setpoint calculators below already refer to it.
            VolatileProperty<bool> currentValuesSendToCpuButton =
                new VolatileProperty<bool>("SendCurrentValuesToCPUButton", this, false);

            var textBoxSpInt = new VolatileProperty<Single>("textBoxSpInt", this);
            AddPublicProperty(textBoxSpInt);

            ITfpProperty spIntOffline = GetPublicProperty("SP_INT?StartValue");
            ITfpProperty spInt = GetPublicProperty("SP_INT?Online");
            spInt.ForceUsage = true;
            // The online internal setpoint takes the text-box value only while monitoring and only
            // when the current-values button started the change.
            spInt.CreateCalcDepTo(currentValuesSendToCpuButton).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring && currentValuesSendToCpuButton.IsChangeInitiator);
            spInt.CreateCalcDepTo(textBoxSpInt).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring && currentValuesSendToCpuButton.IsChangeInitiator);
            // Same three outcomes as the gain calculator, driven by the current-values button
            // instead of the optimization button.
            spInt.ValueCalculator = () =>
                {
                    if (!currentValuesSendToCpuButton.IsChangeInitiator)
                    {
                        return new KeepCurrentValue();
                    }
                    if (currentValuesSendToCpuButton.HasValue
                        && currentValuesSendToCpuButton.IsChangeInitiator
                        && textBoxSpInt.HasValue)
                    {
                        return textBoxSpInt.Value;
                    }
                    return null;
                };

            textBoxSpInt.DisplayName = new MultiLanguageString(
                "SetpointTextBoxDisplayName", 
                typeof(ContSChartControlResources));
            textBoxSpInt.ToolTip = GetToolTip(
                "SetpointTextBox",
                typeof(ContSChartControlResources));
            // The checkbox value drives only the read-only state of the setpoint box, not its
            // value.
            textBoxSpInt.CreateCalcDepTo(spOn).AddReason(TFPPs.Value, TFPPs.ReadOnly);
            // The setpoint box follows the online setpoint, with the current-values button
            // excluded from that dependency path.
            textBoxSpInt.CreateCalcDepTo(spInt).AddReason(TFPPs.Value, TFPPs.Value)
                .AddPathExclude(currentValuesSendToCpuButton);
            textBoxSpInt.CreateCalcDepTo(spIntOffline).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring == false);
            textBoxSpInt.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring == false);
            // Unlike the other boxes, monitoring is checked first here: the online setpoint wins
            // while monitoring, and the start value is used only offline.
            textBoxSpInt.ValueCalculator = () =>
                {
                    if (IsMonitoring && spInt.HasValue)
                    {
                        return spInt.Value;
                    }
                    if (IsMonitoring == false && spIntOffline.HasValue)
                    {
                        return spIntOffline.Value;
                    }
                    return new KeepCurrentValue();
                };
            textBoxSpInt.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.ReadOnly | TFPPs.Enable);
            // Editable only when the checkbox holds true and monitoring is on. A missing checkbox
            // value also counts as read-only.
            textBoxSpInt.ReadOnlyCalculator = 
                () => spOn.HasValue == false || spOn.Value == false || IsMonitoring == false;
            textBoxSpInt.EnableCalculator = () => true;

            // The process-value box only mirrors: it is always read-only, showing the start value
            // offline and the online PV otherwise.
            var textBoxPv = new VolatileProperty<Single>("textBoxPv", this);
            AddPublicProperty(textBoxPv);
            ITfpProperty pv = GetPublicProperty("PV?Online");
            pv.ForceUsage = true;
            ITfpProperty pvOffline = GetPublicProperty("PV?StartValue");
            textBoxPv.DisplayName = new MultiLanguageString(
                "InputTextBoxDisplayName", 
                typeof(ContSChartControlResources));
            textBoxPv.ToolTip = GetToolTip("InputTextBox", typeof(ContSChartControlResources));
            textBoxPv.CreateCalcDepTo(pv).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring && pv.IsChangeInitiator);
            textBoxPv.CreateCalcDepTo(pvOffline).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring == false);
            textBoxPv.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.Value)
                .AddCondition(() => IsMonitoring == false);
            textBoxPv.ValueCalculator = () =>
                {
                    if (IsMonitoring == false && pvOffline.HasValue)
                    {
                        return pvOffline.Value;
                    }
                    if (pv.HasValue)
                    {
                        return pv.Value;
                    }
                    return new KeepCurrentValue();
                };
            textBoxPv.CreateCalcDepTo(IsMonitoring).AddReason(TFPPs.Value, TFPPs.ReadOnly | TFPPs.Enable);
            textBoxPv.ReadOnlyCalculator = () => true;
            textBoxPv.EnableCalculator = () => true;

            currentValuesSendToCpuButton.ToolTip = GetToolTip("SendCurrentValuesToCPUButton",
                                                              typeof(ContSChartControlResources));
            // Enabled when the checkbox holds true and the setpoint box has a value without error.
            // IsMonitoring is not part of this condition.
            currentValuesSendToCpuButton.CreateCalcDepTo(spOn).AddReason(TFPPs.Value, TFPPs.Enable);
            currentValuesSendToCpuButton.CreateCalcDepTo(textBoxSpInt).AddReason(
                TFPPs.Value | TFPPs.UsingCounter, TFPPs.Enable);
            currentValuesSendToCpuButton.ReadOnlyCalculator = () => false;
            currentValuesSendToCpuButton.EnableCalculator = () => textBoxSpInt.IsErroneous == false
                && spOn.HasValue && textBoxSpInt.HasValue && spOn.Value;
            AddPublicProperty(currentValuesSendToCpuButton);
            
            // Integer trace signal, default 0, computed from the two output indicators and used as
            // the manipulated value in tracing.
            VolatileProperty<int> traceSignal =
                new VolatileProperty<int>("CalculatedTraceSignal?Online", this, 0);
            traceSignal.DisplayName = new MultiLanguageString("LMN");
            traceSignal.CreateCalcDepTo(qlmnup).AddReason(TFPPs.Value, TFPPs.Value);
            traceSignal.CreateCalcDepTo(qlmndn).AddReason(TFPPs.Value, TFPPs.Value);
            // Up counts +100 and down counts -100. For example, up true and down false gives 1*100
            // + 0*-100 = 100; both true gives 0; down alone gives -100. It is null until both
            // indicators have values.
            traceSignal.ValueCalculator = () =>
                {
                    if (qlmnup.HasValue && qlmndn.HasValue)
                    {
                        return Convert.ToInt32(qlmnup.Value)*100
                                + Convert.ToInt32(qlmndn.Value)*-100;
                    }
                    return null;
                };
            traceSignal.ForceUsage = true;
            AddPublicProperty(traceSignal);
        }

        /// <summary>
        /// Writes the view state into the "HeaderViewState" public property, which the two view
        /// hooks below set on open and close.
        /// </summary>
        private void SetTraceButtonState(bool viewState)
        {
            GetPublicProperty("HeaderViewState").PropertyValue = viewState;
        }

        /// <summary>
        /// Clears the view state before the base close logic runs.
        /// </summary>
        internal override void ViewClosed()
        {
            SetTraceButtonState(false);
            base.ViewClosed();
        }

        /// <summary>
        /// Sets the view state before the base load logic runs.
        /// </summary>
        internal override void ViewLoad()
        {
            SetTraceButtonState(true);
            base.ViewLoad();
        }

        /// <summary>
        /// The presenter logic is initialised from the record-signal XML first, so that
        /// ConfigureSignals finds a signal container to label.
        /// </summary>
        public override void ConfigTracing()
        {
            GetTracing().InitializeTracePresenterLogic(CreateRecordSignalXml());
            ConfigureSignals();
        }

        /// <summary>
        /// Each signal's SignalId indexes the four parallel arrays, so the ids must be 0, 1 or 2.
        /// For example, id 2 gets "CalculatedTraceSignal?Online", the LMN colour and a visible
        /// range of -100 to 100, which matches the ±100 that the trace-signal calculator can
        /// produce.
        /// </summary>
        public override void ConfigureSignals()
        {
            var signalNames = new[]
                {
                    Setpoint + "?Online", 
                    ProcessValue + "?Online", 
                    ManipulatedValue + "?Online"
                };
            var colors = new[] {PidConst.c_SP_INT_Color, PidConst.c_PV_Color, PidConst.c_LMN_Color};
            var minYValues = new[] {0.0, 0.0, -100.0};
            var maxYValues = new[] {100.0, 100.0, 100.0};

            // Returns without change when tracing, its presenter or the current signal container
            // is not yet available.
            if (GetTracing() == null || GetTracing().TracePresenter == null
                || GetTracing().TracePresenter.CurrentSignalContainer == null)
            {
                return;
            }
            foreach (ISignal currentSignal in GetTracing().TracePresenter.CurrentSignalContainer.Signals)
            {
                currentSignal.Label = signalNames[currentSignal.SignalId];
                currentSignal.DisplayColor = colors[currentSignal.SignalId];
                currentSignal.MinVisibleY = minYValues[currentSignal.SignalId];
                currentSignal.MaxVisibleY = maxYValues[currentSignal.SignalId];
            }
        }

        #region IExpertList members

        /// <summary>
        /// Accepts any core object.
        /// </summary>
        public bool IsSupported(ICoreObject coreObject)
        {
            return true;
        }

        public MultiLanguageString GetColumnHeaderToolTip(string columnHeader)
        {
            return base.GetColumnHeaderToolTip(columnHeader);
        }

        public MultiLanguageString GetColumnHeaderHelpId(string columnHeader)
        {
            return base.GetColumnHeaderHelpId(columnHeader);
        }

        /// <summary>
        /// Both parameters are ignored; the parameterless overload supplies the tooltip.
        /// </summary>
        public MultiLanguageString GetParameterToolTip(ITfpProperty pa,
                                                       Framework.Domain.DomainClass domainClass)
        {
            return GetParameterToolTip();
        }

        /// <summary>
        /// Both parameters are ignored, as with the tooltip above.
        /// </summary>
        public MultiLanguageString GetParameterHelpId(ITfpProperty pa,
                                                      Framework.Domain.DomainClass domainClass)
        {
            return GetParameterHelpId();
        }

        /// <summary>
        /// A single functional view id is returned whatever the core object; a new list is built on
        /// each call.
        /// </summary>
        public IList<string> GetFunctionalViewIds(ICoreObject coreObject)
        {
            return new List<string>
                {
                    "Siemens.Welrator.Tech.PIDClassic.FB.ContS.Commissioning.CompositeControl"
                };
        }

        /// <summary>
        /// The same eleven online names are returned for any view id. Each is one of the properties
        /// that SetupCommissioningDomainClass configures.
        /// </summary>
        public IList<string> GetFunctionalViewProperties(ICoreObject coreObject, string viewId)
        {
            return new List<string>
                {
                    "GAIN?Online", 
                    "TI?Online", 
                    "SP_INT?Online",
                    "PV?Online", 
                    "LMNR_HS?Online", 
                    "LMNR_LS?Online",
                    "QLMNUP?Online", 
                    "QLMNDN?Online", 
                    "LMNS_ON?Online", 
                    "LMNUP?Online",
                    "LMNDN?Online"
                };
        }

        public bool IsAutomaticConfigurationDataBinding(ICoreObject coreObject)
        {
            return true;
        }

        #endregion

        #region IExpertList members

        /// <summary>
        /// Nothing is adjusted when the expert list is created.
        /// </summary>
        public void OnExpertListCreated(ICoreObject coreObject, 
                                        Framework.ExpertList.Interfaces.IExlGridDataSource dataSource)
        {
        }

        /// <summary>
        /// Acts only for the "Functional View" hierarchy with a non-null data source. It then calls
        /// MoveProperties twice: once with DISV?Online against PV?Online, and once with
        /// CYCLE?Configuration against ExlList_COM_RST?Configuration.
        /// </summary>
        public void OnHierarchyCreated(string hierarchyIdentifier, 
                                       ICoreObject coreObject,
                                       Framework.ExpertList.Interfaces.IExlGridDataSource dataSource)
        {
            if (hierarchyIdentifier != "Functional View" || dataSource == null)
            {
                return;
            }
            MoveProperties(dataSource, "PV?Online", new[] {"DISV?Online"});
            MoveProperties(dataSource, "ExlList_COM_RST?Configuration", new[] {"CYCLE?Configuration"});
        }

        #endregion

        #region IExpertList members

        /// <summary>
        /// The three listed names are hidden outright. Every other name is left to the base class
        /// decision.
        /// </summary>
        public bool IsDbPropertyVisible(ICoreObject coreObject, string propertyName)
        {
            string[] propertyNameOmit = { "LMNRS_ON", "LMNRSVAL", "LMNR_SIM"};
            if (propertyNameOmit.Contains(propertyName))
            {
                return false;
            }
            return base.IsDbPropertyVisible(coreObject, propertyName);
        }

        #endregion

        /// <summary>
        /// Builds the configuration properties in three groups. Each group takes its resource type
        /// from DialogResourceNamespace plus ToDbName plus a group suffix, which is why the
        /// constructor sets ToDbName before calling this.
        /// </summary>
        private void SetupConfigurationDomainClass()
        {
            Type typeToUse = Type.GetType(DialogResourceNamespace + ToDbName + "ConfigurationErrorSignalCreation");
            // The PVPER_ON property is passed as an extra argument to the PV_OFF and PV_FAC
            // properties that follow.
            var faultypClass =
                GetToConfigurationProperty<bool>("PVPER_ON", "ProcessValueIO", typeToUse);
            GetToConfigurationProperty<Single>("PV_OFF", "Offset", faultypClass, typeToUse);
            GetToConfigurationProperty<Single>("PV_FAC", "Factor", faultypClass, typeToUse);
            GetToConfigurationProperty<Single>("DEADB_W", "DeadBandWidth", typeToUse).SetLowerLimit(
                GetPublicProperty("C 0.0"));

            typeToUse = Type.GetType(DialogResourceNamespace + ToDbName + "ConfigurationController");
            // CYCLE is created without a resource key, given its display name separately, and
            // registered through AddCompileProperty.
            ToConfigurationProperty<double> cycle = GetToConfigurationProperty<double>("CYCLE");
            cycle.SetLowerLimit(GetPublicProperty("C 0.001"));
            cycle.DisplayName = new MultiLanguageString("SampleTimeDisplayName", typeToUse);
            AddCompileProperty("CYCLE");
            GetToConfigurationProperty<Single>("GAIN", "ProportionalGain", typeToUse);
            // TI gets the same lower-limit property and seconds unit as the commissioning
            // reset-time text box.
            ToConfigurationProperty<double> ti = GetToConfigurationProperty<double>("TI", "ResetTime", typeToUse);
            ti.SetLowerLimit(GetPublicProperty("C 0.000 s"));
            ti.DisplayUnit = Time.Second;

            typeToUse = Type.GetType(DialogResourceNamespace + ToDbName + "ConfigurationManipulatedValue");
            GetToConfigurationProperty<bool>("LMNS_ON", "ManipulatedSignalsOn", typeToUse);
            // Each of the three time parameters gets a lower limit from a named public property
            // and is shown in seconds.
            ToConfigurationProperty<double> mtrTm = GetToConfigurationProperty<double>("MTR_TM", "MotorActuatingTime", typeToUse);
            mtrTm.SetLowerLimit(GetPublicProperty("C 0.001 s"));
            mtrTm.DisplayUnit = Time.Second;
            ToConfigurationProperty<double> breakTm = GetToConfigurationProperty<double>("BREAK_TM", "MinimumBreakTime", typeToUse);
            breakTm.SetLowerLimit(GetPublicProperty("C 0.000 s"));
            breakTm.DisplayUnit = Time.Second;
            ToConfigurationProperty<double> pulseTm = GetToConfigurationProperty<double>("PULSE_TM", "MinimumPulseTime",
                                                                                         typeToUse);
            pulseTm.SetLowerLimit(GetPublicProperty("C 0.000 s"));
            pulseTm.DisplayUnit = Time.Second;
        }

        /// <summary>
        /// The names must be assigned before both setup calls: the configuration setup builds
        /// resource type names from ToDbName, and ConfigureSignals later builds labels from
        /// Setpoint, ProcessValue and ManipulatedValue.
        /// </summary>
        public DomainClass(ICoreObject coreObject)
                : base(coreObject)
        {
            ToDbName = "ContS";
            Setpoint = "SP_INT";
            ProcessValue = "PV";
            // The manipulated value is the trace signal computed in the commissioning setup, not a
            // block output. Its display name is set just below.
            ManipulatedValue = "CalculatedTraceSignal";

            GuiNameManipulatedValue = "QLMNUP / QLMNDN";

            SetupConfigurationDomainClass();
            SetupCommissioningDomainClass();

            // Called last, after every property and dependency has been created.
            Start();
        }
    }
}
