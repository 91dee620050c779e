/*
 * Builds the configuration view of an SSIAbsoluteEncoder block as a set of lazily created property
 * objects, each bound to a named block property that is read in monitor form when the instance is
 * online and in plain form otherwise. Props yields them in a fixed order, and the string indexer
 * finds one by name. The hardware connection and interface sit at the root: changing the interface
 * resets the channel number, and a channel change asks the connection to synchronize its
 * configuration. The frame length, MSB and LSB settings keep each other consistent through range
 * callbacks and change handlers, and the widest allowed value field depends on block and firmware
 * version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Linq.Expressions;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TmBase.Model;
using Siemens.Welrator.Tech.TmBase.Spl;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TechModules.HardwareInterface;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
    internal partial class SSIAbsoluteEncoder : AbstractTfObject
    {
        private partial class Configuration : ITfPropertyContainer, IDisposable
        {
            /// <summary>
            /// Block that supplies every bound property through the _ helper and whose MajorVersion
            /// is used when computing the payload length limit.
            /// </summary>
            private readonly TfBlock m_Block;
            /// <summary>
            /// Fixed at construction; it decides, once for every property created afterwards,
            /// whether monitor or plain block properties are bound.
            /// </summary>
            private readonly bool m_Online;

            public Configuration(TfBlock block, bool online)
            {
                m_Block = block;
                m_Online = online;
            }

            /// <summary>
            /// Resolves a block property path such as "Configuration.SSIParam.LSB": online
            /// instances get the monitor property (second argument true), offline ones get the
            /// ordinary property, so one set of definitions serves both modes.
            /// </summary>
            private ITfProperty _(String name)
            {
                return m_Online ? m_Block.GetMonitorProperty(name, true) : m_Block.GetProperty(name);
            }

            /// <summary>
            /// Iteration is lazy: each yield calls a property getter, so enumerating creates any
            /// property object not yet built, in this order.
            /// </summary>
            public IEnumerable<IMyProp> Props
            {
                get
                {
                    // The cast exposes the connection object through the same IMyProp interface as
                    // the other entries.
                    yield return (IMyProp)HardwareConnection;
                    yield return HardwareInterface;
                    yield return ChannelNo;
                    yield return SynchronizeConfiguration;
                    yield return SignalType;
                    yield return FrameLength;
                    yield return LSB;
                    yield return MSB;
                    yield return Parity;
                    yield return BaudRate;
                    yield return MonoflopTime;
                    yield return CodeType;
                    yield return InvertDirection;
                    yield return FunctionDI0;
                    yield return FunctionDI1;
                    yield return FiltertimeDI;
                    yield return FrequencyCapture;
                    yield return FrequencyCapture_DI0;
                    yield return FrequencyCapture_DI1;
                    yield return EdgeSelection0;
                    yield return EdgeSelection1;
                    yield return OperatingMode;
                    yield return SetOutput0;
                    yield return SetOutput1;
                    yield return ReferenceValue0;
                    yield return ReferenceValue1;
                    yield return ReferenceValue0_1;
                    yield return ReferenceValue1_1;
                    yield return ReferenceValue0_M;
                    yield return ReferenceValue1_M;
                    yield return ReferenceValue0_M_1;
                    yield return ReferenceValue1_M_1;
                    yield return CountingDirection0;
                    yield return CountingDirection1;
                    yield return PulseDuration0;
                    yield return PulseDuration1;
                    yield return SubstituteValDQ0;
                    yield return SubstituteValDQ1;
                    yield return Hysteresis;
                    yield return PlcSetLabelDQ0;
                    yield return PlcResetLabelDQ0;
                    yield return PlcSetLabelDQ1;
                    yield return PlcResetLabelDQ1;
                    yield return PulseDurationSymbolDQ0CountingUp;
                    yield return PulseDurationSymbolDQ0CountingDown;
                    yield return PulseDurationSymbolDQ1CountingUp;
                    yield return PulseDurationSymbolDQ1CountingDown;
                    yield return ValueAxisLabel;
                    yield return BehaviorDQ0Image;
                    yield return BehaviorDQ1Image;
                    yield return UpperCountingLimit;
                    yield return LowerCountingLimit;
                    yield return SelectValue;
                    yield return UpdateTime;
                    yield return SpeedUnit;
                    yield return IncrementsRev;
                }
            }

            public IMyProp this[string name]
            {
                get
                {
                    // Walks Props until the first property whose Name matches, creating each
                    // property it passes; returns null when no name matches, and only the first
                    // hit when names repeat.
                    return Props.FirstOrDefault(p => p.Name == name);
                }
            }

            #region HardwareConnection

            /// <summary>
            /// Both fields start as null and are filled on first access to their properties; later
            /// reads return the same instance.
            /// </summary>
            HardwareConnection m_HardwareConnection;
            HardwareInterfaceProp m_HardwareInterface;

            public HardwareConnection HardwareConnection
            {
                get
                {
                    // The connection is created without reference to m_Block or m_Online; it is
                    // keyed by the "Configuration.Module" property name and the attribute map from
                    // ConfigStructure.
                    return m_HardwareConnection ?? (m_HardwareConnection = new HardwareConnectionProp(new HardwareConnection.HardwareConnectionConfiguration()
                    {
                        HardwareObjectPropertyName = "Configuration.Module",
                        AttributeAssociations = ConfigStructure.PropertyNamesMap,
                    }));
                }
            }

            internal HardwareInterfaceProp HardwareInterface
            {
                get
                {
                    // The interface property is built over the block, the online flag and the
                    // shared connection object, so both read the same connection state.
                    return m_HardwareInterface ?? (m_HardwareInterface = new HardwareInterfaceProp(m_Block, m_Online, HardwareConnection)
                    {
                        OnValueChanged = () =>
                        {
                            // Passing through -1 first means the following assignment always
                            // starts from the blank option rather than from the previous channel.
                            ChannelNo.Value = -1;
                            // Example: a module with a single available channel ends with channel
                            // 0 selected; any other module is left on -1, the blank option.
                            ChannelNo.Value = (short)(HardwareConnection.IsSingleChannelAvailable() ? 0 : -1);
                        },
                    });
                }
            }

            #endregion

            #region ChannelNo

            ChannelNoProp m_ChannelNo;

            internal ChannelNoProp ChannelNo
            {
                get
                {
                    // Channel -1 is the blank choice; 0 and 1 are offered only while the
                    // connection reports them available, and the whole field is disabled while the
                    // hardware interface is in the Invalid error state.
                    return m_ChannelNo ?? (m_ChannelNo = new ChannelNoProp(_("Configuration.ChannelNo"), this, HardwareConnection)
                    {
                        Label = "Text_Channel",
                        HelpID = 15009,
                        Options = new Option[]
                        {
                            new Option(-1, " "),
                            new Option(0, "Text_Channel_0", () => IsChannelAvailable(0)),
                            new Option(1, "Text_Channel_1", () => IsChannelAvailable(1)),
                        },
                        OnValueChanged = () =>
                        {
                            // Every channel change, including the -1 resets done elsewhere in this
                            // class, triggers a synchronization on the connection.
                            HardwareConnection.SynchronizeConfiguration();
                        },
                        Enable = () => ValidModuleSelected,
                    });
                }
            }

            /// <summary>
            /// True unless the hardware interface reports ErrorState.Invalid; the attribute names
            /// the connection whose state this reads.
            /// </summary>
            [PropertyDependancy(nameof(HardwareConnection))]
            bool ValidModuleSelected => HardwareInterface.ErrorState != ErrorState.Invalid;


            /// <summary>
            /// Forwards to the connection; used as the availability predicate for channel options 0
            /// and 1.
            /// </summary>
            [PropertyDependancy(nameof(HardwareConnection))]
            private bool IsChannelAvailable(int channelNumber)
            {
                return HardwareConnection.IsChannelAvailable(channelNumber);
            }
            #endregion

            #region SynchronizeConfiguration

            MyVirtualProp<bool> m_SynchronizeConfiguration;

            MyVirtualProp<bool> SynchronizeConfiguration
            {
                get
                {
                    // Write-only action: the getter always reports false, and any written value
                    // re-selects the current channel via -1, which runs ChannelNo's change handler
                    // and so synchronizes the connection configuration again.
                    return m_SynchronizeConfiguration ?? (m_SynchronizeConfiguration = new MyVirtualProp<bool>("SynchronizeConfiguration", this, () => false, b =>
                    {
                        var ch = ChannelNo.Value;
                        ChannelNo.Value = -1;
                        ChannelNo.Value = ch;
                    })
                    {
                        // Shown only while IsConfigConsistent returns false, so the action is
                        // hidden when nothing needs synchronizing.
                        Label = "Text_Synchronize_Configuration",
                        Visible = () => !IsConfigConsistent(),
                    });
                }
            }

            [PropertyDependancy("Configuration.ChannelNo", nameof(HardwareConnection))]
            bool IsConfigConsistent()
            {
                // A disconnected configuration counts as consistent; only a connected one is
                // checked against the connection's own consistency test.
                return !HardwareConnection.Connected || HardwareConnection.IsConfigurationConsistent();
            }

            #endregion

            #region SignalType

            MyVirtualProp<byte> m_SignalType;

            MyVirtualProp<byte> SignalType
            {
                get
                {
                    // The getter always returns 5 and no setter is given.
                    return m_SignalType ?? (m_SignalType = new MyVirtualProp<byte>("SignalType", this, () => 5));
                }
            }
            #endregion

            #region FrameLength

            MyEnumProp<byte> m_FrameLength;

            MyEnumProp<byte> FrameLength
            {
                get
                {
                    // Frame length is chosen from the range 10 to 40 bits.
                    return m_FrameLength ?? (m_FrameLength = new RangeEnumProp(_("Configuration.SSIParam.FrameLength"), this, 10, 40)
                    {
                        Label = "Text_Frame_Length",
                        HelpID = 15141,
                        Unit = "Text_Unit_Bit",
                        OnValueChanged = () =>
                        {
                            // MSB must stay below the frame length; example: shortening the frame
                            // to 25 bits while MSB is 30 moves MSB to 24.
                            if (FrameLength <= MSB)
                            {
                                MSB.Value = (byte)(FrameLength - 1);
                            }
                            // Both handlers are run after the frame length changes, even when MSB
                            // was left alone, so that MSB's own check against LSB is applied
                            // again.
                            LSB.OnValueChanged();
                            MSB.OnValueChanged();
                        }
                    });
                }
            }
            #endregion

            #region LSB

            MyNumericValueProp<byte> m_LSB;

            MyNumericValueProp<byte> LSB
            {
                get
                {
                    // The bounds keep LSB below MSB and the span MSB-LSB+1 within the payload
                    // limit; example with a 32-bit limit and MSB 39: LSB may range from 39-31=8 up
                    // to 38, and with MSB 0 both bounds are 0.
                    return m_LSB ?? (m_LSB = new MyNumericValueProp<byte>(_("Configuration.SSIParam.LSB"), this)
                    {
                        Label = "Text_LSB",
                        HelpID = 15153,
                        MinValue = () => (MSB > SSIMaxPosValuePayloadLength - 1 ? MSB - (SSIMaxPosValuePayloadLength - 1) : 0),
                        MaxValue = () => (MSB > 0 ? MSB - 1 : 0),
                    });
                }
            }
            #endregion

            #region MSB

            MyNumericValueProp<byte> m_MSB;

            MyNumericValueProp<byte> MSB
            {
                get
                {
                    // The minimum keeps MSB above LSB but never above 39; example: LSB 5 gives a
                    // minimum of 6, LSB 38 or more gives 39.
                    return m_MSB ?? (m_MSB = new MyNumericValueProp<byte>(_("Configuration.SSIParam.MSB"), this)
                    {
                        Label = "Text_MSB",
                        HelpID = 15154,
                        MinValue = () => (LSB < 38 ? LSB + 1 : 39),
                        MaxValue = () => MSBMaxValue,
                        OnValueChanged = () =>
                        {
                            // When MSB no longer exceeds LSB, LSB falls back to 0 rather than
                            // following MSB down.
                            if (MSB <= LSB)
                            {
                                LSB.Value = (byte)0;
                            }
                        },
                    });
                }
            }

            /// <summary>
            /// 32 bits only when the block major version is at least 3 and the connection's
            /// selected firmware version is at least 1.3; otherwise 31.
            /// </summary>
            [PropertyDependancy(nameof(HardwareConnection), "Configuration.ChannelNo")]
            int SSIMaxPosValuePayloadLength => m_Block.MajorVersion >= 3 && HardwareConnection.SelectedFwVersion >= new Version(1, 3) ? 32 : 31;

            /// <summary>
            /// Upper bound for MSB, recomputed from frame length, LSB, connection and channel, the
            /// inputs listed in the attribute.
            /// </summary>
            [PropertyDependancy("Configuration.SSIParam.FrameLength", "Configuration.SSIParam.LSB", nameof(HardwareConnection), "Configuration.ChannelNo")]
            byte MSBMaxValue
            {
                get
                {
                    // Takes the tightest of three limits: 39, one below the frame length, and the
                    // highest bit a full payload starting at LSB can reach; example: frame 25, LSB
                    // 0, limit 31 gives min(39, 24, 30) = 24.
                    int value = Math.Min(39, Math.Min(FrameLength - 1, LSB + (SSIMaxPosValuePayloadLength - 1)));
                    // The result is never below 9; example: a 10-bit frame gives min(39, 9, …) =
                    // 9, which is also the floor.
                    return (byte)(value > 9 ? value : 9);
                }
            }
            #endregion

            #region Parity

            MyEnumProp<byte> m_Parity;

            MyEnumProp<byte> Parity
            {
                get
                {
                    // Stored values are 0, 1 and 2, shown under the text keys for none, even and
                    // odd.
                    return m_Parity ?? (m_Parity = new MyEnumProp<byte>(_("Configuration.SSIParam.Parity"), this)
                    {
                        Label = "Text_Parity",
                        HelpID = 15144,
                        Options = new Option[]
                        {
                            new Option(0, "Text_None_f"),
                            new Option(1, "Text_Even"),
                            new Option(2, "Text_Odd")
                        },
                    });
                }
            }
            #endregion

            /// <summary>
            /// Backing fields for the remaining properties listed in Props; like the fields above,
            /// each starts as null.
            /// </summary>
            MyEnumProp<byte> m_BaudRate;
            MyEnumProp<byte> m_MonoflopTime;
            MyEnumProp<bool> m_CodeType;
            MyProp<bool> m_InvertDirection;
            MyEnumProp<byte> m_FunctionDI0;
            MyEnumProp<byte> m_FunctionDI1;
            MyEnumProp<byte> m_FiltertimeDI;
            IMyProp m_FrequencyCapture;
            IMyProp m_FrequencyCapture_DI0;
            IMyProp m_FrequencyCapture_DI1;
            MyEnumProp<byte> m_EdgeSelection0;
            MyEnumProp<byte> m_EdgeSelection1;
            MyEnumProp<byte> m_OperatingMode;
            MyEnumProp<byte> m_SetOutput0;
            MyEnumProp<byte> m_SetOutput1;
            MyNumericValueProp<int> m_ReferenceValue0;
            MyNumericValueProp<int> m_ReferenceValue1;
            MyNumericValueProp<int> m_ReferenceValue0_1;
            MyNumericValueProp<int> m_ReferenceValue1_1;
            MyNumericValueProp<float> m_ReferenceValue0_M;
            MyNumericValueProp<float> m_ReferenceValue1_M;
            MyNumericValueProp<float> m_ReferenceValue0_M_1;
            MyNumericValueProp<float> m_ReferenceValue1_M_1;
            MyEnumProp<byte> m_CountingDirection0;
            MyEnumProp<byte> m_CountingDirection1;
            MyScaledValueProp<ushort> m_PulseDuration0;
            MyScaledValueProp<ushort> m_PulseDuration1;
            MyEnumProp<bool> m_SubstituteValDQ0;
            MyEnumProp<bool> m_SubstituteValDQ1;
            MyNumericValueProp<byte> m_Hysteresis;
            MyVirtualProp<MultiLanguageString> m_PlcSetLabelDQ0;
            MyVirtualProp<MultiLanguageString> m_PlcResetLabelDQ0;
            MyVirtualProp<MultiLanguageString> m_PlcSetLabelDQ1;
            MyVirtualProp<MultiLanguageString> m_PlcResetLabelDQ1;
            MyVirtualProp<String> m_PulseDurationSymbolDQ0CountingUp;
            MyVirtualProp<String> m_PulseDurationSymbolDQ0CountingDown;
            MyVirtualProp<String> m_PulseDurationSymbolDQ1CountingUp;
            MyVirtualProp<String> m_PulseDurationSymbolDQ1CountingDown;
            IMyProp m_ValueAxisLabel;
            IMyProp m_BehaviorDQ0Image;
            IMyProp m_BehaviorDQ1Image;
            MyVirtualProp<Int32> m_UpperCountingLimit;
            MyVirtualProp<Int32> m_LowerCountingLimit;
            MyEnumProp<byte> m_SelectValue;
            MyNumericValueProp<int> m_UpdateTime;
            MyEnumProp<byte> m_SpeedUnit;
            MyNumericValueProp<ushort> m_IncrementsRev;
        }
    }
}
