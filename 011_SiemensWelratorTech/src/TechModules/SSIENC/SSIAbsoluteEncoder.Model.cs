/*
 * Models an SSI absolute encoder's configuration and diagnostics as bindable properties.
 * ChannelNoProp and HardwareInterfaceProp check a proposed channel or hardware module against a
 * shared HardwareConnection. For channel 0 or 1, when that connection reports an inconsistent
 * configuration, they show a synchronize dialog and accept the change only on OK.
 * HardwareInterfaceProp and HardwareConnectionProp turn the base PropertyChanged event into their
 * own Changed event, but only while someone is subscribed. The counting limits come from the MSB
 * and LSB bit positions, and several measuring properties are enabled or visible depending on
 * SelectValue or OperatingMode. The Values properties are built on first access and cached in
 * fields, and Dispose releases every disposable property in Props.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Tech.TechModules.HardwareInterface;
using Siemens.Welrator.Tech.TechModules.HardwareInterface.ObjectPicker;
using Siemens.Welrator.Tech.TmBase;
using Siemens.Welrator.Tech.TmBase.DataBinding;
using Siemens.Welrator.Tech.TmBase.Model;
using Siemens.Welrator.Tech.TmBase.Property;
using Siemens.Welrator.Tech.TmBase.Spl;
using Siemens.Welrator.Tech.TmBase.Utilities;
using PropertyChangedEventArgs = Siemens.Welrator.Tech.TmBase.Model.PropertyChangedEventArgs;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
    /// <summary>
    /// SSI Absolute Encoder
    /// </summary>
    internal partial class SSIAbsoluteEncoder : AbstractTfObject
    {
        #region Model

        /// <summary>
        /// Class holding the configuration parameters of SSI.
        /// </summary>
        private partial class Configuration : ITfPropertyContainer, IDisposable
        {
            /// <summary>
            /// Cached delegate that always returns true; being static, every Configuration instance
            /// shares the one object.
            /// </summary>
            private static readonly Func<bool> TRUE = () => true;

            /// <summary>
            /// Expression tree that always yields false; unlike a plain delegate, it can be
            /// inspected or compiled by whoever receives it.
            /// </summary>
            private static readonly System.Linq.Expressions.Expression<Func<bool>> FALSE = () => false;

            #region Channel Selection

            /// <summary>
            /// Gets the channel no property.
            /// </summary>
            /// <value>The channel no property.</value>
            internal class ChannelNoProp : MyEnumProp<short>, IPropertyValidateValue, IValueChangeObserver
            {
                /// <summary>
                /// Logical address of the hardware object
                /// </summary>
                private readonly HardwareConnection m_HwConnection;

                /// <summary>
                /// Initializes a new instance of the ChannelNoProp class.
                /// </summary>
                /// <param name="tfProperty"></param>
                /// <param name="context"></param>
                /// <param name="hwConnection"></param>
                public ChannelNoProp(ITfProperty tfProperty, ITfPropertyContainer context, HardwareConnection hwConnection) : base(tfProperty, context)
                {
                    // The same connection serves both the change condition and ValidateValue, so
                    // both judge a channel against the same hardware state.
                    m_HwConnection = hwConnection;
                    // Registers ChannelChangeCondition with the base property as the check that a
                    // new channel value must pass.
                    ValueChangeCondition = ChannelChangeCondition;
                }

                /// <summary>
                /// Channel change condition
                /// </summary>
                /// <param name="newValue"></param>
                /// <returns></returns>
                private bool ChannelChangeCondition(object newValue)
                {
                    // Any value other than a short 0 or 1 passes at once, so for example 2 is
                    // accepted without asking the hardware. For 0 or 1 the change passes if the
                    // configuration is consistent for that channel. Otherwise the synchronize
                    // dialog is shown and only OK allows it. Short-circuiting means the dialog
                    // appears only when both earlier tests fail, and the double cast is reached
                    // only for a boxed short, so the unboxing cannot throw.
                    return !(object.Equals(newValue, (short)0) || object.Equals(newValue, (short)1)) ||
                           m_HwConnection.IsConfigurationConsistent((int)(short)newValue) ||
                           Feedback.ShowSynchronizeChannelDialog() == Feedback.DialogResult.Ok;
                }

                /// <summary>
                /// Validates the value
                /// </summary>
                /// <param name="inputValue"></param>
                /// <param name="typeContext"></param>
                /// <param name="cultureInfo"></param>
                /// <param name="errorInfo"></param>
                /// <returns></returns>
                public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
                {
                    // While online, every value is accepted without any hardware or enum checks.
                    if (IsOnline)
                    {
                        return true;
                    }

                    // Hardware checks run only for a short; any other input goes straight to the
                    // generic enum validation below.
                    if (inputValue is short)
                    {
                        var channelNo = (short)inputValue;
                        if (!this.m_HwConnection.IsChannelApplicableToTO(channelNo))
                        {
                            // The error is recorded in errorInfo while the method still returns
                            // true, so callers must read errorInfo rather than rely on the return
                            // value.
                            errorInfo.SetError("Text_Select_Channel");
                            return true;
                        }
                        // A null name means no other technology object is using this channel.
                        var technologyObject = this.m_HwConnection.GetNameOfFirstOtherTOUsingChannel(channelNo);

                        if (technologyObject != null)
                        {
                            errorInfo.SetError("Text_Channel_Already_Used_By", technologyObject);
                            return true;
                        }

                        // Consistency is only checked while the connection is established; a
                        // disconnected configuration skips this step.
                        if (m_HwConnection.Connected && !m_HwConnection.IsConfigurationConsistent())
                        {
                            errorInfo.SetError("Text_Configuration_Inconsistent");
                            return true;
                        }
                    }

                    // Reached when no hardware error was found or the input was not a short; the
                    // option-based enum validation decides the result.
                    return EnumPropertyValidation.ValidateValue(inputValue, typeContext, cultureInfo, errorInfo);
                }

                /// <summary>
                /// Raises a ChangeType.All change so observers re-read every aspect of the
                /// property, not just its value.
                /// </summary>
                public void Invalidate()
                {
                    FireChanged(ChangeType.All);
                }
            }

            #endregion Channel Selection

            #region HardwareInterface

            /// <summary>
            /// Gets the hardware interface property.
            /// </summary>
            /// <value>The hardware interface property.</value>
            internal class HardwareInterfaceProp : LaddrObjectPicker, IMyProp
            {
                /// <summary>
                /// Logical address of the hardware object
                /// </summary>
                private readonly HardwareConnection m_HwConnection;

                /// <summary>
                /// The base picker is bound to the "Configuration.Module" property and uses a
                /// picker context on the block's core object. It stores its selection through an
                /// adapter on "Configuration.HWID", with the online flag passed for both adapter
                /// arguments.
                /// </summary>
                public HardwareInterfaceProp(TfBlock dataBlock, bool online, HardwareConnection hwConnection) 
                    : base("Configuration.Module", new TmObjectPickerContext(dataBlock.CoreObject), dataBlock.CoreObject, dataBlock.CreatePropertyAdapter("Configuration.HWID", online, online))
                {
                    // Kept for CanSet, which compares candidate modules against the object
                    // currently connected.
                    m_HwConnection = hwConnection;
                }

                /// <summary>
                /// Gets the properties name.
                /// </summary>
                /// <returns></returns>
                public string Name
                {
                    get { return PropertyName; }
                }

                /// <summary>
                /// Gets or sets the value.
                /// </summary>
                /// <returns></returns>
                public object Value
                {
                    get { return PropertyValue; }
                    // If the new value equals the current one, nothing is written and
                    // OnValueChanged is not raised, so repeated assignments cause no extra
                    // notifications; the converted view object from the comparison is discarded.
                    set
                    {
                        IBrowsable convertModelToViewObject;
                        if (IsNewValueEqualToCurrentValue(value, out convertModelToViewObject))
                        {
                            return;
                        }

                        // The value is written first and the callback runs afterwards, so a
                        // callback that reads Value sees the new selection.
                        SetValueWithoutCommand(value);
                        OnValueChanged?.Invoke();
                    }
                }

                /// <summary>
                /// Sets the value.
                /// </summary>
                /// <param name="newValue">The new value.</param>
                /// <returns></returns>
                public void SetValue(object newValue)
                {
                    // Goes through the Value setter so the same equality short-circuit and
                    // callback apply.
                    Value = newValue;
                }

                /// <summary>
                /// Gets the label.
                /// </summary>
                /// <returns></returns>
                public string Label
                {
                    // Returns a text key for the label rather than display text.
                    get { return "Text_Hardware_Interface"; }
                }

                /// <summary>
                /// Gets the unit.
                /// </summary>
                /// <returns></returns>
                public string Unit
                {
                    // A module selection has no physical unit.
                    get { return null; }
                }

                public int HelpID
                {
                    // Same help ID as HardwareConnectionProp, so both entries open the same help
                    // topic.
                    get { return 15008; }
                }

                public bool Visible
                {
                    get { return true; }
                }

                /// <summary>
                /// Invoked only after the Value setter has actually written a different value.
                /// </summary>
                public System.Action OnValueChanged { get; set; }

                /// <summary>
                /// Holds the external subscribers; its being null is what decides whether the base
                /// PropertyChanged hookup exists.
                /// </summary>
                event EventHandler<PropertyChangedEventArgs> m_Changed;

                public event EventHandler<PropertyChangedEventArgs> Changed
                {
                    // The first subscriber attaches OnPropertyChanged to the base event and later
                    // ones only join m_Changed. For example, adding A and then B hooks the base
                    // event once, removing A leaves it hooked, and removing B unhooks it.
                    add
                    {
                        if (m_Changed == null)
                        {
                            PropertyChanged += OnPropertyChanged;
                        }
                        m_Changed += value;
                    }
                    remove
                    {
                        m_Changed -= value;
                        if (m_Changed == null)
                        {
                            PropertyChanged -= OnPropertyChanged;
                        }
                    }
                }

                /// <summary>
                /// Handles the PropertyChanged event by firing a Changed event.
                /// </summary>
                private void OnPropertyChanged(object sender, PropertyAdapterUpdateEventArgs propertyAdapterUpdateEventArgs)
                {
                    // Translates a property adapter update into this property's Changed event.
                    FireChanged();
                }

                /// <summary>
                /// Raises the Changed event.
                /// </summary>
                private void FireChanged()
                {
                    // Every change is reported as ChangeType.All, since the adapter update carries
                    // no finer detail that is used here.
                    m_Changed?.Invoke(this, new PropertyChangedEventArgs(ChangeType.All));
                }

                public System.Type Type
                {
                    get { return PropertyType; }
                }

                public object DefaultValue
                {
                    get { return null; }
                }

                public bool CanSet(object newValue)
                {
                    // Accepts either a Submodule, whose ConfigObject is used, or an IConfigBase
                    // directly. A Submodule with a null ConfigObject falls through to the direct
                    // cast, which yields null.
                    var configBase = ((newValue as Submodule)?.ConfigObject) ?? newValue as IConfigBase;

                    // Null and the hardware object already connected are rejected, so reselecting
                    // the same module never counts as a change.
                    if (configBase == null || configBase == m_HwConnection.HardwareObject)
                    {
                        return false;
                    }

                    // Mirrors ChannelChangeCondition with channel 0 fixed. The change is allowed
                    // if the module is not a single free channel, or its configuration on channel
                    // 0 is consistent, or the user confirms the synchronize dialog.
                    return !this.m_HwConnection.IsSingleChannelFreeToUse(configBase)
                           || this.m_HwConnection.IsConfigurationConsistent(configBase, 0)
                           || Feedback.ShowSynchronizeChannelDialog() ==
                           Feedback.DialogResult.Ok;
                }
            }

            /// <summary>
            /// Gets the hardware connection property.
            /// </summary>
            /// <value>The hardware connection property.</value>
            private class HardwareConnectionProp : HardwareConnection, IMyProp, IValueChangeObserver
            {
                /// <summary>
                /// All connection state and behaviour come from HardwareConnection; this class only
                /// adds the IMyProp and observer surface.
                /// </summary>
                public HardwareConnectionProp(HardwareConnectionConfiguration configuration) : base(configuration)
                {
                }

                /// <summary>
                /// Gets the properties name.
                /// </summary>
                /// <returns></returns>
                public string Name
                {
                    get { return PropertyName; }
                }

                /// <summary>
                /// Gets or sets the value.
                /// </summary>
                /// <returns></returns>
                public object Value
                {
                    get { return PropertyValue; }
                    // Unlike HardwareInterfaceProp, there is no equality check and no
                    // OnValueChanged callback; every assignment is written.
                    set { SetValueWithoutCommand(value); }
                }

                /// <summary>
                /// Sets the value.
                /// </summary>
                /// <param name="newValue">The new value.</param>
                /// <returns></returns>
                public void SetValue(object newValue)
                {
                    Value = newValue;
                }

                /// <summary>
                /// Gets the label.
                /// </summary>
                /// <returns></returns>
                public string Label
                {
                    // No label, so there is no caption text for this property.
                    get { return null; }
                }

                /// <summary>
                /// Gets the unit.
                /// </summary>
                /// <returns></returns>
                public string Unit
                {
                    get { return null; }
                }

                public int HelpID
                {
                    get { return 15008; }
                }

                public bool Visible
                {
                    get { return true; }
                }

                /// <summary>
                /// Same lazy pattern as HardwareInterfaceProp: the base PropertyChanged is hooked
                /// only while m_Changed has subscribers.
                /// </summary>
                event EventHandler<PropertyChangedEventArgs> m_Changed;

                public event EventHandler<PropertyChangedEventArgs> Changed
                {
                    add
                    {
                        if (m_Changed == null)
                        {
                            PropertyChanged += OnPropertyChanged;
                        }
                        m_Changed += value;
                    }
                    remove
                    {
                        m_Changed -= value;
                        if (m_Changed == null)
                        {
                            PropertyChanged -= OnPropertyChanged;
                        }
                    }
                }

                /// <summary>
                /// Handles the PropertyChanged event by firing a Changed event.
                /// </summary>
                private void OnPropertyChanged(object sender, PropertyAdapterUpdateEventArgs propertyAdapterUpdateEventArgs)
                {
                    // Adapter updates and explicit invalidation share one path, so both raise the
                    // same ChangeType.All notification.
                    Invalidate();
                }

                public System.Type Type
                {
                    get { return PropertyType; }
                }

                public object DefaultValue
                {
                    get { return null; }
                }

                public void Invalidate()
                {
                    // Also called directly through IValueChangeObserver when other code wants
                    // listeners to refresh this connection.
                    m_Changed?.Invoke(this, new PropertyChangedEventArgs(ChangeType.All));
                }

                public bool CanSet(object newValue)
                {
                    // Any value is accepted; no hardware or dialog checks are made for the
                    // connection itself.
                    return true;
                }
            }
            #endregion

            #region Values

            /// <summary>
            /// Enum property whose options are every byte from minValue to maxValue, each labelled
            /// with its decimal text, and which also reports these bounds as an inclusive range
            /// through IValueRangeData.
            /// </summary>
            private class RangeEnumProp : MyEnumProp<byte>, IValueRangeData
            {
                public RangeEnumProp(ITfProperty tfProperty, ITfPropertyContainer context, byte minValue,
                    byte maxValue) : base(tfProperty, context)
                {
                    MinValue = minValue;
                    MaxValue = maxValue;
                    // For example, minValue 0 and maxValue 3 give four options with values 0 to 3
                    // and labels "0" to "3".
                    Options = GetRangeValues(minValue, maxValue)
                                    .Select(i => new Option(i, i.ToString())).ToArray();
                }

                private static IEnumerable<byte> GetRangeValues(byte start, byte end)
                {
                    // Both ends are included; if start is greater than end, the sequence is empty.
                    for (byte i = start; i <= end; i++)
                    {
                        yield return i;
                    }
                }

                #region IValueRangeData Member

                /// <summary>
                /// The bounds are stored as boxed bytes, so comparisons against them must use byte
                /// values.
                /// </summary>
                public IComparable MinValue { get; }

                public IComparable MaxValue { get; }

                /// <summary>
                /// Both bounds are inclusive, matching the option list, which contains minValue and
                /// maxValue themselves.
                /// </summary>
                public bool MinExclusive
                {
                    get { return false; }
                }

                public bool MaxExclusive
                {
                    get { return false; }
                }

                #endregion
            }

            /// <summary>
            /// Derived from the bit span MSB - LSB + 1 and recomputed when either of the listed LSB
            /// or MSB paths changes. For example, MSB 12 and LSB 0 give 13 bits and a limit of
            /// 8191. A span below 1, or of 31 bits or more, gives Int32.MaxValue, because shifting
            /// 1 by 31 would produce a negative int.
            /// </summary>
            private MyVirtualProp<int> UpperCountingLimit
            {
                get
                {
                    return m_UpperCountingLimit ?? (m_UpperCountingLimit =
                        new MyVirtualProp<int>("Configuration.Values.UpperCountingLimit", this, () =>
                        {
                            var bitLength = MSB - LSB + 1;
                            return bitLength < 31 && bitLength >= 1
                                ? (1 << bitLength)-1
                                : Int32.MaxValue;
                        },
                        null, "Configuration.SSIParam.LSB", "Configuration.SSIParam.MSB")
                        {
                            Label = "Text_Upper_Couting_Limit",
                            HelpID = 15101,
                            Visible = () => OperatingMode == ConfigStructure.OperatingMode.PosInput
                        });
                }
            }

            /// <summary>
            /// Stays 0 unless MSB - LSB is 31 or more, that is 32 or more bits, when the full
            /// signed range down to Int32.MinValue is reported; for example, MSB 31 and LSB 0 give
            /// Int32.MinValue. Like the upper limit, it is shown only in position input mode.
            /// </summary>
            private MyVirtualProp<int> LowerCountingLimit
            {
                get
                {
                    return m_LowerCountingLimit ?? (m_LowerCountingLimit =
                        new MyVirtualProp<int>("Configuration.Values.LowerCountingLimit", this, () => ( MSB - LSB) >= 31 ?  Int32.MinValue : 0,
                        null, "Configuration.SSIParam.LSB", "Configuration.SSIParam.MSB")
                        {
                            Label = "Text_Lower_Counting_Limit",
                            HelpID = 15103,
                            Visible = () => OperatingMode == ConfigStructure.OperatingMode.PosInput
                        });
                }
            }

            /// <summary>
            /// The complete SSI frame option is offered only in position input mode; the other
            /// three are always available.
            /// </summary>
            private MyEnumProp<byte> SelectValue
            {
                get
                {
                    return m_SelectValue ?? (m_SelectValue = new MyEnumProp<byte>(_("Configuration.Measuring.SelectValue"), this)
                    {
                        Label = "Text_Additional_Feedback_Value",
                        HelpID = 15137,
                        Options = new Option[]
                    {
                        new Option(ConfigStructure.Measuring.SelectValue.Frequency, "Text_Frequency"),
                        new Option(ConfigStructure.Measuring.SelectValue.PeriodDuration, "Text_Period_Duration"),
                        new Option(ConfigStructure.Measuring.SelectValue.Velocity, "Text_Measure_Speed"),
                        new Option(ConfigStructure.Measuring.SelectValue.SSIFrame, "Text_Complete_SSI_Frame", () => OperatingMode == ConfigStructure.OperatingMode.PosInput)
                    }
                    });
                }
            }

            /// <summary>
            /// Disabled when the complete SSI frame is selected. The stored integer is limited to 0
            /// through 25000000, and ScaleFactor 0.001 relates it to the value shown in
            /// milliseconds.
            /// </summary>
            private MyNumericValueProp<int> UpdateTime
            {
                get
                {
                    return m_UpdateTime ?? (m_UpdateTime = new MyScaledValueProp<int>(_("Configuration.Measuring.UpdateTime"), this)
                    {
                        Label = "Text_Update_Time",
                        Unit = "Text_Unit_ms",
                        HelpID = 15138,
                        Enable = () => SelectValue != ConfigStructure.Measuring.SelectValue.SSIFrame,
                        MinValue = () => 0,
                        MaxValue = () => 25000000,
                        ScaleFactor = 0.001
                    });
                }
            }

            /// <summary>
            /// Codes 0 to 4 select the time base for speed values, from 1 ms to 60 s; the property
            /// is enabled only when velocity is the selected value.
            /// </summary>
            private MyEnumProp<byte> SpeedUnit
            {
                get
                {
                    return m_SpeedUnit ?? (m_SpeedUnit = new MyEnumProp<byte>(_("Configuration.Measuring.SpeedUnit"), this)
                    {
                        Label = "Text_Speed_Measurung_Unit",
                        HelpID = 15139,
                        Enable = () => SelectValue == ConfigStructure.Measuring.SelectValue.Velocity,
                        Options = new[] {
                        new Option(0, "Text_1ms"),
                        new Option(1, "Text_10ms"),
                        new Option(2, "Text_100ms"),
                        new Option(3, "Text_1s"),
                        new Option(4, "Text_60s")
                    }
                    });
                }
            }

            /// <summary>
            /// Enabled only for velocity measurement; at least one increment is required, and no
            /// maximum is set here.
            /// </summary>
            private MyNumericValueProp<ushort> IncrementsRev
            {
                get
                {
                    return m_IncrementsRev ?? (m_IncrementsRev = new MyNumericValueProp<ushort>(_("Configuration.Measuring.IncrementsRev"), this)
                    {
                        Label = "Text_Increments_Per_Revolution",
                        HelpID = 15140,
                        Enable = () => SelectValue == ConfigStructure.Measuring.SelectValue.Velocity,
                        MinValue = () => 1,
                    });
                }
            }

            /// <summary>
            /// Keeps LSB strictly below MSB where possible: for example, MSB 5 and LSB 7 reset LSB
            /// to 0. If MSB itself is 0, LSB becomes 0 and still equals it.
            /// </summary>
            private void ResetLsbIfNotBelowMsb()
            {
                if (MSB <= LSB)
                {
                    LSB.Value = 0;
                }
            }

            /// <summary>
            /// Returns the first edge selection to its default.
            /// </summary>
            private void ResetEdgeSelection0()
            { EdgeSelection0.Reset(); }

            /// <summary>
            /// Returns the second edge selection to its default.
            /// </summary>
            private void ResetEdgeSelection1()
            { EdgeSelection1.Reset(); }

            /// <summary>
            /// The cast assumes FrequencyCapture is a MyEnumProp&lt;bool&gt; and throws if it is
            /// not; OnValueChanged then re-runs its change handling.
            /// </summary>
            private void RefreshFrequencyCapture()
            { ((MyEnumProp<bool>)FrequencyCapture).OnValueChanged(); }

            /// <summary>
            /// Does the same as RefreshFrequencyCapture.
            /// </summary>
            private void RefreshFrequencyCaptureState()
            { ((MyEnumProp<bool>)FrequencyCapture).OnValueChanged(); }

            /// <summary>
            /// Re-runs the change handling of the first reference value without changing its value.
            /// </summary>
            private void RefreshReferenceValue0()
            { ReferenceValue0.OnValueChanged(); }

            /// <summary>
            /// Same formula as the UpperCountingLimit property: for example, MSB 7 and LSB 0 give 8
            /// bits and 255, while 31 or more bits, or a span below 1, give Int32.MaxValue.
            /// </summary>
            private int CalculateUpperCountingLimit()
            {
                var bitLength = MSB - LSB + 1;

                return bitLength < 31 && bitLength >= 1
                                ? (1 << bitLength)-1
                                : Int32.MaxValue;
            }

            /// <summary>
            /// Same rule as LowerCountingLimit: a difference of 31 or more gives Int32.MinValue,
            /// and anything smaller gives 0.
            /// </summary>
            private int CalculateLowerCountingLimit()
            {
                return MSB - LSB >= 31 ? Int32.MinValue : 0;
            }
            #endregion

            #region IDisposable Member
            /// <summary>
            /// Disposes the properties of the configuration class.
            /// </summary>
            public void Dispose()
            {
                // Only the properties in Props that implement IDisposable are disposed; the others
                // are skipped.
                foreach (IDisposable prop in Props.OfType<IDisposable>())
                {
                    prop.Dispose();
                }
            }
            #endregion
        }

        /// <summary>
        /// Class holding the diagnostics data of SSI
        /// </summary>
        private partial class Diagnostics : ITfPropertyContainer
        {
            /// <summary>
            /// Diagnostics keeps the data block and online flag, plus cached properties for the
            /// position, captured, measured and measuring values and a multi-language hint text.
            /// </summary>
            private readonly TfBlock m_Block;
            private readonly bool m_Online;
            private MyProp<int> m_PositionValue;
            private MyProp<int> m_CapturedValue;
            private MyProp<float> m_MeasuredValue;
            private MyProp<byte> m_MeasuringValue;
            private MyVirtualProp<MultiLanguageString> m_HintText;
        }

        #endregion Model
    }
}
