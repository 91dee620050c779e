/*
 * Builds and caches the property descriptors behind the configuration of a high-speed counter
 * technology object. They cover channel choice, counter limits and reference values, counter
 * inputs, counter behavior, digital input and output behavior, measuring, and the image, label and
 * hardware-interface entries. Each descriptor binds a name in the shared IPropertyContainer to
 * CommonResource display text, enum choices (DynamicEnumItem entries filtered by predicates that
 * read other properties), value ranges, isReadOnly and isReadOnlyContext predicates, and
 * DependencyInfo entries that name the properties whose changes refresh it. The two public getters
 * build their sequences on first call and keep them. HardwareConnection is fetched lazily from the
 * container, and m_Version adds descriptors at 3 (operating mode, measured-value references) and
 * at 4 (frequency capture).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.Tech.TechModules.Model;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TmBase;
using Siemens.Welrator.Tech.TmBase.DataBinding;
using Siemens.Welrator.Tech.TmBase.Model;
using Siemens.Welrator.Tech.TmBase.Property;
using Siemens.Welrator.Tech.TmBase.Utilities;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TechModules.HardwareInterface;
using Siemens.Welrator.Tech.TechModules.DataBinding;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Tech.TechModules.HardwareInterface.ObjectPicker;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    partial class ConfigurationPropertyDescriptorProvider : IPropertyDescriptorProvider
    {
        /// <summary>
        /// Container that HwConnection reads the "HardwareConnection" entry from; the descriptor
        /// lambdas receive their own container argument and do not use this field.
        /// </summary>
        private readonly IPropertyContainer m_PropertyContainer;

        /// <summary>
        /// Version number compared against 3 and 4 by CreateBehaviorDQ, CreateCounterInputs,
        /// CreateBehaviorDI and CreateCounterValues to add the operating-mode, measured-value and
        /// frequency-capture descriptors; lower values leave them out entirely.
        /// </summary>
        private readonly int m_Version;

        // ReSharper disable once InconsistentNaming
        private IEnumerable<IPropertyDescriptor> m_PropertyDescriptorsForBlockItems;

        // ReSharper disable once InconsistentNaming
        private IEnumerable<IPropertyDescriptor> m_OtherPropertyDescriptors;

        // ReSharper disable once InconsistentNaming
        private HardwareConnection m_HwConnection;

        /// <summary>
        /// Only stores its arguments; no descriptor is created and no hardware connection is looked
        /// up until one of the getters or HwConnection is first used.
        /// </summary>
        public ConfigurationPropertyDescriptorProvider(IPropertyContainer propertyContainer, int version)
        {
            m_PropertyContainer = propertyContainer;
            m_Version = version;
        }

        /// <summary>
        /// Upper bound for the measured-value reference properties Reference0_M and Reference1_M;
        /// it is used as a fixed range end and as the fallback end when the cross-check between the
        /// two references does not apply.
        /// </summary>
        private const float MddFloatMaxValue = 79228162893757764478462341120.0f;

        /// <summary>
        /// Mirror of MddFloatMaxValue, so the measured-value reference range is symmetric around
        /// zero.
        /// </summary>
        private const float MddFloatMinValue = -MddFloatMaxValue;

        /// <summary>
        /// Resource type passed to every MultiLanguageString in this class, so all display and enum
        /// texts are looked up in CommonResource.
        /// </summary>
        private static readonly Type s_HSCResource = typeof(CommonResource);

        // ReSharper disable once InconsistentNaming
        private HardwareConnection HwConnection => m_HwConnection ?? (m_HwConnection = m_PropertyContainer["HardwareConnection"] as HardwareConnection);

        /// <summary>
        /// Builds the block-item descriptors once and returns the same cached List on every later
        /// call, because CreatePropertyDescriptorsForBlockItems materialises them into a List.
        /// </summary>
        public IEnumerable<IPropertyDescriptor> GetPropertyDescriptorsForBlockItems()
        {
            return m_PropertyDescriptorsForBlockItems ?? (m_PropertyDescriptorsForBlockItems = CreatePropertyDescriptorsForBlockItems());
        }

        /// <summary>
        /// CreateOtherPropertyDescriptors is an iterator, so the cached value is the iterator
        /// object rather than a list; each enumeration of the returned sequence runs it again and
        /// yields new PropertyDescriptorImpl instances.
        /// </summary>
        public IEnumerable<IPropertyDescriptor> GetOtherPropertyDescriptors()
        {
            return m_OtherPropertyDescriptors ?? (m_OtherPropertyDescriptors = CreateOtherPropertyDescriptors());
        }

        /// <summary>
        /// Concatenates the block-item groups in a fixed order (basic, counter values, inputs,
        /// counter behavior, DI, DQ, measuring), then hooks hardware synchronisation onto those
        /// whose names appear in ObjectInfos.PropertyNamesMap.
        /// </summary>
        private IEnumerable<IPropertyDescriptor> CreatePropertyDescriptorsForBlockItems()
        {
            // A List is used so every iterator below is enumerated exactly once here and the
            // foreach can attach actions to the same instances that are returned.
            var result = new List<IPropertyDescriptor>();
            result.AddRange(CreateBasicParams());
            result.AddRange(CreateCounterValues());
            result.AddRange(CreateCounterInputs());
            result.AddRange(CreateCounterBehavior());
            result.AddRange(CreateBehaviorDI());
            result.AddRange(CreateBehaviorDQ());
            result.AddRange(CreateMeasuringValues());

            // Only PropertyDescriptorImpl instances are considered; any other IPropertyDescriptor
            // in the list is returned without the synchronisation action even if its name is a key
            // of the map.
            foreach (var pdi in result.OfType<PropertyDescriptorImpl>().Where(pdi => ObjectInfos.PropertyNamesMap.Keys.Contains(pdi.Name)))
            {
                // The lambda reads HwConnection when the value changes, not when it is registered,
                // so the lookup of the "HardwareConnection" container entry is deferred until the
                // first change.
                pdi.AddOnValueChangedAction(pc => HwConnection.SynchronizeSingleAttribute(pc));
            }
            return result;
        }

        /// <summary>
        /// Yields the channel selection, DI filter time, hysteresis and HWID descriptors; the
        /// channel descriptor carries most of the logic because a channel change rewrites several
        /// other properties and resynchronises the hardware.
        /// </summary>
        private IEnumerable<IPropertyDescriptor> CreateBasicParams()
        {
            // Channel enum: -1 is a blank entry, 0 and 1 are offered only while HwConnection
            // reports that channel available. The prompt provider is active whenever the value is
            // not a boxed short 0 or 1, so -1 or any other type shows the selection prompt.
            // Changes pass through ChannelChangeCondition first, and the dependency on
            // "HardwareConnection" with ContextChanged refreshes the whole adapter when the
            // connection context changes.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.ChannelNo",
                displayNameText: new MultiLanguageString("Text_Channel", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: ChannelChangeCondition,
                valueChangedAction: (propertyContainer, pa) =>
                {
                    // Runs before the hardware sync so DQ SetOutput and DI FunctionDI adapters
                    // that are disabled after the channel change are back at their defaults when
                    // SynchronizeConfiguration reads the configuration.
                    ResetDisabledDIDQChannels(propertyContainer);
                    // For an onboard counter the sensor type returns to its default (which
                    // SensorType's isDefaultValue reports as default there), DI0 is set to
                    // NoFuntion without creating a command, and the filter frequency is lowered to
                    // one the hardware offers.
                    if (HwConnection.IsOnboardHSCSelected())
                    {
                        propertyContainer["Configuration.CounterInputs.SensorType"].ResetToDefault();
                        propertyContainer["Configuration.BehaviorDI0.FunctionDI"].SetValueWithoutCommand(FunctionDIValues.NoFuntion);
                        SetFilterFrequencyToMaxSupportedValueIfTOValueToHigh(propertyContainer["Configuration.CounterInputs.FilterFrequency"]);
                    }
                    // Pushes the whole configuration to hardware, then invalidates this adapter
                    // with SourceChanged, the reason that the ChannelNo dependencies of
                    // SensorType, InterfaceStandard and SynchronizeConfiguration listen for.
                    HwConnection.SynchronizeConfiguration();
                    ((IRefreshSupport)pa).Invalidate(PropertyChangedReason.SourceChanged);
                },
                additionalDescriptions: new object[]
                {
                    new EnumPropertyData(new IEnumItem[]
                    {
                        new EnumItem(-1, " "),

                        new DynamicEnumItem(0, new MultiLanguageString("Text_Channel_0", s_HSCResource), pc => HwConnection.IsChannelAvailable(0)),
                        new DynamicEnumItem(1, new MultiLanguageString("Text_Channel_1", s_HSCResource), pc => HwConnection.IsChannelAvailable(1)),
                    }),
                    new PromptTextServiceProvider(pa => !((short)0).Equals(pa.PropertyValue) && !((short)1).Equals(pa.PropertyValue), "Text_Select_Channel", s_HSCResource),
                    new MulticastValidation(new SpecialValidation<short>((channelNumber, context, cultureInfo, errorInfo) =>
                {
                    // Every path of this validator returns true; problems are reported only
                    // through errorInfo.SetError, so the returned flag never signals an error by
                    // itself.
                    if (context.PropertyAdapter.GetService(typeof(IOnlineServiceProvider)) != null) // online validation is skipped
                    {
                        return true;
                    }

                    // Checks run in a fixed order and stop at the first error found: channel not
                    // applicable to this technology object, then channel already used by another
                    // one (the name goes into the message), then inconsistency, which is checked
                    // only while HwConnection is connected.
                    if (!HwConnection.IsChannelApplicableToTO(channelNumber))
                    {
                        errorInfo.SetError("Text_Select_Channel");
                        return true;
                    }

                    var nameOfOtherUsingTO = HwConnection.GetNameOfFirstOtherTOUsingChannel(channelNumber);
                    if (nameOfOtherUsingTO != null)
                    {
                        errorInfo.SetError("Text_Channel_Already_Used_By", nameOfOtherUsingTO);
                        return true;
                    }

                    // Unlike the earlier branches this one does not return early, but since
                    // nothing follows except return true the outcome is the same.
                    if (HwConnection.Connected && !HwConnection.IsConfigurationConsistent())
                    {
                        errorInfo.SetError("Text_Configuration_Inconsistent");
                    }
                    return true;
                }))
                },
                isReadOnly: null,
                isReadOnlyContext: pc => ServiceProviderHelper.AccessService<IErrorInfo>(pc["Configuration.Module"]).ErrorState != ErrorState.Error,
                isDefaultValue: null,
                dependencies: new IDependencyInfo[] { new DependencyInfo("HardwareConnection", PropertyChangedReason.ContextChanged,
                    new PropertyAdapterUpdateEventArgs(PropertyChangedReason.All, true, false)) });

            // DI filter time as an index 0 to 8; 0 shows the "off" text and the other indexes map
            // one-to-one to the listed time texts, with no dependencies or conditions.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.FiltertimeDI",
                displayNameText: new MultiLanguageString("Text_Filter_Time", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions:
                    new EnumPropertyData(new EnumItem(0, new MultiLanguageString("Text_Off", s_HSCResource)),
                                         new EnumItem(1, new MultiLanguageString("Text_0_05ms", s_HSCResource)),
                                         new EnumItem(2, new MultiLanguageString("Text_0_1ms", s_HSCResource)),
                                         new EnumItem(3, new MultiLanguageString("Text_0_4ms", s_HSCResource)),
                                         new EnumItem(4, new MultiLanguageString("Text_0_8ms", s_HSCResource)),
                                         new EnumItem(5, new MultiLanguageString("Text_1_6ms", s_HSCResource)),
                                         new EnumItem(6, new MultiLanguageString("Text_3_2ms", s_HSCResource)),
                                         new EnumItem(7, new MultiLanguageString("Text_12_8ms", s_HSCResource)),
                                         new EnumItem(8, new MultiLanguageString("Text_20ms", s_HSCResource))));

            // Hysteresis has no enum or range; its isReadOnlyContext predicate is UseCountValue,
            // recomputed through the UI dependency whenever OperatingMode changes.
            yield return new PropertyDescriptorImpl(
               name: "Configuration.Hysteresis",
               displayNameText: new MultiLanguageString("Text_Hysteresis", s_HSCResource),
               alias: null,
               unitText: null,
               canRead: null,
               canWrite: null,
               isDesignable: null,
               changeCondition: null,
               valueChangedAction: null,
               isReadOnly: null,
               isReadOnlyContext: UseCountValue,
               isDefaultValue: null,
               dependencies: new IDependencyInfo[] { DependencyInfo.UiDependencyFrom("Configuration.OperatingMode")});

            // HWID uses the short constructor with a plain string display name instead of a
            // resource text.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.HWID",
                displayNameText: "Address");
        }

        /// <summary>
        /// Starts from the current byte value, or from 12 when the value is not a byte, and counts
        /// down to 1 asking the hardware object whether that FilterFrequencyInputs option is
        /// available on the current channel. The first available value stops the loop: if it equals
        /// the current value nothing is written, otherwise it is assigned. Example: current 12,
        /// hardware offers 10 at most, so 12 and 11 fail and 10 is written. If no value down to 1
        /// is available, the property is left unchanged; 0 is never tested.
        /// </summary>
        private void SetFilterFrequencyToMaxSupportedValueIfTOValueToHigh(IPropertyAdapter toFilterFrequency)
        {
            int toFilterFrequencyValue = toFilterFrequency.PropertyValue is byte ? (byte)toFilterFrequency.PropertyValue : 12;
            for (uint filterFrequency = (uint)toFilterFrequencyValue; filterFrequency > 0; filterFrequency--)
            {
                if (EvvazaHelper.IsEnumOptionAvailable(HwConnection.HardwareObject, "FilterFrequencyInputs", filterFrequency, HwConnection.ChannelNumber))
                {
                    // byte.Equals(object) is only true for a boxed byte, so a current value of
                    // another type always leads to the assignment below.
                    if (((byte)filterFrequency).Equals(toFilterFrequency.PropertyValue))
                    {
                        break;
                    }

                    toFilterFrequency.PropertyValue = (byte)filterFrequency;
                    break;
                }
            }
        }

        /// <summary>
        /// Resets the two DQ SetOutput and three DI FunctionDI adapters, each only if its adapter
        /// is currently disabled; enabled ones keep their values.
        /// </summary>
        private static void ResetDisabledDIDQChannels(IPropertyContainer properties)
        {
            ResetIfDisabled(properties["Configuration.BehaviorDQ0.SetOutput"]);
            ResetIfDisabled(properties["Configuration.BehaviorDQ1.SetOutput"]);
            ResetIfDisabled(properties["Configuration.BehaviorDI0.FunctionDI"]);
            ResetIfDisabled(properties["Configuration.BehaviorDI1.FunctionDI"]);
            ResetIfDisabled(properties["Configuration.BehaviorDI2.FunctionDI"]);
        }

        /// <summary>
        /// Leaves enabled adapters untouched; a disabled one goes back to its default so a hidden
        /// setting does not keep a value chosen earlier.
        /// </summary>
        private static void ResetIfDisabled(IPropertyAdapter propertyAdapter)
        {
            if (!propertyAdapter.Enable)
            {
                propertyAdapter.ResetToDefault();
            }
        }

        /// <summary>
        /// Decides whether a new channel value may be applied. Values other than a boxed short 0 or
        /// 1 (the blank -1 for example) pass without any check. For 0 or 1 the change is accepted
        /// silently when the cached connection reports the configuration consistent for that
        /// channel, otherwise only if the user confirms the synchronise-channel dialog.
        /// </summary>
        private bool ChannelChangeCondition(IPropertyContainer propertyContainer, object newValue)
        {
            if (!Equals(newValue, (short)0) && !Equals(newValue, (short)1))
            {
                return true;
            }
            // Reads the m_HwConnection field rather than the HwConnection property, so when the
            // connection has not been fetched yet the consistency test is skipped and the dialog
            // decides; the dialog is shown only when the left side is false.
            return (m_HwConnection != null && m_HwConnection.IsConfigurationConsistent((short)newValue))
                || Feedback.ShowSynchronizeChannelDialog() == Feedback.DialogResult.Ok;
        }

        /// <summary>
        /// Yields the counter input descriptors; SignalType and SyncN carry value-changed actions
        /// that clear DI functions and options that the new value no longer allows, and SyncOption
        /// and FrequencyCapture get mirror descriptors with their own read-only rules.
        /// </summary>
        private IEnumerable<IPropertyDescriptor> CreateCounterInputs()
        {
            // Changing away from ABN clears choices tied to it. The ABN item itself is offered
            // only when IsABNSupported agrees, and the value-range dependency on ChannelNo
            // recomputes that list when the channel changes.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.SignalType",
                displayNameText: new MultiLanguageString("Text_Signal_Type", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: (pc, pa) =>
                {
                    // ABN keeps ZeroPulseEnabled valid, so nothing needs resetting;
                    // GetFunctionDiEnumItems only offers ZeroPulseEnabled while SignalType is ABN
                    // and SyncN is SynchronizeCounter.
                    if (SignalTypes.SignalABN.Equals(pa.PropertyValue))
                    {
                        return;
                    }
                    // Each of the three DI function adapters, and SyncN with SynchronizeCounter,
                    // is passed to ResetPropertyToDefaultIfInvalid together with the value that
                    // depended on ABN.
                    ResetPropertyToDefaultIfInvalid(pc["Configuration.BehaviorDI0.FunctionDI"], FunctionDIValues.ZeroPulseEnabled);
                    ResetPropertyToDefaultIfInvalid(pc["Configuration.BehaviorDI1.FunctionDI"], FunctionDIValues.ZeroPulseEnabled);
                    ResetPropertyToDefaultIfInvalid(pc["Configuration.BehaviorDI2.FunctionDI"], FunctionDIValues.ZeroPulseEnabled);
                    ResetPropertyToDefaultIfInvalid(pc["Configuration.CounterInputs.SyncN"], SyncNValues.SynchronizeCounter);

                    // With ABN already excluded above, this branch runs for every type except ABZ;
                    // InvertDirection is forced to false and SignalEvaluation returns to its
                    // default, which isDefaultValue of SignalEvaluation treats as default for
                    // non-incremental types.
                    if (!IsSignalTypeIncremental(pc))
                    {
                        pc["Configuration.CounterInputs.InvertDirection"].SetValueWithoutCommand(false);
                        pc["Configuration.CounterInputs.SignalEvaluation"].ResetToDefault();
                    }
                },
                additionalDescriptions: new EnumPropertyData(new IEnumItem[] {
                        new EnumItem(SignalTypes.SignalABZ,        new MultiLanguageString("Text_Incremental_Encoder", s_HSCResource)),
                        new DynamicEnumItem(SignalTypes.SignalABN, new MultiLanguageString("Text_Incremental_Encoder_ABN", s_HSCResource), IsABNSupported),
                        new EnumItem(SignalTypes.SignalAB,         new MultiLanguageString("Text_PulseA_DirectionB", s_HSCResource)),
                        new EnumItem(SignalTypes.SignalA,          new MultiLanguageString("Text_Initiator_OnlyA", s_HSCResource)),
                        new EnumItem(SignalTypes.SignalAplusBminus, new MultiLanguageString("Text_CountUpA_CountDownB", s_HSCResource)) }),
                dependencies: new[] { DependencyInfo.ValueRangeDependencyFrom("Configuration.ChannelNo") });

            // Evaluation mode for the input signal; its isDefaultValue predicate is true whenever
            // the signal type is neither ABZ nor ABN, the same condition under which SignalType's
            // action resets it.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.SignalEvaluation",
                displayNameText: new MultiLanguageString("Text_Signal_Evaluation", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions:
                    new EnumPropertyData(new Dictionary<IConvertible, string>
                    {
                        {EvaluationTypes.SignalA,      "Text_Positive_Edge_SignalA"},
                        {EvaluationTypes.SignalAmplus, "Text_Both_Edges_SignalA"},
                        {EvaluationTypes.SignalAmulti, "Text_Both_Edge_SignalA_SignalB"},
                    }, s_HSCResource),
                isReadOnly: null,
                isReadOnlyContext: null,
                isDefaultValue: pc => !IsSignalTypeIncremental(pc),
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.CounterInputs.SignalType") });

            // isReadOnlyContext is true for the incremental types ABZ and ABN, re-evaluated
            // through the UI dependency on SignalType.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.InvertDirection",
                displayNameText: new MultiLanguageString("Text_Invert_Direction", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                isReadOnly: null,
                isReadOnlyContext: IsSignalTypeIncremental,
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.CounterInputs.SignalType") });

            // Shared by SensorType and InterfaceStandard: it reacts to ChannelNo changes with
            // reason SourceChanged, the reason raised by the channel action's Invalidate call, and
            // requests a WriteValue update.
            var hwConnectionUiDependancy = new DependencyInfo("Configuration.ChannelNo", PropertyChangedReason.SourceChanged, new PropertyAdapterUpdateEventArgs(PropertyChangedReason.WriteValue, true, false));

            // Sensor type 0 to 2; isReadOnly is true unless a position input module is selected,
            // and the value counts as default whenever the onboard counter is selected.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.SensorType",
                displayNameText: new MultiLanguageString("Text_Sensor_Type", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions:
                    new EnumPropertyData(new EnumItem(0, new MultiLanguageString("Text_Sourcing_Output_Sensor", s_HSCResource)),
                                         new EnumItem(1, new MultiLanguageString("Text_Sinking_Output_Sensor", s_HSCResource)),
                                         new EnumItem(2, new MultiLanguageString("Text_3_Pole_With_Wirebreak", s_HSCResource))),
                isReadOnly: pc => !HwConnection.IsPosInputModuleSelected(),
                isReadOnlyContext: null,
                isDefaultValue: pc => HwConnection.IsOnboardHSCSelected(),
                dependencies: new[] { hwConnectionUiDependancy });

            // Filter frequency list; 200 kHz is hidden for the onboard counter, and 500 kHz and 1
            // MHz are offered only with a position input module. The ChannelNo value-range
            // dependency rebuilds the list when the channel changes.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.FilterFrequency",
                displayNameText: new MultiLanguageString("Text_Filter_Frequency", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions:
                    new EnumPropertyData(new EnumItem(FilterFrequencyInputs.Hz100,           new MultiLanguageString("Text_100Hz", s_HSCResource)),
                                         new EnumItem(FilterFrequencyInputs.Hz200,           new MultiLanguageString("Text_200Hz", s_HSCResource)),
                                         new EnumItem(FilterFrequencyInputs.Hz500,           new MultiLanguageString("Text_500Hz", s_HSCResource)),
                                         new EnumItem(FilterFrequencyInputs.kHz1,            new MultiLanguageString("Text_1kHz", s_HSCResource)),
                                         new EnumItem(FilterFrequencyInputs.kHz2,            new MultiLanguageString("Text_2kHz", s_HSCResource)),
                                         new EnumItem(FilterFrequencyInputs.kHz5,            new MultiLanguageString("Text_5kHz", s_HSCResource)),
                                         new EnumItem(FilterFrequencyInputs.kHz10,           new MultiLanguageString("Text_10kHz", s_HSCResource)),
                                         new EnumItem(FilterFrequencyInputs.kHz20,           new MultiLanguageString("Text_20kHz", s_HSCResource)),
                                         new EnumItem(FilterFrequencyInputs.kHz50,           new MultiLanguageString("Text_50kHz", s_HSCResource)),
                                         new EnumItem(FilterFrequencyInputs.kHz100,           new MultiLanguageString("Text_100kHz", s_HSCResource)),
                                         new DynamicEnumItem(FilterFrequencyInputs.kHz200,           new MultiLanguageString("Text_200kHz", s_HSCResource), pc => !HwConnection.IsOnboardHSCSelected()),
                                         new DynamicEnumItem(FilterFrequencyInputs.kHz500,           new MultiLanguageString("Text_500kHz", s_HSCResource), pc => HwConnection.IsPosInputModuleSelected()),
                                         new DynamicEnumItem(FilterFrequencyInputs.MHz1,           new MultiLanguageString("Text_1MHz", s_HSCResource), pc => HwConnection.IsPosInputModuleSelected())),
                dependencies: new[] { DependencyInfo.ValueRangeDependencyFrom("Configuration.ChannelNo") });

            // Behavior on the N signal. SynchronizeCounter is offered only while no DI has
            // SyncCounter, the mirror of the SyncCounter rule in GetFunctionDiEnumItems, and
            // CaptureCounterValue only in count-value mode. isReadOnlyContext is true while
            // SignalType is ABN, and the value-range dependencies on the three DI functions keep
            // the list current.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.SyncN",
                displayNameText: new MultiLanguageString("Text_Behavior_N", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: (pc, pa) =>
                {
                    // ZeroPulseEnabled needs SyncN to be SynchronizeCounter, so only a change to
                    // another value can make a DI function invalid.
                    if (SyncNValues.SynchronizeCounter.Equals(pa.PropertyValue))
                    {
                        return;
                    }
                    ResetPropertyToDefaultIfInvalid(pc["Configuration.BehaviorDI0.FunctionDI"], FunctionDIValues.ZeroPulseEnabled);
                    ResetPropertyToDefaultIfInvalid(pc["Configuration.BehaviorDI1.FunctionDI"], FunctionDIValues.ZeroPulseEnabled);
                    ResetPropertyToDefaultIfInvalid(pc["Configuration.BehaviorDI2.FunctionDI"], FunctionDIValues.ZeroPulseEnabled);
                },
                additionalDescriptions: new EnumPropertyData(new IEnumItem[] {
                        new EnumItem(SyncNValues.Nothing,            new MultiLanguageString("Text_Nothing", s_HSCResource)),
                        new DynamicEnumItem(SyncNValues.SynchronizeCounter, new MultiLanguageString("Text_Sync_With_N", s_HSCResource),
                            pc => !FunctionDIValues.SyncCounter.Equals(pc["Configuration.BehaviorDI0.FunctionDI"].PropertyValue) &&
                                  !FunctionDIValues.SyncCounter.Equals(pc["Configuration.BehaviorDI1.FunctionDI"].PropertyValue) &&
                                  !FunctionDIValues.SyncCounter.Equals(pc["Configuration.BehaviorDI2.FunctionDI"].PropertyValue)),
                        new DynamicEnumItem(SyncNValues.CaptureCounterValue,     new MultiLanguageString("Text_Capture_With_N", s_HSCResource), UseCountValue) }),
                isReadOnly: null,
                isReadOnlyContext: pc => SignalTypes.SignalABN.Equals(pc["Configuration.CounterInputs.SignalType"].PropertyValue),
                isDefaultValue: null,
                dependencies: new[] {
                    DependencyInfo.UiDependencyFrom("Configuration.CounterInputs.SignalType"),
                    DependencyInfo.ValueRangeDependencyFrom("Configuration.BehaviorDI0.FunctionDI"),
                    DependencyInfo.ValueRangeDependencyFrom("Configuration.BehaviorDI1.FunctionDI"),
                    DependencyInfo.ValueRangeDependencyFrom("Configuration.BehaviorDI2.FunctionDI")});

            // One text instance shared by SyncOption and its mirror below, so both show the same
            // label.
            var syncOptionText = new MultiLanguageString("Text_Frequency_Sync", s_HSCResource);

            // Boolean option shown as "only once" (false) or "every time" (true).
            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.SyncOption",
                displayNameText: syncOptionText,
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new EnumPropertyData(new IEnumItem[]
                {
                    new EnumItem(false, new MultiLanguageString("Text_Only_Once", s_HSCResource)),
                    new EnumItem(true, new MultiLanguageString("Text_Every_Time", s_HSCResource))
                }));

            // Mirror of SyncOption through targetPropertyFullName, with an isReadOnly predicate
            // that is true only for signal type ABN combined with SyncN SynchronizeCounter; it
            // depends on both of those properties.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.SyncOption_CounterInputs",
                displayNameText: syncOptionText,
                targetPropertyFullName: "Configuration.CounterInputs.SyncOption",
                alias: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: null,
                isReadOnly: CanSynchronizeAtSignalN,
                isReadOnlyContext: null,
                isDefaultValue: null,
                dependencies: DependencyInfo.UiDependenciesFrom("Configuration.CounterInputs.SyncN", "Configuration.CounterInputs.SignalType"));

            // Frequency capture descriptors exist only from version 4 on; below that neither
            // FrequencyCapture nor any of its mirrors is created here or in CreateBehaviorDI.
            if (m_Version >= 4)
            {
                var captureOptionText = new MultiLanguageString("Text_Frequency_Capture", s_HSCResource);
                yield return new PropertyDescriptorImpl(
                    name: "Configuration.CounterInputs.FrequencyCapture",
                    displayNameText: captureOptionText,
                    alias: null,
                    unitText: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: null,
                    valueChangedAction: null,
                    additionalDescriptions: new EnumPropertyData(new IEnumItem[]
                    {
                        new EnumItem(false, new MultiLanguageString("Text_Only_Once", s_HSCResource)),
                        new EnumItem(true, new MultiLanguageString("Text_Every_Time", s_HSCResource))
                    }));

                // Mirror of FrequencyCapture whose isReadOnly predicate is true for signal type
                // ABN combined with SyncN CaptureCounterValue.
                yield return new PropertyDescriptorImpl(
                    name: "Configuration.CounterInputs.FrequencyCapture_CounterInputs",
                    displayNameText: captureOptionText,
                    targetPropertyFullName: "Configuration.CounterInputs.FrequencyCapture",
                    alias: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: null,
                    valueChangedAction: null,
                    additionalDescriptions: null,
                    isReadOnly: CanCaptureAtSignalN,
                    isReadOnlyContext: null,
                    isDefaultValue: null,
                    dependencies: DependencyInfo.UiDependenciesFrom("Configuration.CounterInputs.SyncN", "Configuration.CounterInputs.SignalType"));
            }

            // Interface standard as a boolean (false RS422, true TTL); its isReadOnly predicate is
            // true exactly when a position input module is selected, the opposite of SensorType's
            // predicate.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.InterfaceStandard",
                displayNameText: new MultiLanguageString("Text_Interface_Standard", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions:
                    new EnumPropertyData(new Dictionary<IConvertible, string>
                    {
                        {false, "Text_Input_RS422"},
                        {true,  "Text_TTL"},
                    }, s_HSCResource),
                isReadOnly: pc => HwConnection.IsPosInputModuleSelected(),
                isReadOnlyContext: null,
                isDefaultValue: null,
                dependencies: new[] { hwConnectionUiDependancy });
        }

        /// <summary>
        /// Any hardware other than the onboard counter supports ABN. For the onboard counter the
        /// hardware object is asked whether the AbSignalEvaluationNCounting option of
        /// InputSignalType exists on the current channel; a channel value that is not a short is
        /// passed as null.
        /// </summary>
        private bool IsABNSupported(IPropertyContainer propertyContainer)
        {
            if (!HwConnection.IsOnboardHSCSelected())
            {
                return true;
            }
            var channelNoValue = propertyContainer["Configuration.ChannelNo"].PropertyValue as short?;
            return HwConnection.HardwareObject.IsEnumOptionAvailable("InputSignalType", InputSignalTypeValues.AbSignalEvaluationNCounting, channelNoValue);
        }

        /// <summary>
        /// Yields the DQ descriptors: the operating mode (version 3 and up), both SetOutput lists,
        /// counting direction and pulse duration for each output, and the two substitute values.
        /// The SetOutput lists depend on each other because some choices use reference value 0 or 1
        /// that the other output may already claim.
        /// </summary>
        private IEnumerable<IPropertyDescriptor> CreateBehaviorDQ()
        {
            // Operating mode switches between count value and measured value; changing it rewrites
            // the DQ settings and, for measured value, the DI functions and SyncN.
            if (m_Version >= 3)
            {
                yield return new PropertyDescriptorImpl(
                name: "Configuration.OperatingMode",
                displayNameText: new MultiLanguageString("Text_Comparison_Mode", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: (pc, pa) =>
                {
                    // Both outputs' counting direction and SetOutput are reset on every mode
                    // change, since the SetOutput lists offer different entries per mode.
                    pc["Configuration.BehaviorDQ0.CountingDirection"].ResetToDefault();
                    pc["Configuration.BehaviorDQ1.CountingDirection"].ResetToDefault();

                    pc["Configuration.BehaviorDQ0.SetOutput"].ResetToDefault();
                    pc["Configuration.BehaviorDQ1.SetOutput"].ResetToDefault();

                    // Capture and the SyncN CaptureCounterValue entry are offered only in
                    // count-value mode, so switching to measured value checks every DI function
                    // against Capture and resets SyncN.
                    if (UseMeasuredValue(pc))
                    {
                        foreach (var diName in new[] { "Configuration.BehaviorDI0.FunctionDI", "Configuration.BehaviorDI1.FunctionDI", "Configuration.BehaviorDI2.FunctionDI" }.Select(diName => pc[diName]))
                        {
                            // When ResetPropertyToDefaultIfInvalid returns false the DI function
                            // is sent to hardware here with SynchronizeSingleAttribute; a true
                            // result leaves that DI to the reset path.
                            if (!ResetPropertyToDefaultIfInvalid(diName, FunctionDIValues.Capture))
                            {
                                HwConnection.SynchronizeSingleAttribute(diName);
                            }
                        }
                        pc["Configuration.CounterInputs.SyncN"].ResetToDefault();
                    }
                },
                additionalDescriptions:
                        new EnumPropertyData(new IEnumItem[] {
                            new EnumItem(OperatingModeValues.CountValue, new MultiLanguageString("Text_Use_Counter_Value", s_HSCResource)),
                            new EnumItem(OperatingModeValues.MeasuredValue, new MultiLanguageString("Text_Use_Measured_Value", s_HSCResource))})
            );
            }

            // Local dependency on ChannelNo with reason WriteValue, used by both SetOutput
            // descriptors; it differs in reason and update arguments from the one in
            // CreateCounterInputs.
            var hwConnectionUiDependancy = new DependencyInfo("Configuration.ChannelNo", PropertyChangedReason.WriteValue, new PropertyAdapterUpdateEventArgs(true, true));

            Func<IPropertyContainer, bool> useCountValue = (pc) => !UseMeasuredValue(pc);
            // True when DQ1's SetOutput uses neither PulseEnd.SetByReference0 nor
            // PulseEnd.ResetByReference0, meaning reference value 0 is free for DQ0.
            Func<IPropertyContainer, bool> isReferenceValue0Unused = (pc) => !PulseEnd.SetByReference0.Equals(pc["Configuration.BehaviorDQ1.SetOutput"].PropertyValue) &&
                                                                             !PulseEnd.ResetByReference0.Equals(pc["Configuration.BehaviorDQ1.SetOutput"].PropertyValue);
            // DQ0 entries are offered per mode only while DQ1 leaves reference value 0 unused;
            // this pair splits that rule into count-value and measured-value variants.
            Func<IPropertyContainer, bool> dq0CountValueWorkMode = pc => !UseMeasuredValue(pc) && isReferenceValue0Unused(pc);
            Func<IPropertyContainer, bool> dq0MeasuredValueWorkMode = pc => UseMeasuredValue(pc) && isReferenceValue0Unused(pc);

            // DQ0 output mode. Count-value entries and measured-value entries each show only in
            // their mode and only while reference value 0 is free, and entry 0 (digital output for
            // the PLC) is always offered. The value-range dependency on DQ1 SetOutput recomputes
            // the list when DQ1 takes or releases reference value 0.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.BehaviorDQ0.SetOutput",
                displayNameText: new MultiLanguageString("Text_Set_Output", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new EnumPropertyData(new[] {
                    new DynamicEnumItem(SetOutputValues.HighFromOrEqualToReference0ResetByReference1,
                        new MultiLanguageString("Text_Between_Reference_Value0_And_Upper_Limit", s_HSCResource), dq0CountValueWorkMode),
                    new DynamicEnumItem(SetOutputValues.HighFromOrEqualToReference0UntilReference1,
                        new MultiLanguageString("Text_Between_Reference_Value0_And_Lower_Limit", s_HSCResource), dq0CountValueWorkMode),

                    new DynamicEnumItem(SetOutputValues.SetByReference0ResetByReference0,
                        new MultiLanguageString("Text_Measuring_Value_Higher_Or_Equal_0", s_HSCResource), dq0MeasuredValueWorkMode),
                    new DynamicEnumItem(SetOutputValues.HighFromOrEqualToReference0ResetByReference0,
                        new MultiLanguageString("Text_Measuring_Value_Lower_Or_Equal_0", s_HSCResource), dq0MeasuredValueWorkMode),

                    new DynamicEnumItem(SetOutputValues.CapturedValueResetByReference0,
                        new MultiLanguageString("Text_For_Pulse_Daration_At_Reference_Value0", s_HSCResource), dq0CountValueWorkMode),
                    new DynamicEnumItem(SetOutputValues.PlcSetLabelResetByReference0,
                        new MultiLanguageString("Text_After_Set_Command_From_PLC_To_Reference_Value0", s_HSCResource), dq0CountValueWorkMode),

                    new EnumItem(0, new MultiLanguageString("Text_Use_as_Digital_Output_For_PLC", s_HSCResource))}),
                isReadOnly: null,
                isReadOnlyContext: null,
                isDefaultValue: null,
                dependencies: new IDependencyInfo[] {
                    DependencyInfo.FullDependencyFrom("Configuration.OperatingMode"),
                    DependencyInfo.ValueRangeDependencyFrom("Configuration.BehaviorDQ1.SetOutput"),
                    hwConnectionUiDependancy
                });

            // DQ1 output mode. Count and measured entries follow the mode; the entry between
            // references 0 and 1 needs DQ0 set to OperationMode.ReferenceValue, and the
            // outside-references entry additionally needs measured-value mode. Entry 0 is always
            // offered, and the dependency on DQ0 SetOutput refreshes the list when DQ0 changes.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.BehaviorDQ1.SetOutput",
                displayNameText: new MultiLanguageString("Text_Set_Output", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new EnumPropertyData(new[] {
                    new DynamicEnumItem(SetOutputValues.HighFromOrEqualToReference1ResetByReference0,
                        new MultiLanguageString("Text_Between_Reference_Value1_And_Upper_Limit", s_HSCResource), useCountValue),
                    new DynamicEnumItem(SetOutputValues.HighFromOrEqualToReference1UntilReference0,
                        new MultiLanguageString("Text_Between_Reference_Value1_And_Lower_Limit", s_HSCResource), useCountValue),

                    new DynamicEnumItem(SetOutputValues.SetByReference1ResetByReference1,
                        new MultiLanguageString("Text_Measuring_Value_Higher_Or_Equal_1", s_HSCResource), UseMeasuredValue),
                    new DynamicEnumItem(SetOutputValues.HighFromOrEqualToReference1ResetByReference1,
                        new MultiLanguageString("Text_Measuring_Value_Lower_Or_Equal_1", s_HSCResource), UseMeasuredValue),

                    new DynamicEnumItem(SetOutputValues.SetByReference0ResetByReference1,
                        new MultiLanguageString("Text_Between_Reference_Values_0_And_1", s_HSCResource), pc =>
                        OperationMode.ReferenceValue.Equals(pc["Configuration.BehaviorDQ0.SetOutput"].PropertyValue)),

                    new DynamicEnumItem(SetOutputValues.PulseAfterReference1,
                        new MultiLanguageString("Text_For_Pulse_Daration_At_Reference_Value1", s_HSCResource), useCountValue),
                    new DynamicEnumItem(SetOutputValues.PlcSetLabelResetByReference1,
                        new MultiLanguageString("Text_After_Set_Command_From_PLC_To_Reference_Value1", s_HSCResource), useCountValue),

                    new DynamicEnumItem(SetOutputValues.OutsideReference0Reference1,
                        new MultiLanguageString("Text_Outside_Reference_Values_0_And1", s_HSCResource), pc =>
                        UseMeasuredValue(pc) && OperationMode.ReferenceValue.Equals(pc["Configuration.BehaviorDQ0.SetOutput"].PropertyValue)),

                    new EnumItem(0, new MultiLanguageString("Text_Use_as_Digital_Output_For_PLC", s_HSCResource))}),
                isReadOnly: null,
                isReadOnlyContext: null,
                isDefaultValue: null,
                dependencies: new IDependencyInfo[] {
                    DependencyInfo.FullDependencyFrom("Configuration.OperatingMode"),
                    DependencyInfo.ValueRangeDependencyFrom("Configuration.BehaviorDQ0.SetOutput"),
                    hwConnectionUiDependancy
                });

            // Builds CountingDirection for one output by replacing "0" in the name pattern with
            // the index; Replace changes every "0", so the pattern may contain only that one
            // digit. isReadOnlyContext compares the indexed SetOutput against
            // CapturedValueResetByReference0 and PlcSetLabelResetByReference0 for both indexes.
            Func<string, IPropertyDescriptor> countingDirectionTemplate = index => new PropertyDescriptorImpl(
                name: "Configuration.BehaviorDQ0.CountingDirection".Replace("0", index),
                displayNameText: new MultiLanguageString("Text_Counting_Direction", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new EnumPropertyData(new Dictionary<IConvertible, string>
                {
                    { CountingDirectionValues.Any,          "Text_Any"},
                    { CountingDirectionValues.CountingUp,   "Text_Counting_Up"},
                    { CountingDirectionValues.CountingDown, "Text_Counting_Down"},
                }, s_HSCResource),
                isReadOnly: null,
                isReadOnlyContext: pc => 
                            SetOutputValues.CapturedValueResetByReference0.Equals(pc["Configuration.BehaviorDQ0.SetOutput".Replace("0", index)].PropertyValue) ||
                            SetOutputValues.PlcSetLabelResetByReference0.Equals(pc["Configuration.BehaviorDQ0.SetOutput".Replace("0", index)].PropertyValue),
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ0.SetOutput".Replace("0", index)) });

            // Example: index "1" turns the name into "Configuration.BehaviorDQ1.CountingDirection"
            // and points the predicate and dependency at BehaviorDQ1.SetOutput.
            yield return countingDirectionTemplate("0");
            yield return countingDirectionTemplate("1");

            // Pulse duration per output with unit ms and a ScaledDisplayValue factor of 0.1;
            // isReadOnlyContext is true only when that output's SetOutput is
            // CapturedValueResetByReference0.
            Func<string, IPropertyDescriptor> pulseDurationTemplate = index => new PropertyDescriptorImpl(
                name: "Configuration.BehaviorDQ0.PulseDuration".Replace("0", index),
                displayNameText: new MultiLanguageString("Text_Pulse_Duration", s_HSCResource),
                alias: null,
                unitText: new MultiLanguageString("Text_Unit_ms", s_HSCResource),
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions:
                        new ScaledDisplayValue(0.1d),
                isReadOnly: null,
                isReadOnlyContext: pc =>
                            SetOutputValues.CapturedValueResetByReference0.Equals(pc["Configuration.BehaviorDQ0.SetOutput".Replace("0", index)].PropertyValue),
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ0.SetOutput".Replace("0", index)) });

            yield return pulseDurationTemplate("0");
            yield return pulseDurationTemplate("1");

            // Substitute value for DQ0 as a boolean shown as 0 or 1; DQ1 gets a clone that differs
            // only in name and display text.
            var substituteValDQ0 = new PropertyDescriptorImpl(
                name: "Configuration.BehaviorDQ0.SubstituteValDQ",
                displayNameText: new MultiLanguageString("Text_Substitute_Value_For_DO0", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new EnumPropertyData(new[] {
                    new EnumItem(false, new MultiLanguageString("Text_0", s_HSCResource)),
                    new EnumItem(true, new MultiLanguageString("Text_1", s_HSCResource))}));
            yield return substituteValDQ0;
            // Clone copies the enum items, and Redefine only replaces the display name, so both
            // substitute values share all other settings.
            yield return substituteValDQ0.Clone("Configuration.BehaviorDQ1.SubstituteValDQ").
                Redefine(displayNameText: new MultiLanguageString("Text_Substitute_Value_For_DO1", s_HSCResource));
        }

        /// <summary>
        /// Yields the DI descriptors for the three inputs: function, level, capture edge, capture
        /// behavior, plus mirrors of SyncOption and (version 4 and up) FrequencyCapture whose
        /// read-only state follows each DI's function.
        /// </summary>
        private IEnumerable<IPropertyDescriptor> CreateBehaviorDI()
        {
            // Same ChannelNo dependency shape as in CreateBehaviorDQ, so every FunctionDI is
            // refreshed after a channel write.
            IDependencyInfo hwConnectionUiDependancy = new DependencyInfo("Configuration.ChannelNo", PropertyChangedReason.WriteValue, new PropertyAdapterUpdateEventArgs(true, true));

            // Created once and shared by all three FunctionDI descriptors, since ZeroPulseEnabled
            // and SyncCounter availability depend on SignalType and SyncN.
            var valueRangeDependencyFromSignalType = DependencyInfo.ValueRangeDependencyFrom("Configuration.CounterInputs.SignalType");
            var valueRangeDependencyFromSyncN = DependencyInfo.ValueRangeDependencyFrom("Configuration.CounterInputs.SyncN");

            // Both edges is a valid edge choice only for Capture; when the function changes to
            // anything else while the edge is Both, the edge becomes RisingEdge without creating a
            // command. Index 1, for example, reads "Configuration.BehaviorDI1.EdgeSelection".
            Action<IPropertyContainer, IPropertyAdapter, int> resetEdgeSelectionIfNeeded = (pc, pa, index) =>
            {
                var edgeSelection = pc["Configuration.BehaviorDI0.EdgeSelection".Replace("0", index.ToString())];
                if (FunctionDIEdgeSelection.Both.Equals(edgeSelection.PropertyValue) && !FunctionDIValues.Capture.Equals(pa.PropertyValue))
                {
                    edgeSelection.SetValueWithoutCommand(FunctionDIEdgeSelection.RisingEdge);
                }
            };

            // DI0 function with choices from GetFunctionDiEnumItems(0); the value-range
            // dependencies on DI1 and DI2 rebuild the list because choices taken by another DI are
            // hidden.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.BehaviorDI0.FunctionDI",
                displayNameText: new MultiLanguageString("Text_Select_Function_DI", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: (pc, pa) => resetEdgeSelectionIfNeeded(pc, pa, 0),
                additionalDescriptions: new EnumPropertyData(GetFunctionDiEnumItems(0)),
                dependencies: new[] { hwConnectionUiDependancy,
                    valueRangeDependencyFromSignalType, valueRangeDependencyFromSyncN,
                    DependencyInfo.ValueRangeDependencyFrom("Configuration.BehaviorDI1.FunctionDI"),
                    DependencyInfo.ValueRangeDependencyFrom("Configuration.BehaviorDI2.FunctionDI")});

            yield return new PropertyDescriptorImpl(
               name: "Configuration.BehaviorDI1.FunctionDI",
               displayNameText: new MultiLanguageString("Text_Select_Function_DI", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: (pc, pa) => resetEdgeSelectionIfNeeded(pc, pa, 1),
                additionalDescriptions: new EnumPropertyData(GetFunctionDiEnumItems(1)),
                dependencies: new[] { hwConnectionUiDependancy,
                    valueRangeDependencyFromSignalType, valueRangeDependencyFromSyncN,
                    DependencyInfo.ValueRangeDependencyFrom("Configuration.BehaviorDI0.FunctionDI"),
                    DependencyInfo.ValueRangeDependencyFrom("Configuration.BehaviorDI2.FunctionDI")});

            yield return new PropertyDescriptorImpl(
                name: "Configuration.BehaviorDI2.FunctionDI",
                displayNameText: new MultiLanguageString("Text_Select_Function_DI", s_HSCResource),
               alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: (pc, pa) => resetEdgeSelectionIfNeeded(pc, pa, 2),
                additionalDescriptions: new EnumPropertyData(GetFunctionDiEnumItems(2)),
                dependencies: new[] { hwConnectionUiDependancy,
                    valueRangeDependencyFromSignalType, valueRangeDependencyFromSyncN,
                    DependencyInfo.ValueRangeDependencyFrom("Configuration.BehaviorDI0.FunctionDI"),
                    DependencyInfo.ValueRangeDependencyFrom("Configuration.BehaviorDI1.FunctionDI")});

            // One EnumPropertyData instance shared by all three LevelSelection descriptors.
            var levelOptions = new EnumPropertyData(new Dictionary<IConvertible, string>()
                {
                    {LevelSelection.High, "Text_Active_With_High_Level"},
                    {LevelSelection.Low , "Text_Active_With_Low_Level"}
                }, s_HSCResource);
            var levelDisplayName = new MultiLanguageString("Text_Level_Selection", s_HSCResource);
            // isReadOnlyContext is true when DI0's function is GateStartStop or ZeroPulseEnabled;
            // DI1 and DI2 below follow the same rule for their own function.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.BehaviorDI0.LevelSelection",
                displayNameText: levelDisplayName,
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: levelOptions,
                isReadOnly: null,
                isReadOnlyContext: pc => FunctionDIValues.GateStartStop.Equals(pc["Configuration.BehaviorDI0.FunctionDI"].PropertyValue)
                                         || FunctionDIValues.ZeroPulseEnabled.Equals(pc["Configuration.BehaviorDI0.FunctionDI"].PropertyValue),
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI0.FunctionDI"), });
            yield return new PropertyDescriptorImpl(
               name: "Configuration.BehaviorDI1.LevelSelection",
               displayNameText: levelDisplayName,
               alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: levelOptions,
                isReadOnly: null,
                isReadOnlyContext: pc => FunctionDIValues.GateStartStop.Equals(pc["Configuration.BehaviorDI1.FunctionDI"].PropertyValue)
                                         || FunctionDIValues.ZeroPulseEnabled.Equals(pc["Configuration.BehaviorDI1.FunctionDI"].PropertyValue),
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI1.FunctionDI"), });
            yield return new PropertyDescriptorImpl(
                name: "Configuration.BehaviorDI2.LevelSelection",
                displayNameText: levelDisplayName,
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: levelOptions,
                isReadOnly: null,
                isReadOnlyContext: pc => FunctionDIValues.GateStartStop.Equals(pc["Configuration.BehaviorDI2.FunctionDI"].PropertyValue)
                                         || FunctionDIValues.ZeroPulseEnabled.Equals(pc["Configuration.BehaviorDI2.FunctionDI"].PropertyValue),
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI2.FunctionDI"), });

            // Edge selection per DI, named by replacing "0" with the index. Both edges is offered
            // only when that DI's function is Capture, and isReadOnlyContext is true for
            // GateStart, GateStop, SyncCounter or Capture. The full dependency on the same DI's
            // function refreshes value, list and state.
            Func<int, IPropertyDescriptor> edgeSelectionDITemplate = index => new PropertyDescriptorImpl(
               name: "Configuration.BehaviorDI0.EdgeSelection".Replace("0", index.ToString()),
               displayNameText: new MultiLanguageString("Text_Select_Edge_For_Capture", s_HSCResource),
               alias: null,
               unitText: null,
               canRead: null,
               canWrite: null,
               isDesignable: null,
               changeCondition: null,
               valueChangedAction: null,
               additionalDescriptions: new EnumPropertyData(
                    new EnumItem(FunctionDIEdgeSelection.RisingEdge, new MultiLanguageString("Text_Rising_Edge", s_HSCResource)),
                    new EnumItem(FunctionDIEdgeSelection.FallingEdge, new MultiLanguageString("Text_Falling_Edge", s_HSCResource)),
                    new DynamicEnumItem(FunctionDIEdgeSelection.Both, new MultiLanguageString("Text_Both_Edges", s_HSCResource),
                            pc => FunctionDIValues.Capture.Equals(pc["Configuration.BehaviorDI0.FunctionDI".Replace("0", index.ToString())].PropertyValue))),
               isReadOnly: null,
               isReadOnlyContext: pc => FunctionDIValues.GateStart.Equals(pc["Configuration.BehaviorDI0.FunctionDI".Replace("0", index.ToString())].PropertyValue)
                                        || FunctionDIValues.GateStop.Equals(pc["Configuration.BehaviorDI0.FunctionDI".Replace("0", index.ToString())].PropertyValue)
                                        || FunctionDIValues.SyncCounter.Equals(pc["Configuration.BehaviorDI0.FunctionDI".Replace("0", index.ToString())].PropertyValue)
                                        || FunctionDIValues.Capture.Equals(pc["Configuration.BehaviorDI0.FunctionDI".Replace("0", index.ToString())].PropertyValue),
               isDefaultValue: null,
               dependencies: new[] { DependencyInfo.FullDependencyFrom("Configuration.BehaviorDI0.FunctionDI".Replace("0", index.ToString())) });

            // Indexes 0, 1 and 2 give the three EdgeSelection descriptors; the integer is turned
            // into text for the name replacement.
            yield return edgeSelectionDITemplate(0);
            yield return edgeSelectionDITemplate(1);
            yield return edgeSelectionDITemplate(2);

            // Capture behavior choices shared by all three CaptureEvent descriptors: continue
            // counting, or set to the start value and continue.
            var captureEventServices = new EnumPropertyData(new Dictionary<IConvertible, string>()
                {
                    {CaptureEventValues.ContinueCounting,"Text_Continue_Counting"},
                    {CaptureEventValues.SetValueAndContinueCounting, "Text_Set_To_Start_Value_And_Continue_Counting"}
                }, s_HSCResource);
            var captureEventDisplayName = new MultiLanguageString("Text_Behavior_Of_Counter_Value_For_Capture", s_HSCResource);
            // isReadOnlyContext is true only while this DI's function is Capture; the same holds
            // for DI1 and DI2 below.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.BehaviorDI0.CaptureEvent",
                displayNameText: captureEventDisplayName,
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: captureEventServices,
                isReadOnly: null,
                isReadOnlyContext: pc => FunctionDIValues.Capture.Equals(pc["Configuration.BehaviorDI0.FunctionDI"].PropertyValue),
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI0.FunctionDI"), });
            yield return new PropertyDescriptorImpl(
               name: "Configuration.BehaviorDI1.CaptureEvent",
               displayNameText: captureEventDisplayName,
               alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: captureEventServices,
                isReadOnly: null,
                isReadOnlyContext: pc => FunctionDIValues.Capture.Equals(pc["Configuration.BehaviorDI1.FunctionDI"].PropertyValue),
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI1.FunctionDI"), });
            yield return new PropertyDescriptorImpl(
                name: "Configuration.BehaviorDI2.CaptureEvent",
                displayNameText: captureEventDisplayName,
               alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: captureEventServices,
                isReadOnly: null,
                isReadOnlyContext: pc => FunctionDIValues.Capture.Equals(pc["Configuration.BehaviorDI2.FunctionDI"].PropertyValue),
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI2.FunctionDI"), });

            // A second text instance with the same resource key as in CreateCounterInputs, used by
            // the three DI mirrors of SyncOption.
            var syncOptionText = new MultiLanguageString("Text_Frequency_Sync", s_HSCResource);

            // Mirror of SyncOption for DI0; isReadOnly is true only while DI0's function is
            // SyncCounter. DI1 and DI2 repeat this with their own function.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.SyncOption_BehaviorDI0",
                displayNameText: syncOptionText,
                targetPropertyFullName: "Configuration.CounterInputs.SyncOption",
                alias: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: null,
                isReadOnly: pc => FunctionDIValues.SyncCounter.Equals(pc["Configuration.BehaviorDI0.FunctionDI"].PropertyValue),
                isReadOnlyContext: null,
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI0.FunctionDI") });

            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.SyncOption_BehaviorDI1",
                displayNameText: syncOptionText,
                targetPropertyFullName: "Configuration.CounterInputs.SyncOption",
                alias: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: null,
                isReadOnly: pc => FunctionDIValues.SyncCounter.Equals(pc["Configuration.BehaviorDI1.FunctionDI"].PropertyValue),
                isReadOnlyContext: null,
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI1.FunctionDI") });

            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterInputs.SyncOption_BehaviorDI2",
                displayNameText: syncOptionText,
                targetPropertyFullName: "Configuration.CounterInputs.SyncOption",
                alias: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: null,
                isReadOnly: pc => FunctionDIValues.SyncCounter.Equals(pc["Configuration.BehaviorDI2.FunctionDI"].PropertyValue),
                isReadOnlyContext: null,
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI2.FunctionDI") });

            // From version 4, each DI gets a FrequencyCapture mirror whose isReadOnly predicate
            // needs that DI's function to be Capture and "IsFrequencyCaptureSupported" to hold a
            // boxed true; the dependencies list only the DI function, not that flag.
            if (m_Version >= 4)
            {
                var captureOptionText = new MultiLanguageString("Text_Frequency_Capture", s_HSCResource);
                yield return new PropertyDescriptorImpl(
                    name: "Configuration.CounterInputs.FrequencyCapture_BehaviorDI0",
                    displayNameText: captureOptionText,
                    targetPropertyFullName: "Configuration.CounterInputs.FrequencyCapture",
                    alias: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: null,
                    valueChangedAction: null,
                    additionalDescriptions: null,
                    isReadOnly: pc => FunctionDIValues.Capture.Equals(pc["Configuration.BehaviorDI0.FunctionDI"].PropertyValue)
                                   && true.Equals(pc["IsFrequencyCaptureSupported"].PropertyValue),
                    isReadOnlyContext: null,
                    isDefaultValue: null,
                    dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI0.FunctionDI") });

                yield return new PropertyDescriptorImpl(
                    name: "Configuration.CounterInputs.FrequencyCapture_BehaviorDI1",
                    displayNameText: captureOptionText,
                    targetPropertyFullName: "Configuration.CounterInputs.FrequencyCapture",
                    alias: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: null,
                    valueChangedAction: null,
                    additionalDescriptions: null,
                    isReadOnly: pc => FunctionDIValues.Capture.Equals(pc["Configuration.BehaviorDI1.FunctionDI"].PropertyValue)
                                   && true.Equals(pc["IsFrequencyCaptureSupported"].PropertyValue),
                    isReadOnlyContext: null,
                    isDefaultValue: null,
                    dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI1.FunctionDI") });

                yield return new PropertyDescriptorImpl(
                    name: "Configuration.CounterInputs.FrequencyCapture_BehaviorDI2",
                    displayNameText: captureOptionText,
                    targetPropertyFullName: "Configuration.CounterInputs.FrequencyCapture",
                    alias: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: null,
                    valueChangedAction: null,
                    additionalDescriptions: null,
                    isReadOnly: pc => FunctionDIValues.Capture.Equals(pc["Configuration.BehaviorDI2.FunctionDI"].PropertyValue)
                                   && true.Equals(pc["IsFrequencyCaptureSupported"].PropertyValue),
                    isReadOnlyContext: null,
                    isDefaultValue: null,
                    dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDI2.FunctionDI") });
            }
        }

        /// <summary>
        /// Yields counting limits, start value and reference values for count mode, plus from
        /// version 3 limit mirrors for the DQ view and the measured-value references. Ranges are
        /// computed from other properties at evaluation time, so each descriptor lists value-range
        /// dependencies on the properties its bounds read.
        /// </summary>
        private IEnumerable<IPropertyDescriptor> CreateCounterValues()
        {
            // The dependency on UpperCountingLimit is derived with Like from the one on
            // LowerCountingLimit, so both share the same reason and update settings.
            var rangeDependencyFromLowerLimit = DependencyInfo.ValueRangeDependencyFrom("Configuration.Values.LowerCountingLimit");
            var rangeDependencyFromUpperLimit = rangeDependencyFromLowerLimit.Like("Configuration.Values.UpperCountingLimit");

            // Upper limit: its range takes LowerCountingLimit as the lower bound. The range
            // description shows lower plus one as the start. Example: lower limit 0 gives
            // "[1..2³¹-1]". When the lower limit is not an int, or equals int.MaxValue, the text
            // starts at -2147483647. Kept in a variable because version 3 clones it.
            var upperLimit = new PropertyDescriptorImpl(
                name: "Configuration.Values.UpperCountingLimit",
                displayNameText: new MultiLanguageString("Text_Upper_Couting_Limit", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new object[] {
                    new ValueRange(
                        true,
                        false,
                        null,
                        null,
                        pc => pc["Configuration.Values.LowerCountingLimit"].PropertyValue as IComparable,
                        null,
                        null),
                    new CustomRangeDescription(vr =>
                        $"[{(vr.MinValue is int && !vr.MinValue.Equals(int.MaxValue) ? (int)vr.MinValue + 1 : -2147483647)}..2³¹-1]")
                },
                dependencies: new[] { rangeDependencyFromLowerLimit });
            // Yielded before StartValue and LowerCountingLimit; the list order here is the order
            // of the returned descriptors.
            yield return upperLimit;

            // Start value must lie between the two counting limits; a lower limit that is not an
            // int gives no lower bound, and an upper limit that is not IComparable gives none
            // above.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.Values.StartValue",
                displayNameText: new MultiLanguageString("Text_Start_Value", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new ValueRange(
                            false,
                            false,
                            null,
                            null,
                            pc => (pc["Configuration.Values.LowerCountingLimit"].PropertyValue is int ? pc["Configuration.Values.LowerCountingLimit"].PropertyValue : null) as IComparable,
                            pc => pc["Configuration.Values.UpperCountingLimit"].PropertyValue as IComparable,
                            null),
                dependencies: new[] { rangeDependencyFromUpperLimit, rangeDependencyFromLowerLimit });

            // Lower limit bounded above by UpperCountingLimit. Example: upper limit 100 gives the
            // text "[-2³¹..99]"; when the upper limit is not an int or is int.MinValue the text
            // ends at 2147483646.
            var lowerLimit = new PropertyDescriptorImpl(
                name: "Configuration.Values.LowerCountingLimit",
                displayNameText: new MultiLanguageString("Text_Lower_Counting_Limit", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new object[] {
                    new ValueRange(
                        false,
                        true,
                        null,
                        null,
                        null,
                        pc => pc["Configuration.Values.UpperCountingLimit"].PropertyValue as IComparable,
                        null),
                    new CustomRangeDescription(vr =>
                        $"[-2³¹..{(vr.MaxValue is int && !vr.MaxValue.Equals(int.MinValue) ? (int)vr.MaxValue - 1 : 2147483646)}]")
                },
                dependencies: new[] { rangeDependencyFromUpperLimit });
            yield return lowerLimit;

            // True when DQ1 SetOutput uses reference value 0 as PulseEnd.ResetByReference0 or
            // SetByReference0; several reference descriptors below switch their read-only state on
            // it.
            Func<IPropertyContainer, bool> isRef0UsedByDQ1 = pc => PulseEnd.ResetByReference0.Equals(pc["Configuration.BehaviorDQ1.SetOutput"].PropertyValue) ||
                                                                   PulseEnd.SetByReference0.Equals(pc["Configuration.BehaviorDQ1.SetOutput"].PropertyValue);

            var referenceValue0Text = new MultiLanguageString("Text_Reference_Value0", s_HSCResource);
            // Despite the names, these return true when the respective SetOutput is not
            // OperationMode.ReferenceValue; they serve as isReadOnlyContext predicates.
            Func<IPropertyContainer, bool> dq0FromRefVal = pc => !OperationMode.ReferenceValue.Equals(pc["Configuration.BehaviorDQ0.SetOutput"].PropertyValue);
            Func<IPropertyContainer, bool> dq1FromRefVal = pc => !OperationMode.ReferenceValue.Equals(pc["Configuration.BehaviorDQ1.SetOutput"].PropertyValue);

            // Reference value 0: the range starts at LowerCountingLimit in count mode and at
            // int.MinValue in measured mode, and ends at CalculateReference0MaxValue. Dependencies
            // cover both SetOutputs, both limits, the consistency flag and Reference1 because each
            // of them appears in the bound or state predicates.
            yield return new PropertyDescriptorImpl(
              name: "Configuration.Values.Reference0",
              displayNameText: referenceValue0Text,
              alias: null,
              unitText: null,
              canRead: null,
              canWrite: null,
              isDesignable: null,
              changeCondition: null,
              valueChangedAction: null,
              additionalDescriptions: new object[] {
                    new ValueRange(
                        false,
                        false,
                        null,
                        null,
                        pc => UseCountValue(pc) ? pc["Configuration.Values.LowerCountingLimit"].PropertyValue as IComparable : int.MinValue,
                        CalculateReference0MaxValue,
                        null)
                },
              isReadOnly: null,
              isReadOnlyContext: dq0FromRefVal,
              isDefaultValue: null,
              dependencies: new[] {
                DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ0.SetOutput"), DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ1.SetOutput"),
                DependencyInfo.ValueRangeDependencyFrom("Configuration.Values.LowerCountingLimit"), DependencyInfo.ValueRangeDependencyFrom("Configuration.Values.UpperCountingLimit"),
                DependencyInfo.ValueRangeDependencyFrom("CheckRefValuesConsistency"), DependencyInfo.ValueRangeDependencyFrom("Configuration.Values.Reference1")
              });

            // Mirror of Reference0 for the DQ1 context: isReadOnly is isRef0UsedByDQ1 and
            // isReadOnlyContext is dq1FromRefVal; it declares no dependencies of its own.
            yield return new PropertyDescriptorImpl(
              name: "Configuration.Values.Reference0_1",
              displayNameText: referenceValue0Text,
              targetPropertyFullName: "Configuration.Values.Reference0",
              alias: null,
              canRead: null,
              canWrite: null,
              isDesignable: null,
              changeCondition: null,
              valueChangedAction: null,
              additionalDescriptions: null,
              isReadOnly: isRef0UsedByDQ1,
              isReadOnlyContext: dq1FromRefVal,
              isDefaultValue: null,
              dependencies: null);

            var referenceValue1Text = new MultiLanguageString("Text_Reference_Value1", s_HSCResource);

            // Reference value 1: lower bound from CalculateReference1MinValue, upper bound
            // UpperCountingLimit in count mode or int.MaxValue otherwise. Its isReadOnly predicate
            // is the negation of isRef0UsedByDQ1, the opposite of the Reference0 and Reference1
            // mirrors.
            yield return new PropertyDescriptorImpl(
              name: "Configuration.Values.Reference1",
              displayNameText: referenceValue1Text,
              alias: null,
              unitText: null,
              canRead: null,
              canWrite: null,
              isDesignable: null,
              changeCondition: null,
              valueChangedAction: null,
              additionalDescriptions: new object[] {
                    new ValueRange(
                        false,
                        false,
                        null,
                        null,
                        CalculateReference1MinValue,
                        pc => UseCountValue(pc) ? pc["Configuration.Values.UpperCountingLimit"].PropertyValue as IComparable : int.MaxValue,
                        null)
                },
              isReadOnly: _ => !isRef0UsedByDQ1(_),
              isReadOnlyContext: dq1FromRefVal,
              isDefaultValue: null,
              dependencies: new[] {
                DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ1.SetOutput"),
                DependencyInfo.ValueRangeDependencyFrom("CheckRefValuesConsistency"),
                DependencyInfo.ValueRangeDependencyFrom("Configuration.Values.Reference0"),
                DependencyInfo.ValueRangeDependencyFrom("Configuration.Values.LowerCountingLimit"), DependencyInfo.ValueRangeDependencyFrom("Configuration.Values.UpperCountingLimit")
                });

            // Mirror of Reference1 using isRef0UsedByDQ1 for isReadOnly and no isReadOnlyContext
            // or dependencies.
            yield return new PropertyDescriptorImpl(
              name: "Configuration.Values.Reference1_1",
              displayNameText: referenceValue1Text,
              targetPropertyFullName: "Configuration.Values.Reference1",
              alias: null,
              canRead: null,
              canWrite: null,
              isDesignable: null,
              changeCondition: null,
              valueChangedAction: null,
              additionalDescriptions: null,
              isReadOnly: isRef0UsedByDQ1,
              isReadOnlyContext: null,
              isDefaultValue: null,
              dependencies: null);

            // Version 3 and up add limit mirrors tied to the operating mode and float reference
            // values for measured-value mode with their own mirrors.
            if (m_Version >= 3)
            {
                // Materialised with ToList so the same dependency items can be concatenated into
                // both limit clones below.
                var opModeDependency = DependencyInfo.UiDependenciesFrom("Configuration.OperatingMode").ToList();

                // Clone of the upper limit pointing back at UpperCountingLimit, with UseCountValue
                // as isReadOnly and the operating-mode dependency added in front of the original
                // dependencies; the lower-limit clone below is built the same way.
                yield return upperLimit.Clone("Configuration.Values.UpperCountingLimit_DQ").Redefine(targetPropertyFullName: "Configuration.Values.UpperCountingLimit",
                    displayNameText: null, alias: null, canRead: null, canWrite: null, isDesignable: null, changeCondition: null,
                    valueChangedAction: null, isReadOnly: UseCountValue, isReadOnlyContext: null,
                    isDefaultValue: null, dependencies: opModeDependency.Concat(upperLimit.Dependencies));

                yield return lowerLimit.Clone("Configuration.Values.LowerCountingLimit_DQ").Redefine(targetPropertyFullName: "Configuration.Values.LowerCountingLimit",
                    displayNameText: null, alias: null, canRead: null, canWrite: null, isDesignable: null, changeCondition: null,
                    valueChangedAction: null, isReadOnly: UseCountValue, isReadOnlyContext: null,
                    isDefaultValue: null, dependencies: opModeDependency.Concat(lowerLimit.Dependencies));

                // Reference 0 for measured values: the range starts at MddFloatMinValue and ends
                // at Reference1_M only in measured mode with the consistency flag set; otherwise
                // it ends at MddFloatMaxValue.
                yield return new PropertyDescriptorImpl(
                   name: "Configuration.Values.Reference0_M",
                   displayNameText: referenceValue0Text,
                   alias: null,
                   unitText: null,
                   canRead: null,
                   canWrite: null,
                   isDesignable: null,
                   changeCondition: null,
                   valueChangedAction: null,
                   additionalDescriptions: new object[] {
                    new ValueRange(
                        false,
                        true,
                        MddFloatMinValue,
                        null,
                        null,
                        pc => UseMeasuredValue(pc) && ShouldCheckRefValuesConsistency(pc) ? pc["Configuration.Values.Reference1_M"].PropertyValue as IComparable : MddFloatMaxValue,
                        null)
                },
                   isReadOnly: null,
                   isReadOnlyContext: dq0FromRefVal,
                   isDefaultValue: null,
                   dependencies: new[] {
                DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ0.SetOutput"), DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ1.SetOutput"),
                DependencyInfo.ValueRangeDependencyFrom("CheckRefValuesConsistency"), DependencyInfo.ValueRangeDependencyFrom("Configuration.Values.Reference1_M")
              });

                // Reference 1 for measured values, the mirror image of Reference0_M: its lower
                // bound is Reference0_M under the same two conditions, otherwise MddFloatMinValue,
                // and its upper bound is MddFloatMaxValue.
                yield return new PropertyDescriptorImpl(
                  name: "Configuration.Values.Reference1_M",
                  displayNameText: referenceValue1Text,
                  alias: null,
                  unitText: null,
                  canRead: null,
                  canWrite: null,
                  isDesignable: null,
                  changeCondition: null,
                  valueChangedAction: null,
                   additionalDescriptions: new object[] {
                    new ValueRange(
                        true,
                        false,
                        null,
                        MddFloatMaxValue,
                        pc => UseMeasuredValue(pc) && ShouldCheckRefValuesConsistency(pc) ? pc["Configuration.Values.Reference0_M"].PropertyValue as IComparable : MddFloatMinValue,
                        null,
                        null)
                  },
                  isReadOnly: _ => !isRef0UsedByDQ1(_),
                  isReadOnlyContext: dq1FromRefVal,
                  isDefaultValue: null,
                  dependencies: new[] {
                DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ1.SetOutput"),
                DependencyInfo.ValueRangeDependencyFrom("CheckRefValuesConsistency"),
                DependencyInfo.ValueRangeDependencyFrom("Configuration.Values.Reference0_M")
                });

                // Mirrors of the two measured-value references for the DQ1 context, both using
                // isRef0UsedByDQ1 and dq1FromRefVal and no dependencies.
                yield return new PropertyDescriptorImpl(
                    name: "Configuration.Values.Reference0_M_1",
                    displayNameText: referenceValue0Text,
                    targetPropertyFullName: "Configuration.Values.Reference0_M",
                    alias: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: null,
                    valueChangedAction: null,
                    additionalDescriptions: null,
                    isReadOnly: isRef0UsedByDQ1,
                    isReadOnlyContext: dq1FromRefVal,
                    isDefaultValue: null,
                    dependencies: null);

                yield return new PropertyDescriptorImpl(
                  name: "Configuration.Values.Reference1_M_1",
                  displayNameText: referenceValue1Text,
                  targetPropertyFullName: "Configuration.Values.Reference1_M",
                  alias: null,
                  canRead: null,
                  canWrite: null,
                  isDesignable: null,
                  changeCondition: null,
                  valueChangedAction: null,
                  additionalDescriptions: null,
                  isReadOnly: isRef0UsedByDQ1,
                  isReadOnlyContext: dq1FromRefVal,
                  isDefaultValue: null,
                  dependencies: null);
            }
        }

        /// <summary>
        /// Any operating-mode value other than MeasuredValue, null included, counts as count-value
        /// mode.
        /// </summary>
        private static bool UseMeasuredValue(IPropertyContainer pc)
        {
            return OperatingModeValues.MeasuredValue.Equals(pc["Configuration.OperatingMode"].PropertyValue);
        }

        private static bool UseCountValue(IPropertyContainer pc)
        {
            return !UseMeasuredValue(pc);
        }

        /// <summary>
        /// Upper bound for Reference0 in count mode. Example: limits 0..1000, Reference1 = 300,
        /// consistency flag true gives 299; with the flag false, or Reference1 = 2000 (outside the
        /// limits), the fallback 1000 gives 999. An upper limit that is not an int becomes
        /// int.MaxValue, giving 2147483646. Measured mode returns int.MaxValue without any check.
        /// </summary>
        private static IComparable CalculateReference0MaxValue(IPropertyContainer pc)
        {
            if (UseMeasuredValue(pc))
            {
                return int.MaxValue;
            }
            // If current Value could be valid, return it else fall back to DEFAULT logic (maximal possible value).
            object val = pc["Configuration.Values.Reference1"].PropertyValue;
            int upperLimit;
            int lowerLimit;
            // The flag is checked only after IsInCountingRange, which must run first because it
            // also fills upperLimit; the (int)val cast is reached only when val is an int.
            int res = IsInCountingRange(val, pc, out upperLimit, out lowerLimit) &&
                        ShouldCheckRefValuesConsistency(pc) ? (int)val : upperLimit;
            // int.MinValue is returned unchanged because subtracting one would wrap around to
            // int.MaxValue.
            return res == int.MinValue ? int.MinValue : (res - 1);
        }

        /// <summary>
        /// Lower bound for Reference1, symmetric to CalculateReference0MaxValue. Example: limits
        /// 0..1000, Reference0 = 300 with the flag set gives 301; otherwise the lower limit 0 gives
        /// 1. A lower limit that is not an int becomes int.MinValue, giving -2147483647.
        /// </summary>
        private static IComparable CalculateReference1MinValue(IPropertyContainer pc)
        {
            if (UseMeasuredValue(pc))
            {
                return int.MinValue;
            }
            // If current Value could be valid, return it else fall back to DEFAULT logic (minimal possible value).
            object val = pc["Configuration.Values.Reference0"].PropertyValue;
            int upperLimit;
            int lowerLimit;
            int res = IsInCountingRange(val, pc, out upperLimit, out lowerLimit) &&
                        ShouldCheckRefValuesConsistency(pc) ? (int)val : lowerLimit;
            // int.MaxValue is returned unchanged because adding one would wrap around to
            // int.MinValue.
            return res == int.MaxValue ? int.MaxValue : (res + 1);
        }

        /// <summary>
        /// Only a boxed true counts; a null adapter from the container, a null value or any other
        /// value all mean the cross-check between the two references is off.
        /// </summary>
        private static bool ShouldCheckRefValuesConsistency(IPropertyContainer pc)
        {
            return true.Equals(pc["CheckRefValuesConsistency"]?.PropertyValue);
        }

        /// <summary>
        /// Fills both limits before any type check, so callers always receive usable bounds:
        /// non-int limits become int.MaxValue and int.MinValue. Returns false for a non-int value;
        /// otherwise the test is inclusive at both ends, so 1000 is in range for 0..1000.
        /// </summary>
        private static bool IsInCountingRange(object val, IPropertyContainer pc, out int upperLimit, out int lowerLimit)
        {
            var valUpperLimit = pc["Configuration.Values.UpperCountingLimit"].PropertyValue;
            var valLowerLimit = pc["Configuration.Values.LowerCountingLimit"].PropertyValue;
            upperLimit = valUpperLimit is int ? (int)valUpperLimit : int.MaxValue;
            lowerLimit = valLowerLimit is int ? (int)valLowerLimit : int.MinValue;

            if (!(val is int))
            {
                return false;
            }

            var valueInt = (int)val;
            return valueInt >= lowerLimit && valueInt <= upperLimit;
        }

        /// <summary>
        /// Three plain enum descriptors with no conditions or dependencies, so this method can be
        /// static.
        /// </summary>
        private static IEnumerable<IPropertyDescriptor> CreateCounterBehavior()
        {
            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterBehavior.AtLimit",
                displayNameText: new MultiLanguageString("Text_Behavior_When_Limit_Exceeded", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new EnumPropertyData(new Dictionary<IConvertible, string>
                {
                    {AtLimitValues.StopCounting,"Text_Stop_Counting"},
                    {AtLimitValues.ContinueCounting, "Text_Continue_Counting"}
                }, s_HSCResource));

            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterBehavior.SetValue",
                displayNameText: new MultiLanguageString("Text_How_Reset_Counter_When_Limit_Exceeded", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new EnumPropertyData(new Dictionary<IConvertible, string>
                {
                    {SetValueValues.ToStartValue,"Text_Reset_To_Startvalue"},
                    {SetValueValues.ToOppositeLimit, "Text_Reset_To_Opposit_Limit"}
                }, s_HSCResource));

            yield return new PropertyDescriptorImpl(
                name: "Configuration.CounterBehavior.AtGateStart",
                displayNameText: new MultiLanguageString("Text_Behavior_At_Gatestart", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new EnumPropertyData(new Dictionary<IConvertible, string>
                {
                    {AtGateStartValues.ToStartValue,"Text_Set_To_Start_Value"},
                    {AtGateStartValues.ContinueWithCurrentValue, "Text_Continue_With_Current_Value"}
                }, s_HSCResource));
        }

        /// <summary>
        /// Measuring descriptors; SpeedUnit and IncrementsRev have an isReadOnlyContext predicate
        /// that is true only when the selected additional value is the speed value.
        /// </summary>
        private static IEnumerable<IPropertyDescriptor> CreateMeasuringValues()
        {
            yield return new PropertyDescriptorImpl(
                name: "Configuration.Measuring.SelectValue",
                displayNameText: new MultiLanguageString("Text_Additional_Feedback_Value", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new EnumPropertyData(new Dictionary<IConvertible, string>
                {
                    {SelectValues.Frequency, "Text_Frequency" },
                    {SelectValues.PeriodDuration, "Text_Period_Duration" },
                    { SelectValues.SpeedValue, "Text_Measure_Speed" },
                }, s_HSCResource));

            // Update time accepts 0 to 25000000 inclusive, shown in ms with a ScaledDisplayValue
            // factor of 0.001.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.Measuring.UpdateTime",
                displayNameText: new MultiLanguageString("Text_Update_Time", s_HSCResource),
                alias: null,
                unitText: new MultiLanguageString("Text_Unit_ms", s_HSCResource),
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new object[]{
                    new ValueRangeData(minimum: 0, maximum: 25000000,
                        excludeMinOnMin: false, excludeMaxOnMax: false),
                    new ScaledDisplayValue(0.001)});

            yield return new PropertyDescriptorImpl(
                name: "Configuration.Measuring.SpeedUnit",
                displayNameText: new MultiLanguageString("Text_Speed_Measurung_Unit", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new EnumPropertyData(new Dictionary<IConvertible, string>
                {
                    { SpeedUnitValues.ms,   "Text_1ms"},
                    { SpeedUnitValues.ms10, "Text_10ms"},
                    { SpeedUnitValues.ms100,"Text_100ms"},
                    { SpeedUnitValues.s,    "Text_1s"},
                    { SpeedUnitValues.min,  "Text_60s"},
                }, s_HSCResource),
                isReadOnly: null,
                isReadOnlyContext: pc => SelectValues.SpeedValue.Equals(pc["Configuration.Measuring.SelectValue"].PropertyValue),
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.Measuring.SelectValue") });

            // Increments per revolution has a minimum of 1 and no maximum.
            yield return new PropertyDescriptorImpl(
                name: "Configuration.Measuring.IncrementsRev",
                displayNameText: new MultiLanguageString("Text_Increments_Per_Revolution", s_HSCResource),
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: new[] { new ValueRangeData(minimum: 1, maximum: null,
                    excludeMinOnMin: false, excludeMaxOnMax: false) },
                isReadOnly: null,
                isReadOnlyContext: pc => SelectValues.SpeedValue.Equals(pc["Configuration.Measuring.SelectValue"].PropertyValue),
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.Measuring.SelectValue") });
        }

        /// <summary>
        /// Yields descriptors that are not block items: images and symbols whose dependencies
        /// follow the DQ and input settings, mirrors for PLC labels and reference value 0, the
        /// hardware-interface selection and the synchronise command. This list is not given the
        /// SynchronizeSingleAttribute action.
        /// </summary>
        private IEnumerable<IPropertyDescriptor> CreateOtherPropertyDescriptors()
        {
            // Carries no data of its own; the value dependencies on SignalType and
            // SignalEvaluation make it refresh whenever either changes.
            yield return new PropertyDescriptorImpl(
                name: "SignalTypeImage",
                displayNameText: null,
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: null,
                isReadOnly: null,
                isReadOnlyContext: null,
                isDefaultValue: null,
                dependencies: new[] { DependencyInfo.ValueDependencyFrom("Configuration.CounterInputs.SignalType"),
                    DependencyInfo.ValueDependencyFrom("Configuration.CounterInputs.SignalEvaluation")});

            // Output image for DQ0, refreshed by value changes of its SetOutput, its
            // CountingDirection and the operating mode; DQ1 below is the same for its own output.
            yield return new PropertyDescriptorImpl(
                name: "BehaviorDQ0Image",
                displayNameText: null,
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: null,
                isReadOnly: null,
                isReadOnlyContext: null,
                isDefaultValue: null,
                dependencies: new[] {
                    DependencyInfo.ValueDependencyFrom("Configuration.BehaviorDQ0.SetOutput"),
                    DependencyInfo.ValueDependencyFrom("Configuration.BehaviorDQ0.CountingDirection"),
                    DependencyInfo.ValueDependencyFrom("Configuration.OperatingMode"),
                });

            yield return new PropertyDescriptorImpl(
                name: "BehaviorDQ1Image",
                displayNameText: null,
                alias: null,
                unitText: null,
                canRead: null,
                canWrite: null,
                isDesignable: null,
                changeCondition: null,
                valueChangedAction: null,
                additionalDescriptions: null,
                isReadOnly: null,
                isReadOnlyContext: null,
                isDefaultValue: null,
                dependencies: new[] {
                    DependencyInfo.ValueDependencyFrom("Configuration.BehaviorDQ1.SetOutput"),
                    DependencyInfo.ValueDependencyFrom("Configuration.BehaviorDQ1.CountingDirection"),
                    DependencyInfo.ValueDependencyFrom("Configuration.OperatingMode"),
                });



            // Four descriptors share the PulseDurationSymbol target; each has an isReadOnly
            // predicate that is true when the given output uses CapturedValueResetByReference0 and
            // its counting direction equals the given one or Any. Example: DQ0 in that mode with
            // direction Any makes both DQ0 symbols true, and with CountingUp only the up symbol.
            // byte.Equals(object) matches only a boxed byte.
            Func<string, string, byte, IPropertyDescriptor> pulseDurationSymbolTemplate = (namePostfix, index, countingDirection) =>
                new PropertyDescriptorImpl(
                    name: "PulseDurationSymbol" + namePostfix,
                    displayNameText: null,
                    targetPropertyFullName: "PulseDurationSymbol",
                    alias: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: null,
                    valueChangedAction: null,
                    additionalDescriptions: null,
                    isReadOnly: pc => SetOutputValues.CapturedValueResetByReference0.Equals(pc["Configuration.BehaviorDQ0.SetOutput".Replace("0", index)].PropertyValue) &&
                                      (countingDirection.Equals(pc["Configuration.BehaviorDQ0.CountingDirection".Replace("0", index)].PropertyValue) ||
                                       CountingDirectionValues.Any.Equals(pc["Configuration.BehaviorDQ0.CountingDirection".Replace("0", index)].PropertyValue)),
                    isReadOnlyContext: null,
                    isDefaultValue: null,
                    dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ0.SetOutput".Replace("0", index)),
                    DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ0.CountingDirection".Replace("0", index))});

            yield return pulseDurationSymbolTemplate("DQ0CountingUp", "0", CountingDirectionValues.CountingUp);
            yield return pulseDurationSymbolTemplate("DQ0CountingDown", "0", CountingDirectionValues.CountingDown);

            yield return pulseDurationSymbolTemplate("DQ1CountingUp", "1", CountingDirectionValues.CountingUp);
            yield return pulseDurationSymbolTemplate("DQ1CountingDown", "1", CountingDirectionValues.CountingDown);


            // PLC set-label mirror per output; isReadOnly is true when that output's SetOutput is
            // PlcSetLabelResetByReference0 or OperationMode.ReferenceValue.
            Func<string, IPropertyDescriptor> plcSetLabelTemplate = index => new PropertyDescriptorImpl(
                    name: "PlcSetLabelDQ" + index,
                    displayNameText: null,
                    targetPropertyFullName: "PlcSetLabel",
                    alias: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: null,
                    valueChangedAction: null,
                    additionalDescriptions: null,
                    isReadOnly: pc => SetOutputValues.PlcSetLabelResetByReference0.Equals(pc["Configuration.BehaviorDQ0.SetOutput".Replace("0", index)].PropertyValue) ||
                                      OperationMode.ReferenceValue.Equals(pc["Configuration.BehaviorDQ0.SetOutput".Replace("0", index)].PropertyValue),
                    isReadOnlyContext: null,
                    isDefaultValue: null,
                    dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ0.SetOutput".Replace("0", index)) });

            yield return plcSetLabelTemplate("0");
            yield return plcSetLabelTemplate("1");

            // Reset label for DQ0 targets its own name and uses the same condition as the set
            // label, with a full dependency on DQ0 SetOutput; DQ1 follows below.
            yield return new PropertyDescriptorImpl(
                    name: "PlcResetLabelDQ0",
                    displayNameText: null,
                    targetPropertyFullName: "PlcResetLabelDQ0",
                    alias: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: null,
                    valueChangedAction: null,
                    additionalDescriptions: null,
                    isReadOnly: pc => SetOutputValues.PlcSetLabelResetByReference0.Equals(pc["Configuration.BehaviorDQ0.SetOutput"].PropertyValue) ||
                                      OperationMode.ReferenceValue.Equals(pc["Configuration.BehaviorDQ0.SetOutput"].PropertyValue),
                    isReadOnlyContext: null,
                    isDefaultValue: null,
                    dependencies: new[] { DependencyInfo.FullDependencyFrom("Configuration.BehaviorDQ0.SetOutput") });

            yield return new PropertyDescriptorImpl(
                    name: "PlcResetLabelDQ1",
                    displayNameText: null,
                    targetPropertyFullName: "PlcResetLabelDQ1",
                    alias: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: null,
                    valueChangedAction: null,
                    additionalDescriptions: null,
                    isReadOnly: pc => SetOutputValues.PlcSetLabelResetByReference0.Equals(pc["Configuration.BehaviorDQ1.SetOutput"].PropertyValue) ||
                                      OperationMode.ReferenceValue.Equals(pc["Configuration.BehaviorDQ1.SetOutput"].PropertyValue),
                    isReadOnlyContext: null,
                    isDefaultValue: null,
                    dependencies: new[] { DependencyInfo.FullDependencyFrom("Configuration.BehaviorDQ1.SetOutput") });


            // Mirror of Reference0 with a formatted display text; isReadOnlyContext is true when
            // DQ0 is not in reference-value mode and DQ1 is not PulseEnd.SetByReference0.
            yield return new PropertyDescriptorImpl(
                    name: "ReferenceValueDQ0",
                    displayNameText: new MultiLanguageString("Text_Reference_Value0", s_HSCResource, 0),
                    targetPropertyFullName: "Configuration.Values.Reference0",
                    alias: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: null,
                    valueChangedAction: null,
                    additionalDescriptions: null,
                    isReadOnly: null,
                    isReadOnlyContext: pc => !OperationMode.ReferenceValue.Equals(pc["Configuration.BehaviorDQ0.SetOutput"].PropertyValue) && !PulseEnd.SetByReference0.Equals(pc["Configuration.BehaviorDQ1.SetOutput"].PropertyValue),
                    isDefaultValue: null,
                    dependencies: new[] { DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ0.SetOutput"), DependencyInfo.UiDependencyFrom("Configuration.BehaviorDQ1.SetOutput") });

            // Hardware interface selection guarded by HardwareInterfaceChangeCondition. After a
            // change, an onboard counter whose EnableHsc attribute reads false gets it set to
            // true, and then the channel is set to 0 when exactly one channel is free, otherwise
            // to -1, the blank entry of the channel list.
            yield return new PropertyDescriptorImpl(
                    name: "Configuration.Module",
                    displayNameText: new MultiLanguageString("Text_Hardware_Interface", s_HSCResource),
                    alias: null,
                    unitText: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: HardwareInterfaceChangeCondition,
                    valueChangedAction: (pc, pa) =>
                    {
                        var hwObject = HwConnection.HardwareObject;
                        if (HardwareConnection.IsOnboardHSC(hwObject))
                        {
                            hwObject.TryGetAttributeValue("EnableHsc", out bool enableValue);
                            if (!enableValue)
                            {
                                ((IConfigObject)hwObject).AttributeAccess.SetAnyAttribute("EnableHsc", true);
                            }
                        }
                        pc["Configuration.ChannelNo"].SetValueWithoutCommand(IsSingleChannelFreeToUse(HwConnection.HardwareObject, HwConnection) ? 0 : -1);
                    });

            // Synchronise command: its change condition reuses ChannelChangeCondition with the
            // current channel, so with a blank channel it passes without a dialog. isReadOnly is
            // true while connected and inconsistent, refreshed when ChannelNo raises
            // SourceChanged.
            yield return new PropertyDescriptorImpl(
                    name: "SynchronizeConfiguration",
                    displayNameText: new MultiLanguageString("Text_Synchronize_Configuration", s_HSCResource),
                    alias: null,
                    unitText: null,
                    canRead: null,
                    canWrite: null,
                    isDesignable: null,
                    changeCondition: (pc, newValue) => ChannelChangeCondition(pc, pc["Configuration.ChannelNo"].PropertyValue),
                    valueChangedAction: null,
                    additionalDescriptions: new[] { new CustomUndoDescriptionProvider(s_HSCResource, "Text_Synchronize_Configuration") },
                    isReadOnly: pc => HwConnection.Connected && !HwConnection.IsConfigurationConsistent(),
                    isReadOnlyContext: null,
                    isDefaultValue: null,
                    dependencies: new[] { new DependencyInfo("Configuration.ChannelNo", PropertyChangedReason.SourceChanged,
                        new PropertyAdapterUpdateEventArgs(true, true)) });
        }
        /// <summary>
        /// Accepts a new hardware interface only when it resolves to a config object different from
        /// the current one; a Submodule is unwrapped to its ConfigObject. For an onboard counter
        /// with EnableHsc false the activation dialog must be confirmed. Then the change passes if
        /// the object does not have a single free channel, if channel 0 is consistent, or if the
        /// synchronise dialog is confirmed; short-circuiting shows each dialog only when the
        /// earlier tests fail.
        /// </summary>
        private bool HardwareInterfaceChangeCondition(IPropertyContainer propertyContainer, object newValue)
        {
            var possibleConfigObject = (newValue as Submodule)?.ConfigObject ?? newValue as IConfigBase;

            if (possibleConfigObject == null || possibleConfigObject == HwConnection.HardwareObject)
            {
                return false;
            }
            if (HardwareConnection.IsOnboardHSC(possibleConfigObject))
            {
                possibleConfigObject.TryGetAttributeValue("EnableHsc", out bool enableValue);
                if (!enableValue && Feedback.ShowActivateHighSpeedCounterDialog() != Feedback.DialogResult.Ok)
                {
                    return false;
                }
            }
            return !HwConnection.IsSingleChannelFreeToUse(possibleConfigObject) ||
                HwConnection.IsConfigurationConsistent(possibleConfigObject, 0) ||
                Feedback.ShowSynchronizeChannelDialog() == Feedback.DialogResult.Ok;
        }
        /// <summary>
        /// True only when the object supports exactly one technology object (attribute count 1) and
        /// channel 0 is available on it. With a null object the attribute call is skipped, toCount
        /// stays 0 and the result is false.
        /// </summary>
        private static bool IsSingleChannelFreeToUse(IConfigBase hwObject, HardwareConnection hwConnection)
        {
            uint toCount = 0;
            hwObject?.TryGetAttributeValue("Xdd:SUPPORTED_TO_TYPE/NUMBER_OF_ELEMENTS", out toCount);
            return toCount == 1 && hwConnection.IsChannelAvailable(hwObject, 0);
        }


        /// <summary>
        /// Builds the function list for one DI, each entry filtered against the functions of the
        /// other two DIs. Only indexes 0 to 2 set the other names; any other index would leave both
        /// names null.
        /// </summary>
        private static IEnumerable<IEnumItem> GetFunctionDiEnumItems(int index)
        {
            string otherDiName1 = null;
            string otherDiName2 = null;

            switch (index)
            {
                case 0:
                    otherDiName1 = "Configuration.BehaviorDI1.FunctionDI";
                    otherDiName2 = "Configuration.BehaviorDI2.FunctionDI";
                    break;
                case 1:
                    otherDiName1 = "Configuration.BehaviorDI0.FunctionDI";
                    otherDiName2 = "Configuration.BehaviorDI2.FunctionDI";
                    break;
                case 2:
                    otherDiName1 = "Configuration.BehaviorDI0.FunctionDI";
                    otherDiName2 = "Configuration.BehaviorDI1.FunctionDI";
                    break;
            }

            // True when neither other DI currently has the value; byte.Equals(object) only matches
            // a boxed byte.
            Func<IPropertyContainer, byte, bool> isUnused = (pc, val) => !val.Equals(pc[otherDiName1].PropertyValue)
                && !val.Equals(pc[otherDiName2].PropertyValue);

            // Gate functions exclude one another across DIs: GateStartStop needs all three gate
            // values free, GateStart needs GateStartStop and GateStart free, GateStop likewise.
            // Example: DI0 = GateStart leaves DI1 able to pick GateStop but not GateStartStop or
            // GateStart. SyncCounter requires SyncN not SynchronizeCounter, ZeroPulseEnabled
            // requires ABN with SyncN SynchronizeCounter, Capture requires count-value mode, and
            // NoFuntion is always offered.
            return new IEnumItem[]
            {
                new DynamicEnumItem(FunctionDIValues.GateStartStop, new MultiLanguageString("Text_Gate_Start_Stop", s_HSCResource),
                    pc => isUnused(pc, FunctionDIValues.GateStartStop)
                        && isUnused(pc, FunctionDIValues.GateStart)
                        && isUnused(pc, FunctionDIValues.GateStop)),

                new DynamicEnumItem(FunctionDIValues.GateStart, new MultiLanguageString("Text_Gate_Start", s_HSCResource),
                    pc => isUnused(pc, FunctionDIValues.GateStartStop)
                        && isUnused(pc, FunctionDIValues.GateStart)),

                new DynamicEnumItem(FunctionDIValues.GateStop, new MultiLanguageString("Text_Gate_Stop", s_HSCResource),
                    pc => isUnused(pc, FunctionDIValues.GateStartStop)
                        && isUnused(pc, FunctionDIValues.GateStop)),

                new DynamicEnumItem(FunctionDIValues.SyncCounter, new MultiLanguageString("Text_Synchronize_Counter", s_HSCResource),
                    pc => !SyncNValues.SynchronizeCounter.Equals(pc["Configuration.CounterInputs.SyncN"].PropertyValue)
                          && isUnused(pc, FunctionDIValues.SyncCounter)),

                new DynamicEnumItem(FunctionDIValues.ZeroPulseEnabled,
                    new MultiLanguageString("Text_Enable_Zero_Pulse", s_HSCResource),
                    pc => SignalTypes.SignalABN.Equals(pc["Configuration.CounterInputs.SignalType"].PropertyValue)
                            && SyncNValues.SynchronizeCounter.Equals(pc["Configuration.CounterInputs.SyncN"].PropertyValue)
                            && isUnused(pc, FunctionDIValues.ZeroPulseEnabled)),

                new DynamicEnumItem(FunctionDIValues.Capture, new MultiLanguageString("Text_Capture_Counter_Value", s_HSCResource),
                    pc => isUnused(pc, FunctionDIValues.Capture) && UseCountValue(pc)),

                new EnumItem(FunctionDIValues.NoFuntion, new MultiLanguageString("Text_Use_As_DI_For_PLC", s_HSCResource))
            };
        }

        /// <summary>
        /// True only for signal type ABN with SyncN SynchronizeCounter; used as the isReadOnly
        /// predicate of the SyncOption mirror in the counter inputs.
        /// </summary>
        private static bool CanSynchronizeAtSignalN(IPropertyContainer propertyContainer)
        {
            var syncNValue = propertyContainer["Configuration.CounterInputs.SyncN"].PropertyValue;
            var signalType = propertyContainer["Configuration.CounterInputs.SignalType"].PropertyValue;
            return SignalTypes.SignalABN.Equals(signalType) && SyncNValues.SynchronizeCounter.Equals(syncNValue);
        }

        /// <summary>
        /// True only for signal type ABN with SyncN CaptureCounterValue; used by the
        /// FrequencyCapture mirror in the counter inputs.
        /// </summary>
        private static bool CanCaptureAtSignalN(IPropertyContainer propertyContainer)
        {
            var syncNValue = propertyContainer["Configuration.CounterInputs.SyncN"].PropertyValue;
            var signalType = propertyContainer["Configuration.CounterInputs.SignalType"].PropertyValue;
            return SignalTypes.SignalABN.Equals(signalType) && SyncNValues.CaptureCounterValue.Equals(syncNValue);
        }

        /// <summary>
        /// ABZ and ABN are the incremental types; every other signal type, or a missing value,
        /// gives false.
        /// </summary>
        private static bool IsSignalTypeIncremental(IPropertyContainer pc)
        {
            var signalType = pc["Configuration.CounterInputs.SignalType"].PropertyValue;
            return SignalTypes.SignalABZ.Equals(signalType) || SignalTypes.SignalABN.Equals(signalType);
        }
    }
}
