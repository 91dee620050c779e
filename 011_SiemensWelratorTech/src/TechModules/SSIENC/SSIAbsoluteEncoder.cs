/*
 * Builds the property containers behind the commissioning, configuration and diagnostics dialogs,
 * with one offline and one online variant of each, created on first access and cached in fields.
 * Each container starts from a nested props object (Commissioning, Configuration or Diagnostics)
 * whose props CreateProperties wraps into a PropertyContainerTreeNode, and which then gets extra
 * adapters: block properties looked up by name, and switch adapters that pick between a plain and
 * a "_M" reference value. In the offline configuration container, every mapped property's change
 * callback first synchronizes that attribute through the hardware connection.
 * CreatePropertyContainer puts the configuration container and the compile-property subset under
 * one root.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.TechModules.DataBinding;
using Siemens.Welrator.Tech.TechModules.HardwareInterface;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.DataBinding;
using Siemens.Welrator.Tech.TmBase.DataBinding.PropertyAdapter;
using Siemens.Welrator.Tech.TmBase.Model;
using Siemens.Welrator.Tech.TmBase.Spl;
using Siemens.Welrator.Tech.TmBase.Utilities;
using Extensions = Siemens.Welrator.Tech.TmBase.Utilities.Extensions;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
    internal partial class SSIAbsoluteEncoder : AbstractTfObject
    {



        #region private class Commissioning

        // ------------------------------------------------------
        // DocMarker: Notification source for "Commissioning" dialog.
        // ------------------------------------------------------
        private class Commissioning : ITfPropertyContainer
        {
            /// <summary>
            /// Block the properties are read from; m_Online decides whether they come from
            /// monitoring or from the offline block, through the _ helper.
            /// </summary>
            private readonly TfBlock m_Block;
            private readonly bool m_Online;

            /// <summary>
            /// CreateCommissioningProperties makes a block adapter for each of these names and
            /// passes !online as the last argument, while ReadonlyPropertyNames always pass true
            /// there.
            /// </summary>
            public static readonly IEnumerable<string> WriteablePropertyNames = new[]
            {
                "CaptureEnable",
                "ErrorAck",
                "EventAck",
                "NewReferenceValue0",
                "NewReferenceValue1",
                "NewReferenceValue0_M",
                "NewReferenceValue1_M",
                "UserCmdFlags.SetReferenceValue0",
                "UserCmdFlags.SetReferenceValue1"
            };

            public static readonly IEnumerable<string> ReadonlyPropertyNames = new[]
            {
                "StatusHW",
                "StatusUp",
                "StatusDown",
                "CompResult0",
                "CompResult1",
                "CaptureStatus",
                "CapturedValue",
                "ZeroStatus",
                "PosOverflow",
                "NegOverflow",
                "PositionValue",
                "CompleteSSIFrame",
                "MeasuredValue",
                "CompareMeasuredValue",
                "CurReferenceValue0",
                "CurReferenceValue1",
                "CurReferenceValue0_M",
                "CurReferenceValue1_M"
            };

            /// <summary>
            /// Maps an ErrorID value to the resource name of its description in CommonResource, for
            /// ErrorText. A new dictionary is built on every read, so each evaluation of ErrorText
            /// makes its own.
            /// </summary>
            private static Dictionary<ushort, string> ErrorDescriptionIds
            {
                get
                {
                    return new Dictionary<ushort, string>
                    {
                        {32929, "ErrorId_80A1"},
                        {32930, "ErrorId_80A2"},
                        {32931, "ErrorId_80A3"},
                        {32945, "ErrorId_80B1"},
                        {32948, "ErrorId_80B4"},
                        {32949, "ErrorId_80B5"},
                        {32950, "ErrorId_80B6"},
                        {32951, "ErrorId_80B7"},
                        {32952, "ErrorId_80B8"},
                        {32953, "ErrorId_80B9"},
                        {32960, "ErrorId_80C0"},
                        {32961, "ErrorId_80C1"},
                        {32962, "ErrorId_80C2"},
                        {32963, "ErrorId_80C3"},
                        {32964, "ErrorId_80C4"},
                        {32965, "ErrorId_80C5"},
                        {32966, "ErrorId_80C6"},
                        {32967, "ErrorId_80C7"},
                        {32968, "ErrorId_80C8"}
                    };
                }
            }

            public Commissioning(TfBlock block, bool online)
            {
                m_Block = block;
                m_Online = online;
            }

            /// <summary>
            /// Every prop of this class is resolved here, so one class serves both containers:
            /// online reads the monitor property (second argument false), offline reads the block
            /// property itself.
            /// </summary>
            private ITfProperty _(string name)
            {
                return m_Online ? m_Block.GetMonitorProperty(name, false) : m_Block.GetProperty(name);
            }

            /// <summary>
            /// The seven props handed to CreateProperties. CompareMeasuredValue is not among them;
            /// it is only reached through the label props and the indexer.
            /// </summary>
            public IEnumerable<IMyProp> Props
            {
                get
                {
                    yield return Error;
                    yield return ErrorID;
                    yield return ErrorText;
                    yield return NewReferenceValue0Label;
                    yield return NewReferenceValue1Label;
                    yield return CurReferenceValue0Label;
                    yield return CurReferenceValue1Label;
                }
            }

            /// <summary>
            /// Resolves just "Error", "ErrorID" and "CompareMeasuredValue"; any other name,
            /// including ErrorText and the labels, returns null.
            /// </summary>
            public IMyProp this[string name]
            {
                get
                {
                    switch (name)
                    {
                        case "Error":
                            return Error;
                        case "ErrorID":
                            return ErrorID;
                        case "CompareMeasuredValue":
                            return CompareMeasuredValue;
                    }
                    return null;
                }
            }

            /// <summary>
            /// Created on first access and cached in m_Error; ReadOnly always yields true.
            /// </summary>
            internal MyProp<bool> Error
            {
                get
                {
                    return m_Error ??
                           (m_Error = new MyProp<bool>(_("Error"), this)
                           {
                               Label = "Text_Error",
                               HelpID = 15220,
                               ReadOnly = () => true
                           });
                }
            }

            /// <summary>
            /// Numeric prop over the block's "ErrorID", cached in m_ErrorID and always read-only.
            /// ErrorText reads its value to find the description.
            /// </summary>
            internal MyProp<ushort> ErrorID
            {
                get
                {
                    return m_ErrorID ??
                           (m_ErrorID = new MyNumericValueProp<ushort>(_("ErrorID"), this)
                           {
                               Label = "Text_ErrorID",
                               HelpID = 15221,
                               ReadOnly = () => true
                           });
                }
            }


            /// <summary>
            /// Computed prop that lists "ErrorID" as the property it depends on. Its value comes
            /// from looking up ErrorID's current value in ErrorDescriptionIds: a listed ID gives a
            /// MultiLanguageString for that resource name in CommonResource, and any ID not in the
            /// table gives an empty string.
            /// </summary>
            internal MyVirtualProp<MultiLanguageString> ErrorText
            {
                get
                {
                    return m_ErrorText ?? (m_ErrorText = new MyVirtualProp<MultiLanguageString>(
                        "ErrorText",
                        this,
                        () =>
                        {
                            string errorDescriptionId;
                            return !ErrorDescriptionIds.TryGetValue(ErrorID, out errorDescriptionId)
                                ? (MultiLanguageString) string.Empty
                                : new MultiLanguageString(errorDescriptionId, typeof(CommonResource));
                        }, null, "ErrorID")
                    {
                        Label = "Text_Error_Description"
                    });
                }
            }

            /// <summary>
            /// Has no label or help ID; the four label props use it only to choose their text.
            /// </summary>
            private MyProp<bool> CompareMeasuredValue
            {
                get
                {
                    return m_CompareMeasuredValue ??
                           (m_CompareMeasuredValue = new MyProp<bool>(_("CompareMeasuredValue"), this));
                }
            }

            private MyVirtualProp<string> NewReferenceValue0Label
            {
                get
                {
                    return m_NewReferenceValue0Label ??
                           (m_NewReferenceValue0Label = CreateLabelSwitchProp("NewReferenceValue0"));
                }
            }

            private MyVirtualProp<string> NewReferenceValue1Label
            {
                get
                {
                    return m_NewReferenceValue1Label ??
                           (m_NewReferenceValue1Label = CreateLabelSwitchProp("NewReferenceValue1"));
                }
            }

            private MyVirtualProp<string> CurReferenceValue0Label
            {
                get
                {
                    return m_CurReferenceValue0Label ??
                           (m_CurReferenceValue0Label = CreateLabelSwitchProp("CurReferenceValue0"));
                }
            }

            private MyVirtualProp<string> CurReferenceValue1Label
            {
                get
                {
                    return m_CurReferenceValue1Label ??
                           (m_CurReferenceValue1Label = CreateLabelSwitchProp("CurReferenceValue1"));
                }
            }

            /// <summary>
            /// Builds "&lt;name&gt;Label", which depends on CompareMeasuredValue. For example,
            /// "NewReferenceValue0" gives "NewReferenceValue0_M:" while CompareMeasuredValue is
            /// true and "NewReferenceValue0:" otherwise.
            /// </summary>
            private MyVirtualProp<string> CreateLabelSwitchProp(string name)
            {
                return new MyVirtualProp<string>(name + "Label", this,
                                                 () => CompareMeasuredValue ? name + "_M:" : name + ":", null,
                                                 "CompareMeasuredValue");
            }

            /// <summary>
            /// Backing fields for the lazily created props; each stays null until its property is
            /// first read.
            /// </summary>
            private MyProp<bool> m_Error;
            private MyProp<ushort> m_ErrorID;
            private MyVirtualProp<MultiLanguageString> m_ErrorText;
            private MyProp<bool> m_CompareMeasuredValue;
            private MyVirtualProp<string> m_NewReferenceValue0Label;
            private MyVirtualProp<string> m_NewReferenceValue1Label;
            private MyVirtualProp<string> m_CurReferenceValue0Label;
            private MyVirtualProp<string> m_CurReferenceValue1Label;
        }

        #endregion


        #region public properties

        /// <summary>
        /// Resource type handed to every TfPropertyAdapter that CreateProperties makes.
        /// </summary>
        private static readonly Type s_ResourceType = typeof(CommonResource);

        /// <summary>
        /// Offline commissioning container, built on first read and reused after that.
        /// </summary>
        public IPropertyContainer CommissioningProperties
        {
            get { return m_CommissioningProperties ?? (m_CommissioningProperties = CreateCommissioningProperties(false)); }
        }

        /// <summary>
        /// Online counterpart, built with monitor properties and cached separately from the offline
        /// one.
        /// </summary>
        public IPropertyContainer CommissioningPropertiesOnline
        {
            get
            {
                return m_CommissioningPropertiesOnline ??
                       (m_CommissioningPropertiesOnline = CreateCommissioningProperties(true));
            }
        }

        // ------------------------------------------------------
        // DocMarker: Creation of the notification source for the "Commissioning" dialog.
        // ------------------------------------------------------
        private PropertyContainerTreeNode CreateCommissioningProperties(bool online)
        {
            var commissioning = new Commissioning(TfBlock, online);

            // Props is an iterator, so ToArray fixes the seven props before they are wrapped.
            var props = commissioning.Props.ToArray();
            var properties = CreateProperties(props);

            // Adds a block adapter for each listed name. The read-only list includes
            // "CompareMeasuredValue" and the plain and "_M" reference values that the switch
            // properties below look up.
            properties.AddRange(Commissioning.WriteablePropertyNames.Select(n => TfBlock.CreatePropertyAdapter(n, online, !online)).ToArray());
            properties.AddRange(Commissioning.ReadonlyPropertyNames.Select(n => TfBlock.CreatePropertyAdapter(n, online, true)).ToArray());

            // These must come after the block adapters above, because each switch reads
            // "CompareMeasuredValue", "<name>" and "<name>_M" out of the container as it is built.
            AddReferenceValueSwitchProperty(properties, "NewReferenceValue0");
            AddReferenceValueSwitchProperty(properties, "NewReferenceValue1");
            AddReferenceValueSwitchProperty(properties, "CurReferenceValue0");
            AddReferenceValueSwitchProperty(properties, "CurReferenceValue1");

            return properties;
        }

        private static void AddReferenceValueSwitchProperty(PropertyContainerTreeNode properties, string refValueName)
        {
            // The selector returns the "_M" adapter only when CompareMeasuredValue's value equals
            // a boxed true; false or null picks the plain one. For example,
            // "CurReferenceValue1_Switch" shows "CurReferenceValue1_M" while the flag is set. Both
            // candidates are passed as well.
            var prop = new PropertyAdapterSwitchOnline(
                refValueName + "_Switch",
                properties["CompareMeasuredValue"],
                pa => true.Equals(pa.PropertyValue) ? properties[refValueName + "_M"] : properties[refValueName],
                properties[refValueName + "_M"],
                properties[refValueName]
                );
            properties.Add(prop);
        }

        /// <summary>
        /// Configuration paths published by the block. "Configuration.FrequencyCapture" appears
        /// only when the block's major version is 3 or higher.
        /// </summary>
        protected override IEnumerable<string> PublicPropertyNames
        {
            get
            {
                yield return "Configuration.Module";
                yield return "Configuration.ChannelNo";
                yield return "Configuration.SSIParam.FrameLength";
                yield return "Configuration.SSIParam.CodeType";
                yield return "Configuration.SSIParam.BaudRate";
                yield return "Configuration.SSIParam.MonoflopTime";
                yield return "Configuration.SSIParam.Parity";
                yield return "Configuration.SSIParam.LSB";
                yield return "Configuration.SSIParam.MSB";
                yield return "Configuration.SSIParam.InvertDirection";
                yield return "Configuration.BehaviorDI0.FunctionDI";
                yield return "Configuration.FiltertimeDI";

                if (TfBlock.MajorVersion >= 3)
                {
                    yield return "Configuration.FrequencyCapture";
                }

                yield return "Configuration.BehaviorDI0.EdgeSelection";
                yield return "Configuration.BehaviorDI1.FunctionDI";
                yield return "Configuration.BehaviorDI1.EdgeSelection";
                yield return "Configuration.Values.UpperCountingLimit";
                yield return "Configuration.Values.LowerCountingLimit";
                yield return "Configuration.Values.Reference0";
                yield return "Configuration.Values.Reference0_M";
                yield return "Configuration.OperatingMode";
                yield return "Configuration.BehaviorDQ0.SetOutput";
                yield return "Configuration.BehaviorDQ0.CountingDirection";
                yield return "Configuration.BehaviorDQ0.PulseDuration";
                yield return "Configuration.BehaviorDQ0.SubstituteValDQ";
                yield return "Configuration.Hysteresis";
                yield return "Configuration.Values.Reference1";
                yield return "Configuration.Values.Reference1_M";
                yield return "Configuration.BehaviorDQ1.SetOutput";
                yield return "Configuration.BehaviorDQ1.CountingDirection";
                yield return "Configuration.BehaviorDQ1.PulseDuration";
                yield return "Configuration.BehaviorDQ1.SubstituteValDQ";
                yield return "Configuration.Measuring.SelectValue";
                yield return "Configuration.Measuring.UpdateTime";
                yield return "Configuration.Measuring.SpeedUnit";
                yield return "Configuration.Measuring.IncrementsRev";
            }
        }

        // ------------------------------------------------------
        // DocMarker: Creation of the notification source for the "Configuration" dialog. For more information, refer to chapter "Configuration dialog".
        // ------------------------------------------------------
        public IPropertyContainer ConfigurationProperties
        {
            // Offline configuration container, built once and cached; CompileProperties and
            // CreatePropertyContainer both read it.
            get { return m_ConfigProperties ?? (m_ConfigProperties = CreateConfigurationProperties(false)); }
        }

        // ------------------------------------------------------
        // DocMarker: Notification source for the CUC ST source code.
        // ------------------------------------------------------
        public IEnumerable<IPropertyAdapter> CompileProperties
        {
            get
            {
                // Takes the names of all configuration properties except the plain, "_M" and "_1"
                // reference values and FrequencyCapture, then resolves each name through the
                // container indexer. Except also drops duplicate names. The query is lazy, so it
                // runs again each time the result is enumerated.
                return ConfigurationProperties.Properties.Except(new [] { "Configuration.Values.Reference0", "Configuration.Values.Reference1",
                 "Configuration.Values.Reference0_M", "Configuration.Values.Reference1_M",
                 "Configuration.Values.Reference0_1", "Configuration.Values.Reference1_1",
                 "Configuration.Values.Reference0_M_1", "Configuration.Values.Reference1_M_1",
                 "Configuration.FrequencyCapture"}
                    ).Select(name => ConfigurationProperties[name]);
            }
        }

        /// <summary>
        /// Online configuration container, cached apart from the offline one; it does not get the
        /// synchronizing change callbacks.
        /// </summary>
        public IPropertyContainer ConfigurationPropertiesOnline
        {
            get
            {
                return m_ConfigPropertiesOnline ??
                       (m_ConfigPropertiesOnline = CreateConfigurationProperties(true));
            }
        }


        private PropertyContainerTreeNode CreateConfigurationProperties(bool online)
        {
            var configuration = new Configuration(TfBlock, online);
            // The Configuration object is registered for disposal together with this object.
            AddDisposable(configuration);

            var props = configuration.Props.ToArray();
            var properties = CreateProperties(props);

            // Needs "Configuration.OperatingMode" and the reference value entries, which the
            // Configuration props put into the container.
            AddReferenceValueSwitchProperties(properties);

            if (online == false)
            {
                // Only the offline container chains hardware synchronization into the change
                // callbacks.
                AddSynchronizeAttributeActionToOnChangeAction(configuration);
            }

            // Sub-node, with the main container as its parent, that groups the LSB, MSB, frame
            // length and parity adapters taken from the same container.
            var ssiParameters = new PropertyContainerTreeNode("SSIParameters", properties, null) {
                                                     properties["Configuration.SSIParam.LSB"],
                                                     properties["Configuration.SSIParam.MSB"],
                                                     properties["Configuration.SSIParam.FrameLength"],
                                                     properties["Configuration.SSIParam.Parity"]
                                                 };

            properties.Add(ssiParameters);

            return properties;
        }

        /// <summary>
        /// Adds four switches, for Reference0, Reference1 and their "_1" variants. Each one shows
        /// the plain reference when OperatingMode equals the byte 1 and the "_M" reference
        /// otherwise. For example, mode 1 selects "Configuration.Values.Reference0", and mode 0
        /// selects "Configuration.Values.Reference0_M". The test compares against a boxed byte, so
        /// a 1 stored as another numeric type selects "_M".
        /// </summary>
        private static void AddReferenceValueSwitchProperties(PropertyContainerTreeNode properties)
        {

            var switch0 = new PropertyAdapterSwitch(
                "Configuration.Values.Reference0_Switch",
                properties["Configuration.OperatingMode"],
                pa => ((byte)1).Equals(pa.PropertyValue)
                          ? properties["Configuration.Values.Reference0"]
                          : properties["Configuration.Values.Reference0_M"]);

            var switch1 = new PropertyAdapterSwitch(
                "Configuration.Values.Reference1_Switch",
                properties["Configuration.OperatingMode"],
                pa => ((byte)1).Equals(pa.PropertyValue)
                          ? properties["Configuration.Values.Reference1"]
                          : properties["Configuration.Values.Reference1_M"]);

            var switch0_1 = new PropertyAdapterSwitch(
                "Configuration.Values.Reference0_1_Switch",
                properties["Configuration.OperatingMode"], pa => ((byte)1).Equals(pa.PropertyValue)
                          ? properties["Configuration.Values.Reference0_1"]
                          : properties["Configuration.Values.Reference0_M_1"]);

            var switch1_1 = new PropertyAdapterSwitch(
                "Configuration.Values.Reference1_1_Switch", 
                properties["Configuration.OperatingMode"], pa => ((byte)1).Equals(pa.PropertyValue)
                          ? properties["Configuration.Values.Reference1_1"]
                          : properties["Configuration.Values.Reference1_M_1"]);

            properties.Add(switch0);
            properties.Add(switch1);
            properties.Add(switch0_1);
            properties.Add(switch1_1);
        }

        /// <summary>
        /// For each name in ConfigStructure.PropertyNamesMap that resolves to a MyPropBase (names
        /// that do not are skipped), replaces OnValueChanged with a callback that first
        /// synchronizes that single attribute and then runs the callback it replaced, if there was
        /// one. propName and nativeAction are captured fresh on each pass, so each prop keeps its
        /// own name and earlier callback.
        /// </summary>
        private static void AddSynchronizeAttributeActionToOnChangeAction(Configuration configuration)
        {
            foreach (var prop in ConfigStructure.PropertyNamesMap.Keys.Select(name => configuration[name] as MyPropBase).WhereNotNull())
            {
                var propName = prop.Name;
                var nativeAction = prop.OnValueChanged;

                prop.OnValueChanged = () =>
                {
                    configuration.HardwareConnection.SynchronizeSingleAttribute(propName);
                    if (nativeAction != null) nativeAction();
                };
            }
        }

        // ------------------------------------------------------
        // DocMarker: Creation of the notification source for the status and control bits. The conditions are used in the block interface. See also chapter "Extended symbols".
        // ------------------------------------------------------
        public IPropertyContainer DiagnosticsProperties
        {
            // Offline diagnostics container, built once and cached.
            get { return m_DiagnosticsProperties ?? (m_DiagnosticsProperties = CreateDiagnosticsProperties(false)); }
        }

        /// <summary>
        /// Online diagnostics container, cached separately.
        /// </summary>
        public IPropertyContainer DiagnosticsPropertiesOnline
        {
            get { return m_DiagnosticsPropertiesOnline ?? (m_DiagnosticsPropertiesOnline = CreateDiagnosticsProperties(true)); }
        }

        private PropertyContainerTreeNode CreateDiagnosticsProperties(bool online)
        {
            // Unlike the other two dialogs, diagnostics gets no extra adapters: only the wrapped
            // props plus the standard "Block" entry and factories.
            var diagnostics = new Diagnostics(TfBlock, online);
            var props = diagnostics.Props.ToArray();
            return CreateProperties(props);

        }

        #endregion

        /// <summary>
        /// The core object is what CreateProperties and CreatePropertyContainer attach their nodes
        /// to.
        /// </summary>
        public SSIAbsoluteEncoder(ICoreObject coreObject)
        {
            CoreObject = coreObject;
        }

        /// <summary>
        /// Openness is reported only for blocks whose major version is 2 or higher.
        /// </summary>
        protected override bool SupportsOpenness { get { return TfBlock.MajorVersion >= 2; } }

        // ------------------------------------------------------
        // DocMarker: Creation of notification source. Description of the notification source and its structure.
        // - PropertyContainerTreeNode is used, so that the structure of the notification source can be used for the HelpProjectGenerator (HPG).
        // ------------------------------------------------------
        protected override IPropertyContainer CreatePropertyContainer(IServiceContainer container, Type servicetype)
        {
            // The root holds only the configuration and compile-property nodes; the commissioning
            // and diagnostics containers are not part of this tree.
            var root = new PropertyContainerTreeNode("Root", null, m_CoreObject);

            // Notification source for Configuration dialog and HPG
            var configuration = new PropertyContainerTreeNode("ConfigurationProperties", root, m_CoreObject);
            // The cast relies on the cached configuration container, which
            // CreateConfigurationProperties builds as a PropertyContainerTreeNode, also being an
            // IPropertyAdapter.
            configuration.Add((IPropertyAdapter)ConfigurationProperties);

            var compileProperties = new PropertyContainerTreeNode("CompileProperties", root, m_CoreObject);
            // Takes a snapshot of the filtered configuration adapters as they are at this point.
            compileProperties.AddRange(CompileProperties);

            root.Add(configuration);
            root.Add(compileProperties);

            return root;
        }

        /// <summary>
        /// Shared builder for every dialog container. It starts with a "Block" adapter holding the
        /// core object, and then wraps each prop in a TfPropertyAdapter with the working context,
        /// resource type and help file name. The node name is "OfflineProperties" for online
        /// containers too.
        /// </summary>
        private PropertyContainerTreeNode CreateProperties(IMyProp[] props, IPropertyContainer parent = null)
        {
            var properties = new PropertyContainerTreeNode("OfflineProperties", parent, m_CoreObject)
                                 {
                                     new PropertyAdapter<ICoreObject>("Block", m_CoreObject)
                                 };

            var workingContext = m_CoreObject.GetWorkingContext();
            properties.AddRange(props.Select(prop => new TfPropertyAdapter(prop, workingContext, s_ResourceType, HelpFileName)));

            // Only the first HardwareConnection among the props is set up. It is given the
            // container after all adapters have been added, and is then registered for changes.
            var hardwareConnection = props.OfType<HardwareConnection>().FirstOrDefault();
            if (hardwareConnection != null)
            {
                hardwareConnection.InitializePropertyContainer(properties);
                hardwareConnection.RegisterForChanges();
            }

            // Registers factories under the "?Label" and "?ReadOnly" keys. Label adapters are
            // flagged through IsLED.
            properties.AddPropertyFactory("?Label", pa => new LabelPropertyAdapter(pa, IsLED(pa)));
            properties.AddPropertyFactory(
                "?ReadOnly",
                pa => new ReadOnlyPropertyAdapter(pa));
            // The container is registered for disposal along with this object.
            AddDisposable(properties);

            return properties;

        }

        private static bool IsLED(IPropertyAdapter pa)
        {
            // True for the "Error" property and for any name under "InputData.FeedbackSignals.".
            return pa.PropertyName == "Error" || pa.PropertyName.StartsWith("InputData.FeedbackSignals.");
        }

        /// <summary>
        /// Caches for the lazily built containers, one per dialog and mode, each null until first
        /// read.
        /// </summary>
        private IPropertyContainer m_CommissioningProperties;
        private IPropertyContainer m_CommissioningPropertiesOnline;
        private IPropertyContainer m_ConfigProperties;
        private IPropertyContainer m_ConfigPropertiesOnline;
        private IPropertyContainer m_DiagnosticsProperties;
        private IPropertyContainer m_DiagnosticsPropertiesOnline;

        /// <summary>
        /// Help file name passed to every TfPropertyAdapter that CreateProperties creates.
        /// </summary>
        private const string HelpFileName = "CTTOSSIENC";
    }
}
