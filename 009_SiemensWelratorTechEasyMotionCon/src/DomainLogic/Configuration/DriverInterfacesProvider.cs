/*
 * Builds the driver-interface configuration from two static catalogues of input (encoder) and
 * output module types, plus a setup routine that registers properties on the owning domain object
 * and wires their calculators to the chosen module. Each dependent property (instruction name,
 * addresses, channel number, encoder type, maximum channel) reads the current selection through
 * GetModuleType, which falls back to an empty default entry when no name matches.
 * BasicPropertyEnvelope and ErrorInfoOnEmptyDBPropertyEnvelope are the shared helpers applied to
 * each address and channel property. The input and output selections depend on each other, so a
 * ForceEqual module chosen on one side pulls the other side to the same name, with feedback
 * messages shown while not monitoring.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;

using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.PropertyUpdate;
using FeedbackService = Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools.FeedbackService;

namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Configuration
{
    /// <summary>
    /// Holds no state of its own besides the owner; DriverInterfacesInventory must run once against
    /// that owner to create and wire the properties.
    /// </summary>
    class DriverInterfacesProvider
    {
        #region Properties

        /// <summary>
        /// Domain object that receives every property created here and supplies the shared ones
        /// (DB, IsOnline, IsMonitoring, EncoderType, OutputDriverForModule, ReadOnlyLevel).
        /// </summary>
        EmcDomainClass owner;

        #endregion

        #region Methods

        internal DriverInterfacesProvider(EmcDomainClass owner)
        {
            this.owner = owner;
        }

        #region BusinessLogic class

        /// <summary>
        /// Encoder classification per module entry. AllEncoder has the same underlying value as
        /// BusControlled, so a comparison against either one matches both.
        /// </summary>
        internal enum Attributes : int
        {
            Indifferent = 0,
            Incremental = 1,
            Absolute = 2,
            BusControlled = 3,
            AllEncoder = 3,
        }

        /// <summary>
        /// Immutable catalogue entry: all values are fixed by the constructor and the setters are
        /// private.
        /// </summary>
        internal class ModuleType
        {
            /// <summary>
            /// Name of the Module type
            /// </summary>
            public string Name
            {
                get;
                private set;
            }

            /// <summary>
            /// Resource to get the correct name of the modul type
            /// </summary>
            public string ResourceId
            {
                get;
                private set;
            }

            /// <summary>
            /// Maximum channel number
            /// </summary>
            public int MaxChannelNumber
            {
                get;
                private set;
            }

            /// <summary>
            /// Instruction (will be generated)
            /// </summary>
            public string Instruction
            {
                get;
                private set;
            }

            /// <summary>
            /// Forces the same module type for input and output
            /// </summary>
            public bool ForceEqual
            {
                get;
                private set;
            }

            /// <summary>
            /// Has available address?
            /// </summary>
            public bool AvailableAddress
            {
                get;
                private set;
            }

            /// <summary>
            /// Encoder type
            /// </summary>
            public Attributes At
            {
                get;
                private set;
            }

            /// <summary>
            /// Argument order differs from the property order: name, resource id, instruction,
            /// forceEqual, availableAddress, maxChannelNumber, attribute. The catalogue rows below
            /// follow this order.
            /// </summary>
            public ModuleType(string name, string resourceId, string instruction, bool forceEqual, bool availableAddress, int maxChannelNumber, Attributes at)
            {
                
                Name = name;
                ResourceId = resourceId;
                Instruction = instruction;
                ForceEqual = forceEqual;
                AvailableAddress = availableAddress;
                MaxChannelNumber = maxChannelNumber;
                At = at;
            }
        }

        /// <summary>
        /// Supplies the drop-down items for a module-type property. Each item's value is the module
        /// Name, and its display text is the localized resource named by ResourceId.
        /// </summary>
        internal class ModuleEnumData : EnumNoDefaultErrorInfoCalculator, IEnumPropertyData
        {
            // Container with the modules to be used
            private readonly IEnumerable<ModuleType> m_ModulesContainer;
            
            /// <summary>
            /// Built lazily on the first read of Items and then reused, so later changes to the
            /// source sequence would not show up in the list.
            /// </summary>
            private List<EnumItem> m_ModulesResult;

            // Constructor
            internal ModuleEnumData(IEnumerable<ModuleType> modulesContainer)
            {
                m_ModulesContainer = modulesContainer;
                m_ModulesResult = null;
            }

            // Get the items of the driver module
            public IEnumerable<IEnumItem> Items
            {
                get
                {
                    // If m_ModulesResult == null --> create a new list of EnumItems
                    if (m_ModulesResult == null)
                    {
                        // Item values are the raw names including their single quotes, which is
                        // what GetModuleType later compares against.
                        m_ModulesResult = m_ModulesContainer.Select((ModuleType entry) => new EnumItem(entry.Name, MlsEnclose.ToMls(entry.ResourceId, typeof(ucResources)))).ToList();
                    }

                    return m_ModulesResult;
                }
            }
        }
        #endregion

        /// <summary>
        /// Find a defined module in a predefined list and return it
        /// </summary>
        /// <param name="property"></param>
        /// <param name="io">Module: Input/Output</param>
        /// <returns></returns>
        public static ModuleType GetModuleType(ITfpProperty property, bool io = false)
        {
            // The property value must be a string or null; any other type makes this cast throw. A
            // null value matches no entry, because every catalogue name is non-null.
            string value = (string)property.Value;

            // If 'io' --> search the input modules for the property
            // Else --> search the output modules for the property

            ModuleType result;
            // An unknown or empty selection yields EmptyModuleDefault: Name and Instruction null,
            // MaxChannelNumber 0, Attributes.Indifferent. This is why callers can read members
            // without null checks, and why, for example, the encoder type evaluates to absolute
            // when nothing is selected.
            result = (io ? InputModules : OutputModules).FirstOrDefault((ModuleType m) => m.Name == value) ?? EmptyModuleDefault;

            return result;
        }

        /// <summary>
        /// Show the feedback message with the passed id and title
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="title"></param>
        private void ShowChangeModuleFeedbackMessage(string messageId, string title, params object[] modules)
        {
            // The module arguments fill the message's placeholders in order; the change handlers
            // pass the same localized module name twice.
            var message = new MessageCellParameters(null, modules);
            FeedbackService.ShowFeedbackMessage(messageId, title, DisplayStrategy.Modal, message);
        }

        /// <summary>
        /// Throws an error when the property DB data are not valid
        /// </summary>
        /// <param name="nameInDB">The name of the property in the DB - used to get the corresponding IMember</param>
        /// <param name="property">The property to which the envelope is applied</param>
        /// <param name="moduleProperty">The driver module</param>
        /// <param name="io">false: it is an output driver, true: it is an input driver</param>
        /// <param name="channelNumberType">false: property is not a channel number, true: property is a channel number</param>
        internal void ErrorInfoOnEmptyDBPropertyEnvelope(string nameInDB, ITfpProperty property, ITfpProperty moduleProperty, bool io, bool channelNumberType)
        {
            // The DB member is resolved once, here at setup, and both closures below read its
            // DisplayValue on every evaluation.
            IMember memberEmptyDB = owner.DB.GetIMember(nameInDB, false);

            // When there is an error in the DB, force to show the property
            property.ForceUpdateValue = true;

            // The property depends on itself so that its own value changes re-run the GUI and
            // error calculators.
            property.CreateCalcDepTo(property)
                .AddReason(TFPPs.Calculator | TFPPs.ChangeTrigger, TFPPs.Export);
            // Online/offline switches also re-run the calculators, since both closures change
            // their result depending on whether the update pass was triggered by going online.
            property.CreateCalcDepTo(owner.IsOnline)
                .AddReason(TFPPs.Calculator, TFPPs.Export);

            // Decides what the editor shows. A null result leaves the normal display; an empty
            // string blanks the field when the DB has no value for the member.
            property.GuiValueCalculator = () =>
            {
                // Nothing is overridden while the online state is shown or while the property has
                // no value.
                if (property.ShowOnlineState || !property.HasValue)
                    return null;

                if (!((IPropertyAdapter)property).ReadOnly)
                {
                    // Offline edits, and online passes in which the module selection itself
                    // started the change, follow the DB: blank if the DB member has no display
                    // value.
                    if (PropertyUpdater.CurrentUpdatePass.ChangeTrigger != ChangeTrigger.Online || moduleProperty.IsChangeInitiator)
                    {
                        if (memberEmptyDB.DisplayValue != null)
                            return null;
                        else
                            return string.Empty;
                    }
                    else
                    {
                        // In an online pass that the module did not start, the current value is
                        // shown as text even if the DB member is empty.
                        return property.ValueString();
                    }
                }
                else
                {
                    // Read-only properties show their raw value unchanged.
                    return property.Value;
                }
            };

            // Produces an input-request error for editable offline values that are out of range or
            // missing in the DB, and null (no error) otherwise.
            property.ErrorInfoCalculator = () =>
            {
                // Return an error only in offline mode and when the property has a value
                if (property.ShowOnlineState || !property.HasValue)
                    return null;

                // No error when read-only, or when no limit is exceeded and the DB member has a
                // value; so an error needs either an exceeded limit or an empty DB entry.
                if (((IPropertyAdapter)property).ReadOnly || (property.ExceededLimit == null && memberEmptyDB.DisplayValue != null))
                    return null;

                // An empty DB entry during an online pass that the module did not start is
                // tolerated and reports no error.
                if (memberEmptyDB.DisplayValue == null && PropertyUpdater.CurrentUpdatePass.ChangeTrigger == ChangeTrigger.Online
                    && !moduleProperty.IsChangeInitiator)
                    return null;

                ModuleType mod = GetModuleType(moduleProperty, io);
                // Channel properties report the module's own range; e.g. a module with
                // MaxChannelNumber 7 gives range arguments 0 and 7, while address properties use 0
                // and 32767 (short.MaxValue).
                int maxChanelNumber = channelNumberType ? mod.MaxChannelNumber : short.MaxValue;

                TfRolloutInfo info = new TfRolloutInfo(
                    new MultiLanguageString("InputRequest", typeof(InputErrorsResources), 0, maxChanelNumber),
                    ErrorState.Error);

                return info;
            };
        }

        #region Input Interfaces

        /// <summary>
        /// Lists the same three names whose catalogue entries have ForceEqual set on both sides.
        /// The change handlers test a previous value against this list, so it must stay in step
        /// with those flags.
        /// </summary>
        internal static readonly string[] ForceEqualModuleTypes = new[] { "'IM 174'", "'SINAMICS'", "'IM 178-4'" };

        /// <summary>
        /// Subset of the force-equal names for which an extra "commissioning not supported" message
        /// is shown when the output side is forced to match the input.
        /// </summary>
        internal static readonly string[] NotSupportedModuleTypes = new[] { "'IM 174'", "'SINAMICS'" };

        /// <summary>
        /// Names include their surrounding single quotes and must match the output catalogue
        /// spelling for the force-equal entries, since those names are copied from one side to the
        /// other. A MaxChannelNumber of 0 makes the channel field read-only.
        /// </summary>
        public static readonly IEnumerable<ModuleType> InputModules = new[] { 
            new ModuleType("'IM 174'", "NT_MT_IM174", "EncoderIM174", true, true, 0, Attributes.BusControlled), 
            new ModuleType("'FM350-1'", "NT_MT_FM350_1", "EncoderFM350", false, true, 0, Attributes.Incremental),
            new ModuleType("'FM450-1'", "NT_MT_FM450_1", "EncoderFM450", false, true, 1, Attributes.Incremental),
            new ModuleType("'ET200S 1SSI'", "NT_MT_ET200S_1SSI", "EncoderET200S1SSI", false, true, 0, Attributes.Absolute),
            new ModuleType("'Encoder with PROFIBUS DP'", "NT_MT_ENCODER_WITH_DP", "EncoderAbsSensorDP", false, false, 0, Attributes.Absolute),
            new ModuleType("'SM338'", "NT_MT_SM338", "EncoderSM338", false, false, 2, Attributes.Absolute),
            new ModuleType("'ET200S 1Count'", "NT_MT_ET200S_1COUNT", "EncoderET200S1Count", false, false, 0, Attributes.Incremental),
            new ModuleType("'Universal'", "NT_MT_UNIVERSAL", "EncoderUniversal", false, true, 0, Attributes.BusControlled),
            new ModuleType("'CPU 314C'", "NT_MT_CPU_314C", "EncoderCPU314C", false, false, 3, Attributes.Incremental),
            new ModuleType("'SINAMICS'", "NT_MT_SINAMICS", "EncoderSINAMICS", true, true, 0, Attributes.BusControlled),
            new ModuleType("'IM 178-4'", "NT_MT_IM178_4", "EncoderIM178", true, true, 1, Attributes.BusControlled)
            };

        #endregion

        #region Output Interfaces

        /// <summary>
        /// Output catalogue; the force-equal names here mirror the input catalogue, and the first
        /// non-force-equal entry after them is the fallback returned when leaving a force-equal
        /// type.
        /// </summary>
        public static readonly IEnumerable<ModuleType> OutputModules = new[] { 
            new ModuleType("'IM 174'", "NT_MT_IM174", "OutputIM174", true, true, 0, Attributes.BusControlled), 
            new ModuleType("'SM332'", "NT_MT_SM332", "OutputSM332", false, true, 7, Attributes.Indifferent),
            new ModuleType("'SM432'", "NT_MT_SM432", "OutputSM432", false, true, 7, Attributes.Indifferent), 
            new ModuleType("'ET200S 2AO U'", "NT_MT_ET200S_2AO_U", "OutputET200SEAOU", false, true, 1, Attributes.Indifferent),
            new ModuleType("'Universal'", "NT_MT_UNIVERSAL", "OutputUniversal", false, true, 0, Attributes.Indifferent), 
            new ModuleType("'CPU 314C'", "NT_MT_CPU_314C", "OutputCPU314C", false, true, 3, Attributes.Indifferent),
            new ModuleType("'Micromaster DP'", "NT_MT_MICROMASTER_DP", "OutputMM4_DP", false, false, 0, Attributes.BusControlled),
            new ModuleType("'SINAMICS'", "NT_MT_SINAMICS", "OutputSINAMICS", true, true, 0, Attributes.BusControlled),
            new ModuleType("'IM 178-4'", "NT_MT_IM178_4", "OutputIM178", true, true, 0, Attributes.Indifferent)
        };

        #endregion

        #region auxiliary methods

        /// <summary>
        /// Fallback for unmatched names; its null Name never equals a real selection, and its zero
        /// channel count makes channel fields read-only.
        /// </summary>
        internal static readonly ModuleType EmptyModuleDefault = new ModuleType(null, null, null, false, false, 0, Attributes.Indifferent);

        /// <summary>
        /// Configure all properties of the encoder and output interface
        /// </summary>
        public void DriverInterfacesInventory()
        {
            // Volatile helper properties that hold the upper channel limit for the selected input
            // and output module; the channel properties bind their UpperLimit to them.
            ToConfigurationProperty<int> inputMaxChannelNo = ToConfigurationProperty<int>.CreateVolatile("InputMaxChannelNo", owner);
            ToConfigurationProperty<int> outputMaxChannelNo = ToConfigurationProperty<int>.CreateVolatile("OutputMaxChannelNo", owner);
            owner.DoAddPublicProperty(inputMaxChannelNo, false);
            owner.DoAddPublicProperty(outputMaxChannelNo, false);

            #region DB properties encoding
            #region encoding of 'Ax.InputModuleType'
            // Driver type for the input module
            ToConfigurationProperty<string> inputDriverForModule = new ToConfigurationProperty<string>("Ax.InputModuleType", owner);
            // Driver instruction name in FB
            ToConfigurationProperty<string> inputInstructionNameInFB = ToConfigurationProperty<string>.CreateVolatile("Ax.InputModule.InstructionName", owner);

            // Input address
            ToConfigurationProperty<int> inputModuleInAddr = new ToConfigurationProperty<int>("Ax.InputModuleInAddr", owner);
            // Output address
            ToConfigurationProperty<int> inputModuleOutAddr = new ToConfigurationProperty<int>("Ax.InputModuleOutAddr", owner);

            // Input encoder channel in module
            ToConfigurationProperty<int> inputChannelNo = new ToConfigurationProperty<int>("Ax.InputChannelNo", owner);

            #region Input/OutputDriverForModule
            // Registered with the same second argument as the address and channel properties; the
            // helper maximum-channel and instruction-name properties pass false instead.
            owner.DoAddPublicProperty(inputDriverForModule, true);

            inputDriverForModule.DisplayName = MlsEnclose.ToMls("labelInputModuleText", typeof(InputInterfaceResources));
            inputDriverForModule.ToolTip = MlsEnclose.CreateTooltip("cbInputModuleToolTip", "cbInputModuleHelpID", typeof(InputInterfaceResources));

            // The drop-down lists only the input catalogue; GetDefaultEnumErrorInfoCalculator then
            // uses the enum's default error handling for values outside it.
            inputDriverForModule.EnumerationData = new ModuleEnumData(InputModules);
            inputDriverForModule.GetDefaultEnumErrorInfoCalculator();

            inputDriverForModule.ReadOnlyIfMonitoringDerivations =
                    owner.ReadOnlyLevel;
            #endregion

            #region Ax.InputModule.InstructionName
            // Driver instruction name in FB 
            owner.DoAddPublicProperty(inputInstructionNameInFB, false);

            // Formating DisplayNames and tooltips
            inputInstructionNameInFB.DisplayName = MlsEnclose.ToMls("labelInputUsingFBText", typeof(InputInterfaceResources));
            inputInstructionNameInFB.ToolTip = MlsEnclose.CreateTooltip("tbInputUsingFBToolTip", "tbInputUsingFBHelpID", typeof(InputInterfaceResources));

            // Read Only in all Moni States
            inputInstructionNameInFB.ReadOnlyCalculator = () => { return true; };
            // Instruction name is derived data: always read-only and recalculated whenever the
            // input module changes.
            inputInstructionNameInFB.CreateCalcDepTo(inputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.Calculator);

            inputInstructionNameInFB.ValueCalculator = () =>
            {
                if (inputDriverForModule.HasValue == false)
                    return null;

                // Null when nothing is selected; otherwise the catalogue's instruction for the
                // entry, or null when the name is not in the catalogue.
                return GetModuleType(inputDriverForModule, true).Instruction;
            };

            #endregion

            #region Ax.InputModuleInAddr/ InModuleOutAddr
            // Two-item enum: false stands for incremental and true for absolute encoders.
            owner.EncoderType.EnumerationData = new EnumPropertyData(new[] {new EnumItem(false, MlsEnclose.ToMls("rbIncrementalEncoderText", typeof(InputInterfaceResources))),
                                                                            new EnumItem(true, MlsEnclose.ToMls("rbAbsoluteEncoderText", typeof(InputInterfaceResources))) }, false);
            owner.EncoderType.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;

            owner.EncoderType.CreateCalcDepTo(inputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.Walkthrough);

            // The user may pick the encoder type only for bus-controlled input modules; for the
            // others it is fixed by the calculator below.
            owner.EncoderType.EnableCalculator = () =>
                    {
                        return GetModuleType(inputDriverForModule, true).At == Attributes.BusControlled;
                    };

            // True (absolute) for every attribute except Incremental, so Absolute, BusControlled
            // and Indifferent entries all evaluate to absolute.
            owner.EncoderType.ValueCalculator = () =>
            {
                return !(GetModuleType(inputDriverForModule, true).At == Attributes.Incremental);
            };

            // Set translated DisplayNames and ToolTips
            BasicPropertyEnvelope(inputModuleInAddr, "labelInputModuleInputAddressesText", "tbInputModuleInputAddressesToolTip", "tbInputModuleInputAddressesHelpID", typeof(InputInterfaceResources));

            inputModuleInAddr.ReadOnlyIfMonitoringDerivations =
                    owner.ReadOnlyLevel;

            // Set more detailed readonly options when in offline  
            inputModuleInAddr.CreateCalcDepTo(inputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.ChangeTrigger);

            // The input-side input address is locked only for the 'Universal' entry.
            inputModuleInAddr.ReadOnlyCalculator = () =>
            {
                return inputDriverForModule.HasValue && GetModuleType(inputDriverForModule, true).Name == "'Universal'";
            };
            ErrorInfoOnEmptyDBPropertyEnvelope("Ax.InputModuleInAddr", inputModuleInAddr, inputDriverForModule, true, false);

            // Set translated DisplayNames and ToolTips
            BasicPropertyEnvelope(inputModuleOutAddr, "labelInputModuleOutputAddressesText", "tbInputModuleOutputAddressesToolTip", "tbInputModuleOutputAddressesHelpID", typeof(InputInterfaceResources));

            inputModuleOutAddr.ReadOnlyIfMonitoringDerivations =
                    owner.ReadOnlyLevel;

            // Set more detailed readonly options when in online or in moni online or anything else -> this should set the readonly properties accordingly
            inputModuleOutAddr.CreateCalcDepTo(inputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.ChangeTrigger);

            // The input-side output address is locked whenever the catalogue entry has
            // AvailableAddress set.
            inputModuleOutAddr.ReadOnlyCalculator = () => { return inputDriverForModule.HasValue && GetModuleType(inputDriverForModule, true).AvailableAddress; };
            ErrorInfoOnEmptyDBPropertyEnvelope("Ax.InputModuleOutAddr", inputModuleOutAddr, inputDriverForModule, true, false);

            #region Calculator

            inputModuleOutAddr.CreateCalcDepTo(inputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.Calculator);

            inputModuleOutAddr.CreateCalcDepTo(inputModuleInAddr)
                .AddReason(TFPPs.Calculator, TFPPs.Calculator);

            // Depends on both the module and the input address, so a change to either recomputes
            // this value.
            inputModuleOutAddr.ValueCalculator = () =>
            {
                ModuleType mod = GetModuleType(inputDriverForModule, true);

                // For the two modules named here the output address copies the input address's
                // walkthrough value, so the input address must already be calculated; every other
                // module gets the input address's default value.
                if (mod.Name == "'FM350-1'" || mod.Name == "'FM450-1'")
                    // The value of inputModuleInAdds must have already been set !
                    return ((MultiValueBase)inputModuleInAddr).GetSingleValueProperty(Derivation.Walkthrough).Value;
                else
                    return inputModuleInAddr.DefaultValue;
            };
            #endregion
            #endregion

            #region Ax.InputChannelNo
            BasicPropertyEnvelope(inputChannelNo, "labelInputChannelNumberText", "tbInputChannelNumberToolTip", "tbInputChannelNumberHelpID", typeof(InputInterfaceResources));

            inputChannelNo.ReadOnlyIfMonitoringDerivations =
                   owner.ReadOnlyLevel;

            // Set more detailed readonly options when in online or in moni online or anything else -> this should set the readonly properties accordingly
            inputChannelNo.CreateCalcDepTo(inputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.ChangeTrigger);

            // Modules with MaxChannelNumber 0 offer a single channel, so the field is locked.
            inputChannelNo.ReadOnlyCalculator = () =>
            {
                return inputDriverForModule.HasValue && GetModuleType(inputDriverForModule, true).MaxChannelNumber == 0;
            };

            // Add upper limit
            inputMaxChannelNo.CreateCalcDepTo(inputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.Calculator);

            // Becomes the upper limit; e.g. an entry with MaxChannelNumber 3 allows channels up to
            // 3, and an empty selection gives 0.
            inputMaxChannelNo.ValueCalculator = () =>
            {
                return inputDriverForModule.HasValue ? GetModuleType(inputDriverForModule, true).MaxChannelNumber : 0;
            };

            // The limit is bound to the helper property rather than a constant, so it follows the
            // module selection without reassigning the limit.
            inputChannelNo.UpperLimit = new Limit(inputMaxChannelNo, false);

            // The last argument marks this as a channel property, so range errors use the module's
            // maximum channel instead of 32767.
            ErrorInfoOnEmptyDBPropertyEnvelope("Ax.InputChannelNo", inputChannelNo, inputDriverForModule, true, true);

            #endregion

            #endregion
            #region encoding of 'Ax.OutputModuleType'
            // Driver instruction name in FB
            ToConfigurationProperty<string> outputInstructionNameInFB = ToConfigurationProperty<string>.CreateVolatile("Ax.OutputModule.InstructionName", owner);
            ToConfigurationProperty<int> outModuleInAddr = new ToConfigurationProperty<int>("Ax.OutputModuleInAddr", owner);
            ToConfigurationProperty<int> outModuleOutAddr = new ToConfigurationProperty<int>("Ax.OutputModuleOutAddr", owner);
            ToConfigurationProperty<int> outChannelNo = new ToConfigurationProperty<int>("Ax.OutputChannelNo", owner);

            #region Ax.OutputDriverForModule
            // The output module property belongs to the owner, so only its label, tooltip,
            // enumeration and read-only level are set here.
            owner.OutputDriverForModule.DisplayName = MlsEnclose.ToMls("labelOutputModuleText", typeof(OutputInterfacesResources));
            owner.OutputDriverForModule.ToolTip = MlsEnclose.CreateTooltip("cbOutputModuleToolTip", "cbOutputModuleHelpID", typeof(OutputInterfacesResources));

            owner.OutputDriverForModule.EnumerationData = new ModuleEnumData(OutputModules);
            owner.OutputDriverForModule.GetDefaultEnumErrorInfoCalculator();

            owner.OutputDriverForModule.ReadOnlyIfMonitoringDerivations =
                    owner.ReadOnlyLevel;
            #endregion

            #region Ax.OutputModule.InstructionName
            owner.DoAddPublicProperty(outputInstructionNameInFB, false);

            outputInstructionNameInFB.DisplayName = MlsEnclose.ToMls("labelOutputUsingFBText", typeof(OutputInterfacesResources));
            outputInstructionNameInFB.ToolTip = MlsEnclose.CreateTooltip("tbOutputUsingFBToolTip", "tbOutputUsingFBHelpID", typeof(OutputInterfacesResources));

            // Read Only in all Moni States
            outputInstructionNameInFB.ReadOnlyCalculator = () => { return true; };

            outputInstructionNameInFB.CreateCalcDepTo(owner.OutputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.Calculator);

            // Same derivation as the input instruction name, looking the value up in the output
            // catalogue.
            outputInstructionNameInFB.ValueCalculator = () =>
            {
                if (owner.OutputDriverForModule.HasValue == false)
                    return null;

                return GetModuleType(owner.OutputDriverForModule, false).Instruction;
            };
            #endregion

            #region Ax.OutputModuleInAddr/OutModuleOutAddr
            // Set translated DisplayNames and ToolTips
            BasicPropertyEnvelope(outModuleInAddr, "labelOutputModuleInputAddressesText", "tbOutputModuleInputAddressesToolTip", "tbOutputModuleInputAddressesHelpID", typeof(OutputInterfacesResources));

            outModuleInAddr.ReadOnlyIfMonitoringDerivations =
                    owner.ReadOnlyLevel;

            // Set more detailed readonly options when in offline  
            outModuleInAddr.CreateCalcDepTo(owner.OutputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.ChangeTrigger);

            // On the output side the roles are swapped relative to the input side: the input
            // address is locked by AvailableAddress, and the output address is locked for
            // 'Universal'.
            outModuleInAddr.ReadOnlyCalculator = () => { return owner.OutputDriverForModule.HasValue && GetModuleType(owner.OutputDriverForModule, false).AvailableAddress; };
            ErrorInfoOnEmptyDBPropertyEnvelope("Ax.OutputModuleInAddr", outModuleInAddr, owner.OutputDriverForModule, false, false);

            // Set translated DisplayNames and ToolTips
            BasicPropertyEnvelope(outModuleOutAddr, "labelOutputModuleOutputAddressesText", "tbOutputModuleOutputAddressesToolTip", "tbOutputModuleOutputAddressesHelpID", typeof(OutputInterfacesResources));

            // Set more detailed readonly options when in online or in moni online or anything else -> this should set the readonly properties accordingly
            outModuleOutAddr.ReadOnlyIfMonitoringDerivations =
                    owner.ReadOnlyLevel;

            outModuleOutAddr.CreateCalcDepTo(owner.OutputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.ChangeTrigger);
            outModuleOutAddr.ReadOnlyCalculator = () => { return owner.OutputDriverForModule.HasValue && GetModuleType(owner.OutputDriverForModule, false).Name == "'Universal'"; };
            ErrorInfoOnEmptyDBPropertyEnvelope("Ax.OutputModuleOutAddr", outModuleOutAddr, owner.OutputDriverForModule, false, false);
            #endregion

            #region Ax.OutputChannelNo
            BasicPropertyEnvelope(outChannelNo, "labelOutputChannelNumberText", "tbOutputChannelNumberToolTip", "tbOutputChannelNumberHelpID", typeof(OutputInterfacesResources));

            outChannelNo.ReadOnlyIfMonitoringDerivations =
                   owner.ReadOnlyLevel;

            // Set more detailed readonly options when in online or in moni online or anything else -> this should set the readonly properties accordingly
            outChannelNo.CreateCalcDepTo(owner.OutputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.ChangeTrigger);

            outChannelNo.ReadOnlyCalculator = () =>
            {
                return owner.OutputDriverForModule.HasValue && GetModuleType(owner.OutputDriverForModule, false).MaxChannelNumber == 0;
            };

            // Add upper limit
            outputMaxChannelNo.CreateCalcDepTo(owner.OutputDriverForModule)
                .AddReason(TFPPs.Calculator, TFPPs.Calculator);

            // Output counterpart of the input maximum channel; an empty selection yields 0.
            outputMaxChannelNo.ValueCalculator = () =>
            {
                return owner.OutputDriverForModule.HasValue ? GetModuleType(owner.OutputDriverForModule, false).MaxChannelNumber : 0;
            };

            // Upper limit for the output channel, tracking outputMaxChannelNo.
            outChannelNo.UpperLimit = new Limit(outputMaxChannelNo, false);

            ErrorInfoOnEmptyDBPropertyEnvelope("Ax.OutputChannelNo", outChannelNo, owner.OutputDriverForModule, false, true);

            #endregion

            #endregion
            #endregion

            #region Delete not appropriate modul type
            // Should delete unnessesary module types from combo box (only could be set by user)
            owner.OutputDriverForModule.CreateCalcDepTo(inputDriverForModule).AddReason(TFPPs.Calculator, TFPPs.Calculator);

            // Recomputes the output selection whenever the input selection changes; together with
            // the input calculator below this forms a two-way coupling between the two drop-downs.
            owner.OutputDriverForModule.ValueCalculator = () =>
            {
                // Without both an input selection and a known monitoring state the result is null.
                if (inputDriverForModule.HasValue && owner.IsMonitoring.HasValue)
                {
                    ModuleType moduleType = GetModuleType(inputDriverForModule, true);
                    // A force-equal input module pulls the output to the same name whenever the
                    // previous output differs.
                    if (moduleType.ForceEqual && !Equals(moduleType.Name, owner.OutputDriverForModule.ValueBeforeUpdate))
                    {
                        // Messages are shown only while not monitoring; the value is still forced
                        // while monitoring.
                        if (!(bool)owner.IsMonitoring)
                        {
                            var ms = new MultiLanguageString(moduleType.ResourceId, typeof(ucResources));

                            ShowChangeModuleFeedbackMessage("FEEDBACK_ID_OutputModuleTypeChangedMessage2",
                                "ModuleTypeChangedMessageBoxTitle", ms, ms);
                        }

                        // The unsupported-commissioning notice is shown regardless of the
                        // monitoring state and only on this output side.
                        if (NotSupportedModuleTypes.Contains(moduleType.Name))
                        {
                            FeedbackService.ShowFeedbackMessage("FEEDBACK_ID_ComissioningNotSupportedForOutputModuleType", "ModuleTypeChangedMessageBoxTitle", DisplayStrategy.Modal, new MessageCellParameters(null, new object[] { moduleType.Name }));
                        }

                        return moduleType.Name;
                    }

                    // Leaving a force-equal type: if the output was force-equal but the new input
                    // is not, the output cannot keep that value and is reset to a fixed catalogue
                    // entry.
                    if (ForceEqualModuleTypes.Contains(owner.OutputDriverForModule.ValueBeforeUpdate) && !moduleType.ForceEqual)
                    {
                        if (!(bool)owner.IsMonitoring)
                        {
                            ShowChangeModuleFeedbackMessage("FEEDBACK_ID_ModuleTypeChangedMessage", "ModuleTypeChangedMessageBoxTitle",
                                                            owner.OutputDriverForModule.ValueBeforeUpdate.ToString().Replace("'", ""));
                        }
                        return "'SM332'";
                    }
                    else
                    {
                        // In every other case the user's previous output choice is kept.
                        return owner.OutputDriverForModule.ValueBeforeUpdate;
                    }
                }
                return null;
            };

            // Mirror dependency: the input selection recomputes when the output selection changes.
            inputDriverForModule.CreateCalcDepTo(owner.OutputDriverForModule).AddReason(TFPPs.Calculator, TFPPs.Calculator);

            // Same rules as the output calculator with the roles swapped, except that no
            // unsupported-commissioning message is shown here.
            inputDriverForModule.ValueCalculator = () =>
            {
                if (owner.OutputDriverForModule.HasValue && owner.IsMonitoring.HasValue)
                {
                    ModuleType moduleType = GetModuleType(owner.OutputDriverForModule, false);
                    // A force-equal output module forces the input to the same name; e.g. choosing
                    // a force-equal entry on the output side makes the input show that entry as
                    // well.
                    if (moduleType.ForceEqual && !Equals(moduleType.Name, inputDriverForModule.ValueBeforeUpdate))
                    {
                        if (!(bool)owner.IsMonitoring)
                        {
                            var ms = new MultiLanguageString(moduleType.ResourceId, typeof(ucResources));

                            ShowChangeModuleFeedbackMessage("FEEDBACK_ID_InputModuleTypeChangedMessage2",
                                "ModuleTypeChangedMessageBoxTitle", ms, ms);
                        }

                        return moduleType.Name;
                    }

                    // When the input held a force-equal type and the output is no longer one, the
                    // input falls back to a fixed encoder entry.
                    if (ForceEqualModuleTypes.Contains(inputDriverForModule.ValueBeforeUpdate) && !moduleType.ForceEqual)
                    {
                        if (!(bool)owner.IsMonitoring)
                        {
                            ShowChangeModuleFeedbackMessage("FEEDBACK_ID_ModuleTypeChangedMessage", "ModuleTypeChangedMessageBoxTitle", inputDriverForModule.ValueBeforeUpdate.ToString().Replace("'", ""));
                        }
                        return "'FM350-1'";
                    }

                    // Otherwise the previous input choice stays unchanged.
                    return inputDriverForModule.ValueBeforeUpdate;
                }

                return null;
            };

            #endregion
        }

        /// <summary>
        /// Basic property envelope for each driver interface settings
        /// </summary>
        /// <param name="property">The property to which the envelope is applied</param>
        /// <param name="label">The label text for the DisplayName</param>
        /// <param name="toolTip">The tooltip text</param>
        /// <param name="helpID">The helpID used for the tooltip</param>
        /// <param name="type">The resource type used for translation</param>
        internal void BasicPropertyEnvelope(ITfpProperty property, string label, string toolTip, string helpID, Type type)
        {
            // Registers the property, sets its localized label and tooltip, and sets the lower
            // limit from the owner's public property "C 0". Together with an UpperLimit this
            // bounds the values checked by ErrorInfoOnEmptyDBPropertyEnvelope.
            owner.DoAddPublicProperty(property, true);

            // Set the translated label as DisplayName or translated and detailed HelpText
            property.DisplayName = MlsEnclose.ToMls(label, type);
            // The tooltip object is cast to IToolTipServiceProvider, which the ToolTip property
            // requires here.
            property.ToolTip = (IToolTipServiceProvider)MlsEnclose.CreateTooltip(toolTip, helpID, type);

            // add minimum condition
            property.LowerLimit = new Limit(owner.GetPublicProperty("C 0"), false);
        }

        #endregion
        #endregion
    }
}
