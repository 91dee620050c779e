/*
 * Holds the configuration properties for an SSI absolute encoder block: SSI parameters, two
 * digital inputs, frequency capture and operating mode. Each property is built on first access and
 * cached in its backing field. The DI1 variants are cloned from the DI0 ones and then rebound to
 * DI1. The properties are linked through Condition, Enable and OnValueChanged delegates: changing
 * the operating mode resets input functions, counting directions, outputs and possibly the value
 * selection, and changing an input function resets that input's edge selection. Frequency capture
 * is a real choice only for block major version 3 or higher; older blocks get a hidden virtual
 * property fixed to TRUE.
 */
using System;
using System.Linq;
using Siemens.Welrator.Tech.TmBase.Spl;
using Siemens.Welrator.Tech.TmBase.Model;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TechModules.HardwareInterface;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
    internal partial class SSIAbsoluteEncoder : AbstractTfObject
    {
        partial class Configuration : ITfPropertyContainer
        {
            /// <summary>
            /// Built once and cached in m_BaudRate, so the initializer settings apply only on first
            /// access and later reads share one instance; the stored value is the option byte 0 to
            /// 5.
            /// </summary>
            private MyEnumProp<byte> BaudRate => m_BaudRate ?? (m_BaudRate = new MyEnumProp<byte>(_("Configuration.SSIParam.BaudRate"), this)
            {
                Label = "Text_SSI_Baud_Rate",
                HelpID = 15143,
                Options = new[]
                {
                    new Option(0, "Text_Baud_125kHz"),
                    new Option(1, "Text_Baud_250kHz"),
                    new Option(2, "Text_Baud_500kHz"),
                    new Option(3, "Text_Baud_1Mhz"),
                    new Option(4, "Text_Baud_1_5Mhz"),
                    new Option(5, "Text_Baud_2Mhz")
                }
            });

            private MyEnumProp<byte> MonoflopTime => m_MonoflopTime ?? (m_MonoflopTime = new MyEnumProp<byte>(_("Configuration.SSIParam.MonoflopTime"), this)
            {
                Label = "Text_SSI_MonoflopTime",
                HelpID = 15151,
                Options = new[]
                {
                    new Option(0, "Text_SSI_Monoflop_Auto"),
                    new Option(1, "Text_SSI_Monoflop_16"),
                    new Option(2, "Text_SSI_Monoflop_32"),
                    new Option(3, "Text_SSI_Monoflop_48"),
                    new Option(4, "Text_SSI_Monoflop_64")
                }
            });

            /// <summary>
            /// The stored bool selects the encoding, false for the Gray option and true for the
            /// binary option.
            /// </summary>
            private MyEnumProp<bool> CodeType => m_CodeType ?? (m_CodeType = new MyEnumProp<bool>(_("Configuration.SSIParam.CodeType"), this)
            {
                Label = "Text_SSI_Code_Type",
                HelpID = 15142,
                Options = new[]
                {
                    new Option(false, "Text_Gray_Encoding"),
                    new Option(true, "Text_Binary_Encoding")
                }
            });

            /// <summary>
            /// A plain numeric-value property with no option list, exposed through the
            /// MyProp&lt;bool&gt; type.
            /// </summary>
            private MyProp<bool> InvertDirection => m_InvertDirection ?? (m_InvertDirection = new MyNumericValueProp<bool>(_("Configuration.SSIParam.InvertDirection"), this)
            {
                Label = "Text_Invert_Direction",
                HelpID = 15111
            });

            /// <summary>
            /// The Capture option is offered only while DI1 is not set to Capture and the mode is
            /// PosInput, so the two inputs cannot both be offered Capture at once; changing the
            /// function resets EdgeSelection0, which is enabled only for Capture.
            /// </summary>
            private MyEnumProp<byte> FunctionDI0 => m_FunctionDI0 ?? (m_FunctionDI0 = new MyEnumProp<byte>(_("Configuration.BehaviorDI0.FunctionDI"), this)
            {
                Label = "Text_Select_Function_DI",
                HelpID = 15117,
                Options = new[]
                {
                    new Option(ConfigStructure.BehaviorDI.FunctionDI.Capture, "Text_Capture_Counter_Value", () => (byte)FunctionDI1 != ConfigStructure.BehaviorDI.FunctionDI.Capture && (byte)OperatingMode == ConfigStructure.OperatingMode.PosInput),
                    new Option(ConfigStructure.BehaviorDI.FunctionDI.UseAsDIForPLC, "Text_Use_As_DI_For_PLC")
                },
                OnValueChanged = () => { EdgeSelection0.Reset(); }
            });

            private MyEnumProp<byte> FunctionDI1
            {
                get
                {
                    // Reading FunctionDI1 first forces FunctionDI0 to be created; FunctionDI0's
                    // condition reads FunctionDI1 only when evaluated, so construction does not
                    // recurse.
                    if (m_FunctionDI1 == null)
                    {
                        // The deep clone copies DI0's label, help and options under the DI1 path,
                        // but its delegates still describe DI0 and are replaced below.
                        m_FunctionDI1 = FunctionDI0.DeepClone(_("Configuration.BehaviorDI1.FunctionDI"));
                        // The cloned condition would compare FunctionDI1 with itself; rebinding
                        // makes DI1's Capture option depend on DI0 not being Capture, mirroring
                        // DI0.
                        m_FunctionDI1.Options.First().Condition = () => (byte)FunctionDI0 != ConfigStructure.BehaviorDI.FunctionDI.Capture && (byte)OperatingMode == ConfigStructure.OperatingMode.PosInput;
                        // Without this, changing DI1's function would reset DI0's edge selection
                        // instead of DI1's.
                        m_FunctionDI1.OnValueChanged = () => { EdgeSelection1.Reset(); };
                    }
                    return m_FunctionDI1;
                }
            }

            private MyEnumProp<byte> FiltertimeDI => m_FiltertimeDI ?? (m_FiltertimeDI = new MyEnumProp<byte>(_("Configuration.FiltertimeDI"), this)
            {
                Label = "Text_Filter_Time",
                HelpID = 15119,
                Options = new[]
                {
                    new Option(0, "Text_Off"),
                    new Option(1, "Text_0_05ms"),
                    new Option(2, "Text_0_1ms"),
                    new Option(3, "Text_0_4ms"),
                    new Option(4, "Text_0_8ms"),
                    new Option(5, "Text_1_6ms"),
                    new Option(6, "Text_3_2ms"),
                    new Option(7, "Text_12_8ms"),
                    new Option(8, "Text_20ms")
                }
            });

            /// <summary>
            /// True when the block major version is at least 3 and either no hardware is connected
            /// or its selected firmware is at least 1.3; for example version 3 connected with
            /// firmware 1.2 gives false, while version 3 disconnected gives true.
            /// </summary>
            [PropertyDependancy("Configuration.ChannelNo", nameof(HardwareConnection))]
            bool IsFrequencyCaptureSupported => m_Block.MajorVersion >= 3 && (!HardwareConnection.Connected || HardwareConnection.SelectedFwVersion >= new Version(1, 3));

            /// <summary>
            /// For major version 3 or higher this is a visible-when-supported choice between
            /// capturing once and every time; otherwise a hidden virtual property fixed to TRUE is
            /// used, and the IMyProp cast lets both branches share one type.
            /// </summary>
            private IMyProp FrequencyCapture => m_FrequencyCapture ?? (m_FrequencyCapture = m_Block.MajorVersion >= 3 ?
                new MyEnumProp<bool>(_("Configuration.FrequencyCapture"), this)
                {
                    Label = "Text_Frequency_Capture",
                    HelpID = 15339,
                    Visible = () => IsFrequencyCaptureSupported,
                    Options = new[]
                    {
                        new Option(false, "Text_Only_Once"),
                        new Option(true, "Text_Every_Time")
                    }
                } : (IMyProp)new MyVirtualProp<bool>("Configuration.FrequencyCapture", this, TRUE) { Visible = FALSE });

            private IMyProp FrequencyCapture_DI0
            {
                get
                {
                    if (m_FrequencyCapture_DI0 == null)
                    {
                        // Older blocks get a hidden fixed property for DI0 as well, matching the
                        // shared FrequencyCapture.
                        if (m_Block.MajorVersion < 3)
                        {
                            m_FrequencyCapture_DI0 = new MyVirtualProp<bool>("Configuration.FrequencyCapture_BehaviorDI0", this, TRUE) { Visible = FALSE };
                        }
                        else
                        {
                            // The cast holds because this branch runs only when FrequencyCapture
                            // was built as MyEnumProp<bool>; the copy is enabled only while DI0
                            // captures, and its changes forward to the shared property's handler
                            // so both trigger the same reaction.
                            var frequencyCapture = ((MyEnumProp<bool>)FrequencyCapture).Clone<MyEnumProp<bool>>("Configuration.FrequencyCapture_BehaviorDI0");
                            frequencyCapture.Enable = () => (byte)FunctionDI0 == ConfigStructure.BehaviorDI.FunctionDI.Capture;
                            frequencyCapture.OnValueChanged = () => { ((MyEnumProp<bool>)FrequencyCapture).OnValueChanged(); };
                            m_FrequencyCapture_DI0 = frequencyCapture;
                        }
                    }
                    return m_FrequencyCapture_DI0;
                }
            }

            private IMyProp FrequencyCapture_DI1
            {
                get
                {
                    // Mirrors FrequencyCapture_DI0, with enabling tied to FunctionDI1 instead of
                    // FunctionDI0.
                    if (m_FrequencyCapture_DI1 == null)
                    {
                        if (m_Block.MajorVersion < 3)
                        {
                            m_FrequencyCapture_DI1 = new MyVirtualProp<bool>("Configuration.FrequencyCapture_BehaviorDI1", this, TRUE) { Visible = FALSE };
                        }
                        else
                        {
                            var frequencyCapture = ((MyEnumProp<bool>)FrequencyCapture).Clone<MyEnumProp<bool>>("Configuration.FrequencyCapture_BehaviorDI1");
                            frequencyCapture.Enable = () => (byte)FunctionDI1 == ConfigStructure.BehaviorDI.FunctionDI.Capture;
                            frequencyCapture.OnValueChanged = () => { ((MyEnumProp<bool>)FrequencyCapture).OnValueChanged(); };
                            m_FrequencyCapture_DI1 = frequencyCapture;
                        }
                    }
                    return m_FrequencyCapture_DI1;
                }
            }

            /// <summary>
            /// Options start at 1 (rising, falling, both), so no stored edge value is 0; the field
            /// is editable only while DI0 is set to Capture.
            /// </summary>
            private MyEnumProp<byte> EdgeSelection0 => m_EdgeSelection0 ?? (m_EdgeSelection0 = new MyEnumProp<byte>(_("Configuration.BehaviorDI0.EdgeSelection"), this)
            {
                Label = "Text_Select_Edge_For_Capture",
                HelpID = 15121,
                Enable = () => (byte)FunctionDI0 == ConfigStructure.BehaviorDI.FunctionDI.Capture,
                Options = new[]
                {
                    new Option(1, "Text_Rising_Edge"),
                    new Option(2, "Text_Falling_Edge"),
                    new Option(3, "Text_Both_Edges")
                }
            });

            private MyEnumProp<byte> EdgeSelection1
            {
                get
                {
                    if (m_EdgeSelection1 == null)
                    {
                        // The clone keeps DI0's options, and Enable is rebound so it follows
                        // FunctionDI1 instead of FunctionDI0.
                        m_EdgeSelection1 = EdgeSelection0.Clone<MyEnumProp<byte>>("Configuration.BehaviorDI1.EdgeSelection");
                        m_EdgeSelection1.Enable = () => (byte)FunctionDI1 == ConfigStructure.BehaviorDI.FunctionDI.Capture;
                    }
                    return m_EdgeSelection1;
                }
            }

            /// <summary>
            /// Switching between the PosInput and Measure modes invalidates settings that depend on
            /// the mode, so the handler below resets them.
            /// </summary>
            public MyEnumProp<byte> OperatingMode => m_OperatingMode ?? (m_OperatingMode = new MyEnumProp<byte>(_("Configuration.OperatingMode"), this)
            {
                Label = "Text_Comparison_Mode",
                HelpID = 15228,
                Options = new[]
                {
                    new Option(ConfigStructure.OperatingMode.PosInput, "Text_Use_PosInput_SSI_Value"),
                    new Option(ConfigStructure.OperatingMode.Measure, "Text_Use_Measured_Value")
                },
                OnValueChanged = () =>
                {
                    // Capture is offered only in PosInput mode, so a stored Capture function must
                    // be cleared when leaving that mode; resetting them also resets their edge
                    // selections.
                    FunctionDI0.Reset();
                    FunctionDI1.Reset();

                    CountingDirection0.Reset();
                    CountingDirection1.Reset();

                    SetOutput0.Reset();
                    SetOutput1.Reset();

                    // Only an SSIFrame selection is reset; any other selected value is kept across
                    // the mode change.
                    if ((byte)SelectValue == ConfigStructure.Measuring.SelectValue.SSIFrame)
                        SelectValue.Reset();
                }
            });
        }
    }
}
