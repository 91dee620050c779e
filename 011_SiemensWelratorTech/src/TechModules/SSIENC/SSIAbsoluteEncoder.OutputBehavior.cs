/*
 * Builds the configuration properties and derived display items for the encoder's two outputs, DQ0
 * and DQ1: substitute values, hysteresis, PLC set and reset labels, pulse-duration symbols, a
 * value-axis caption and a behavior picture for each output. Each property object is created on
 * first access and cached in its m_ field, so later reads return the same instance. Visibility,
 * enablement, label text and picture choice are delegates that read the current OperatingMode,
 * SetOutput0/1 and CountingDirection0/1 values, so they follow later changes without being
 * rebuilt. Some members reuse another member's options or visibility delegate, and reading them
 * creates that other member first.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.Model;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
    internal partial class SSIAbsoluteEncoder : AbstractTfObject
    {
        private partial class Configuration : ITfPropertyContainer, IDisposable
        {
            /// <summary>
            /// Offers the two states of the substitute value for DQ0, false shown as Text_0 and
            /// true as Text_1.
            /// </summary>
            public MyEnumProp<bool> SubstituteValDQ0 => m_SubstituteValDQ0
                ?? (m_SubstituteValDQ0 = new MyEnumProp<bool>(_("Configuration.BehaviorDQ0.SubstituteValDQ"), this)
                    {
                        Label = "Text_Substitute_Value_For_DO0",
                        HelpID = 15003,
                        Options = new Option[]
                        {
                            new Option(false, "Text_0", null),
                            new Option(true, "Text_1", null)
                        }
                    });

            /// <summary>
            /// Uses the same Options array as DQ0 rather than a copy, so reading this property also
            /// creates SubstituteValDQ0. Any change to those options affects both outputs.
            /// </summary>
            public MyEnumProp<bool> SubstituteValDQ1 => m_SubstituteValDQ1
                ?? (m_SubstituteValDQ1 = new MyEnumProp<bool>(_("Configuration.BehaviorDQ1.SubstituteValDQ"), this)
                {
                    Label = "Text_Substitute_Value_For_DO1",
                    HelpID = 15004,
                    Options = SubstituteValDQ0.Options
                });

            /// <summary>
            /// The enable delegate runs on each query, so hysteresis becomes editable or locked as
            /// soon as OperatingMode enters or leaves PosInput.
            /// </summary>
            public MyNumericValueProp<byte> Hysteresis => m_Hysteresis
                ?? (m_Hysteresis = new MyNumericValueProp<byte>(_("Configuration.Hysteresis"), this)
                    {
                        Label = $"Text_{nameof(Hysteresis)}",
                        HelpID = 15310,
                        Enable = () => OperatingMode == ConfigStructure.OperatingMode.PosInput
                    });

            public MyVirtualProp<MultiLanguageString> 
                PlcSetLabelDQ0 => m_PlcSetLabelDQ0
                ?? (m_PlcSetLabelDQ0 = new MyVirtualProp<MultiLanguageString>(nameof(PlcSetLabelDQ0), this,
                () => new MultiLanguageString("Text_Plc_Set", typeof(CommonResource)))
                    {
                        // The set label is shown only when the PLC drives DQ0, which means the
                        // FromPLC or AfterSetPlc2RefVal modes.
                        Visible = () => SetOutput0 == ConfigStructure.BehaviorDQ.SetOutput.FromPLC || SetOutput0 == ConfigStructure.BehaviorDQ.SetOutput.AfterSetPlc2RefVal
                    });

            /// <summary>
            /// In AfterSetPlc2RefVal mode the second label also reads as a set action, and in every
            /// other mode it reads as reset. The trailing path names the SetOutput setting that
            /// this text is computed from.
            /// </summary>
            public MyVirtualProp<MultiLanguageString>
                PlcResetLabelDQ0 => m_PlcResetLabelDQ0
                ?? (m_PlcResetLabelDQ0 = new MyVirtualProp<MultiLanguageString>(nameof(PlcResetLabelDQ0), this,
                () => SetOutput0 == ConfigStructure.BehaviorDQ.SetOutput.AfterSetPlc2RefVal ? new MultiLanguageString("Text_Plc_Set", typeof(CommonResource)) : new MultiLanguageString("Text_Plc_Reset", typeof(CommonResource)), null, "Configuration.BehaviorDQ0.SetOutput")
                    {
                        // Shares the set label's delegate, so both labels appear and disappear
                        // together, and reading this property creates PlcSetLabelDQ0 first.
                        Visible = PlcSetLabelDQ0.Visible
                    });

            public MyVirtualProp<MultiLanguageString>
                PlcSetLabelDQ1 => m_PlcSetLabelDQ1
                ?? (m_PlcSetLabelDQ1 = new MyVirtualProp<MultiLanguageString>(nameof(PlcSetLabelDQ1), this,
                    () => new MultiLanguageString("Text_Plc_Set", typeof(CommonResource)))
                    {
                        Visible = () => SetOutput1 == ConfigStructure.BehaviorDQ.SetOutput.FromPLC || SetOutput1 == ConfigStructure.BehaviorDQ.SetOutput.AfterSetPlc2RefVal
                    });

            public MyVirtualProp<MultiLanguageString>
                PlcResetLabelDQ1 => m_PlcResetLabelDQ1
                ?? (m_PlcResetLabelDQ1 = new MyVirtualProp<MultiLanguageString>(nameof(PlcResetLabelDQ1), this,
                () => SetOutput1 == ConfigStructure.BehaviorDQ.SetOutput.AfterSetPlc2RefVal ? new MultiLanguageString("Text_Plc_Set", typeof(CommonResource)) : new MultiLanguageString("Text_Plc_Reset", typeof(CommonResource)), null, "Configuration.BehaviorDQ1.SetOutput")
                    {
                        Visible = PlcSetLabelDQ1.Visible
                    });

            /// <summary>
            /// Shows the pulse-duration symbol T on the up-counting side only in
            /// ForPulseDurationAtRefVal mode when the Up flag is set in CountingDirection0.
            /// Direction is tested as a bit flag, so a value with both the Up and Down bits shows
            /// both symbols.
            /// </summary>
            public MyVirtualProp<string>
                PulseDurationSymbolDQ0CountingUp => m_PulseDurationSymbolDQ0CountingUp
                ?? (m_PulseDurationSymbolDQ0CountingUp = new MyVirtualProp<string>(nameof(PulseDurationSymbolDQ0CountingUp), this, () => "T")
                    {
                        Visible = () => SetOutput0 == ConfigStructure.BehaviorDQ.SetOutput.ForPulseDurationAtRefVal
                            && (CountingDirection0 & ConfigStructure.BehaviorDQ.Direction.Up) == ConfigStructure.BehaviorDQ.Direction.Up
                    });

            /// <summary>
            /// Down-counting counterpart of the symbol above, which checks the Down bit of
            /// CountingDirection0.
            /// </summary>
            public MyVirtualProp<string>
                PulseDurationSymbolDQ0CountingDown => m_PulseDurationSymbolDQ0CountingDown
                ?? (m_PulseDurationSymbolDQ0CountingDown = new MyVirtualProp<string>(nameof(PulseDurationSymbolDQ0CountingDown), this, () => "T")
                {
                    Visible = () => SetOutput0 == ConfigStructure.BehaviorDQ.SetOutput.ForPulseDurationAtRefVal
                            && (CountingDirection0 & ConfigStructure.BehaviorDQ.Direction.Down) == ConfigStructure.BehaviorDQ.Direction.Down
                });

            /// <summary>
            /// Same rule as for DQ0, applied to SetOutput1 and CountingDirection1.
            /// </summary>
            public MyVirtualProp<string>
                PulseDurationSymbolDQ1CountingUp => m_PulseDurationSymbolDQ1CountingUp
                ?? (m_PulseDurationSymbolDQ1CountingUp = new MyVirtualProp<string>(nameof(PulseDurationSymbolDQ1CountingUp), this, () => "T")
                {
                    Visible = () => SetOutput1 == ConfigStructure.BehaviorDQ.SetOutput.ForPulseDurationAtRefVal
                            && (CountingDirection1 & ConfigStructure.BehaviorDQ.Direction.Up) == ConfigStructure.BehaviorDQ.Direction.Up
                });

            public MyVirtualProp<string>
                PulseDurationSymbolDQ1CountingDown => m_PulseDurationSymbolDQ1CountingDown
                ?? (m_PulseDurationSymbolDQ1CountingDown = new MyVirtualProp<string>(nameof(PulseDurationSymbolDQ1CountingDown), this, () => "T")
                {
                    Visible = () => SetOutput1 == ConfigStructure.BehaviorDQ.SetOutput.ForPulseDurationAtRefVal
                            && (CountingDirection1 & ConfigStructure.BehaviorDQ.Direction.Down) == ConfigStructure.BehaviorDQ.Direction.Down
                });

            /// <summary>
            /// The axis caption reads as a measuring value in Measure mode and as a position value
            /// in every other operating mode, and it depends only on OperatingMode.
            /// </summary>
            public IMyProp ValueAxisLabel => m_ValueAxisLabel
                ?? (m_ValueAxisLabel = new MyVirtualProp<MultiLanguageString>("ValueAxisLabel", this,
                    () => OperatingMode == ConfigStructure.OperatingMode.Measure ? new MultiLanguageString("Text_Measuring_Value", typeof(CommonResource))
                    : new MultiLanguageString("Text_Position_Value", typeof(CommonResource)), null, "Configuration.OperatingMode"));

            /// <summary>
            /// Both pictures come from one factory, so DQ0 and DQ1 select their pictures by the
            /// same rules.
            /// </summary>
            public IMyProp BehaviorDQ0Image => m_BehaviorDQ0Image
                ?? (m_BehaviorDQ0Image = CreateBehaviorDQImage(0));

            public IMyProp BehaviorDQ1Image => m_BehaviorDQ1Image
                ?? (m_BehaviorDQ1Image = CreateBehaviorDQImage(1));

            /// <summary>
            /// Chooses a picture by packing three settings into one integer key. Bit 8 is set
            /// outside PosInput mode, SetOutput sits in bits 4 and up, and the counting direction
            /// occupies the low bits. The key is then looked up in the table below. The key fields
            /// stay separate only while SetOutput and the direction are each below 16.
            /// </summary>
            private MyImageProp CreateBehaviorDQImage(int index)
            {
                bool index0 = index == 0;
                return new MyImageProp($"BehaviorDQ{index}Image", this,
                    () =>
                    {
                        bool positionValue = OperatingMode == ConfigStructure.OperatingMode.PosInput;
                        byte setOutput = index0 ? SetOutput0 : SetOutput1;
                        byte countingDirection = index0 ? CountingDirection0 : CountingDirection1;
                        // Direction matters only in PosInput mode when SetOutput is
                        // ForPulseDurationAtRefVal or AfterSetPlc2RefVal. In every other case it
                        // is cleared to 0, so one picture covers all direction values.
                        if (!positionValue || (setOutput != ConfigStructure.BehaviorDQ.SetOutput.ForPulseDurationAtRefVal && setOutput != ConfigStructure.BehaviorDQ.SetOutput.AfterSetPlc2RefVal)) { countingDirection = 0; }
                        // The shift binds tighter than the ORs, so the key is built without extra
                        // parentheses. Worked examples: PosInput with SetOutput 3 and direction 2
                        // gives 0 | 48 | 2 = 50, which selects SH8, and a non-PosInput mode with
                        // SetOutput 1 gives 256 | 16 | 0 = 272, which selects SH20.
                        return (positionValue ? 0 : 256) | setOutput << 4 | countingDirection;
                    },
                    new Dictionary<object, string>
                        {
                            { 0 | 0 | 0, "SH9_A" }, { 0 | (byte)1 << 4, "SH1"  }, { 0 | (byte)2 << 4, "SH2"  },
                            { 0 | (byte)4 << 4, "SH10" }, { (byte)3 << 4 | 1, "SH7"  }, { (byte)3 << 4 | 2, "SH8"  },
                            { (byte)3 << 4 | 3, "SH6"  }, { (byte)5 << 4 | 1, "SH4"  }, { (byte)5 << 4 | 2, "SH5"  },
                            { (byte)5 << 4 | 3, "SH3"  }, { 256 | (byte)1 << 4, "SH20" }, { 256 | (byte)2 << 4, "SH21" },
                            { 256 | (byte)4 << 4, "SH22" }, { 256 | (byte)6 << 4, "SH23" }, { 256 | 0 | 0, "SH24" },
                        },
                        typeof(CommonResource),
                        index0 ? "Configuration.BehaviorDQ0.SetOutput" : "Configuration.BehaviorDQ1.SetOutput",
                        index0 ? "Configuration.BehaviorDQ0.CountingDirection" : "Configuration.BehaviorDQ1.CountingDirection",
                        "Configuration.OperatingMode");
            }
        }
    }
}
