/*
 * Describes a counter block's parameters for the parameter display as a navigation tree of
 * property paths, shaped by the block's major version and the current property state.
 * GetParameters opens a temporary OfflineDomainObject and takes its offline configuration
 * properties. It builds the tree with GetConfigurationNode and hands the tree and the properties
 * to CreateParameterDisplayInfos. The tree has a basic group with module and channel, and an
 * extended group with counter inputs, counter behavior, three digital inputs, two digital outputs,
 * hysteresis and measuring. Version checks add or drop single paths, and a disabled DI2 function
 * empties the DI2 group.
 */
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TmBase.GlobalSearch;
using Siemens.Welrator.Tech.TmBase.Spl;
using System.Collections.Generic;
using static Siemens.Welrator.Tech.TmBase.GlobalSearch.GlobalSearch;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    class ParameterDisplayInfosProvider : IParameterDisplayInfosProvider
    {
        /// <summary>
        /// The properties are consulted only for the DI2 enable state, read once while the tree is
        /// built, so a later change to it is not reflected in a tree already built.
        /// </summary>
        private static SecondaryNavigationNode GetConfigurationNode(int version, IPropertyContainer properties)
        {
            // True from major version 4; it controls only the FrequencyCapture entries, which
            // become null array entries for version 3 and earlier.
            bool pulseDurationVisible = version >= 4;

            // Node names are text IDs. Leaf groups list property paths, some with a group suffix
            // such as _CounterInputs or _BehaviorDI0, so one SyncOption or FrequencyCapture
            // setting appears under several groups. The DI2 group lists its paths only when the
            // DI2 FunctionDI property is enabled. The hysteresis group is empty from version 3,
            // because the DQ groups list that path instead.
            return new SecondaryNavigationNode("Text_Configuration_Editor_Name", new SecondaryNavigationNode[]{
                new SecondaryNavigationNode("Text_Basic_Parameters", null, new[]{
                    "Configuration.Module",
                    "Configuration.ChannelNo",
                }),
                new SecondaryNavigationNode("Text_Extended_Parameters", new SecondaryNavigationNode[]{
                    new SecondaryNavigationNode("Text_Counter_Inputs", null, new[]{
                        "Configuration.CounterInputs.SignalType",
                        "Configuration.CounterInputs.SignalEvaluation",
                        "Configuration.CounterInputs.InvertDirection",
                        "Configuration.CounterInputs.FilterFrequency",
                        "Configuration.CounterInputs.SensorType",
                        "Configuration.CounterInputs.InterfaceStandard",
                        "Configuration.CounterInputs.SyncN",
                        "Configuration.CounterInputs.SyncOption_CounterInputs",
                        pulseDurationVisible ? "Configuration.CounterInputs.FrequencyCapture_CounterInputs" : null
                    }),
                    new SecondaryNavigationNode("Text_Counter_Behavior", null, new[]{
                        "Configuration.Values.UpperCountingLimit",
                        "Configuration.Values.StartValue",
                        "Configuration.Values.LowerCountingLimit",
                        "Configuration.CounterBehavior.AtLimit",
                        "Configuration.CounterBehavior.SetValue",
                        "Configuration.CounterBehavior.AtGateStart"
                    }),
                    new SecondaryNavigationNode("Text_Behavior_DI_0", null, new[]{
                        "Configuration.BehaviorDI0.FunctionDI",
                        "FiltertimeSwitchDI0",
                        "Configuration.BehaviorDI0.EdgeSelection",
                        "Configuration.CounterInputs.SyncOption_BehaviorDI0",
                        pulseDurationVisible ? "Configuration.CounterInputs.FrequencyCapture_BehaviorDI0" : null,
                        "Configuration.BehaviorDI0.LevelSelection",
                        "Configuration.BehaviorDI0.CaptureEvent"
                    }),
                    new SecondaryNavigationNode("Text_Behavior_DI_1", null, new[]{
                        "Configuration.BehaviorDI1.FunctionDI",
                        "FiltertimeSwitchDI1",
                        "Configuration.BehaviorDI1.EdgeSelection",
                        "Configuration.CounterInputs.SyncOption_BehaviorDI1",
                        pulseDurationVisible ? "Configuration.CounterInputs.FrequencyCapture_BehaviorDI1" : null,
                        "Configuration.BehaviorDI1.LevelSelection",
                        "Configuration.BehaviorDI1.CaptureEvent"
                    }),
                    new SecondaryNavigationNode("Text_Behavior_DI_2", null,
                        properties["Configuration.BehaviorDI2.FunctionDI"].Enable
                        ? new[]{
                            "Configuration.BehaviorDI2.FunctionDI",
                            "Configuration.FiltertimeDI?ReadOnly",
                            "Configuration.BehaviorDI2.EdgeSelection",
                            "Configuration.CounterInputs.SyncOption_BehaviorDI2",
                            pulseDurationVisible ? "Configuration.CounterInputs.FrequencyCapture_BehaviorDI2" : null,
                            "Configuration.BehaviorDI2.LevelSelection",
                            "Configuration.BehaviorDI2.CaptureEvent"
                        }
                        : new string[0]),
                    new SecondaryNavigationNode("Text_Behavior_DQ_0", null, BehaviourDQ0(version)),
                    new SecondaryNavigationNode("Text_Behavior_DQ_1", null, BehaviourDQ1(version)),
                    new SecondaryNavigationNode("Text_Hysteresis_Capture", null, version >= 3 ? new string[0] : new[]{
                        "Configuration.Hysteresis"
                    }),
                    new SecondaryNavigationNode("Text_Measuring_Value", null, new[]{
                        "Configuration.Measuring.SelectValue",
                        "Configuration.Measuring.UpdateTime",
                        "Configuration.Measuring.SpeedUnit",
                        "Configuration.Measuring.IncrementsRev",
                    })
                }
                )});
        }

        /// <summary>
        /// Digital output 0: from version 3 the reference uses its _Switch path, and operating mode
        /// and hysteresis are appended. Version 2 yields Configuration.Values.Reference0 plus four
        /// DQ0 paths; version 3 yields Configuration.Values.Reference0_Switch, the same four paths
        /// and the two extra ones.
        /// </summary>
        private static IEnumerable<string> BehaviourDQ0(int version)
        {
            yield return "Configuration.Values.Reference0" + (version >= 3 ? "_Switch" : "");
            yield return "Configuration.BehaviorDQ0.SetOutput";
            yield return "Configuration.BehaviorDQ0.PulseDuration";
            yield return "Configuration.BehaviorDQ0.CountingDirection";
            yield return "Configuration.BehaviorDQ0.SubstituteValDQ";

            if (version >= 3)
            {
                yield return "Configuration.OperatingMode";
                yield return "Configuration.Hysteresis";
            }
        }

        /// <summary>
        /// Digital output 1 follows the same version rule for its three reference paths. From
        /// version 3 it also lists operating mode and hysteresis with a ?ReadOnly suffix, the same
        /// settings DQ0 lists without it.
        /// </summary>
        private static IEnumerable<string> BehaviourDQ1(int version)
        {
            yield return "Configuration.Values.Reference0_1" + (version >= 3 ? "_Switch" : "");
            yield return "Configuration.Values.Reference1" + (version >= 3 ? "_Switch" : "");
            yield return "Configuration.Values.Reference1_1" + (version >= 3 ? "_Switch" : "");
            yield return "Configuration.BehaviorDQ1.SetOutput";
            yield return "Configuration.BehaviorDQ1.CountingDirection";
            yield return "Configuration.BehaviorDQ1.PulseDuration";
            yield return "Configuration.BehaviorDQ1.SubstituteValDQ";

            if (version >= 3)
            {
                yield return "Configuration.OperatingMode?ReadOnly";
                yield return "Configuration.Hysteresis?ReadOnly";
            }
        }

        public IEnumerable<IParameterDisplayInfo> GetParameters(ICoreObject coreObject)
        {
            using (var offlineDomainObject = new OfflineDomainObject { CoreObject = coreObject })
            {
                // Sub-container whose properties feed both the DI2 enable check and the display
                // infos.
                var properties = (IPropertyContainer)offlineDomainObject.GetService<IPropertyContainer>()["ConfigurationProperties\\OfflineProperties"];

                // The major version is read from the core object itself, not from the opened
                // domain object.
                return CreateParameterDisplayInfos(GetConfigurationNode(TfBlock.GetMajorVersion(coreObject), properties), properties);
            }
        }
    }
}
