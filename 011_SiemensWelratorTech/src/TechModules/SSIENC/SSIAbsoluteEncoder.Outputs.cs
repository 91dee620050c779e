/*
 * Builds, on first use, the editor properties of the SSI encoder's two digital outputs: the
 * function, counting direction and pulse duration of each output, and the reference values they
 * compare against. Each getter creates its property once through a factory that takes the output
 * index or member name, and keeps it in a backing field, so later reads return the same object.
 * The output function drives the rest: changing it resets that output's direction, and its current
 * value decides whether the direction and pulse duration can be edited. The operating mode decides
 * which function options are offered, and whether the integer position reference values or the
 * float measured ones are shown.
 */
using System;
using Siemens.Welrator.Tech.TmBase.Model;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
    internal partial class SSIAbsoluteEncoder : AbstractTfObject
    {
        /// <summary>
        /// The digital outputs and the reference values they compare against. The output functions
        /// and directions are the codes of <see cref="ConfigStructure.BehaviorDQ"/>; the functions
        /// 3 and 5 and the counting direction belong to the position value (operating mode 1),
        /// function 6 to the measured value (mode 2).
        /// </summary>
        private partial class Configuration
        {
            /// <summary>
            /// Created on the first read and cached. Index 0 binds it to
            /// Configuration.BehaviorDQ0.SetOutput, and index 1 binds SetOutput1 to BehaviorDQ1.
            /// </summary>
            MyEnumProp<byte> SetOutput0 => m_SetOutput0 ?? (m_SetOutput0 = CreateSetOutput(0));

            MyEnumProp<byte> SetOutput1 => m_SetOutput1 ?? (m_SetOutput1 = CreateSetOutput(1));

            /// <summary>
            /// Option texts carry the output index, so output 1 lists
            /// Text_Between_Reference_Value1_And_Upper_Limit, for example. An option with a
            /// condition is offered only while that condition holds: the pulse and PLC-set
            /// functions in position mode, and the outside-both-values function in measure mode.
            /// </summary>
            private MyEnumProp<byte> CreateSetOutput(int index)
            {
                // The reset in OnValueChanged reads the direction through its getter, so it
                // creates the direction property if nothing has read it yet.
                return new MyEnumProp<byte>(_($"Configuration.BehaviorDQ{index}.SetOutput"), this)
                {
                    Label = "Text_Set_Output",
                    Options = new[]
                    {
                        new Option(ConfigStructure.BehaviorDQ.SetOutput.FromPLC, "Text_Use_as_Digital_Output_For_PLC"),
                        new Option(ConfigStructure.BehaviorDQ.SetOutput.AboveRefVal, $"Text_Between_Reference_Value{index}_And_Upper_Limit"),
                        new Option(ConfigStructure.BehaviorDQ.SetOutput.BelowRefVal, $"Text_Between_Reference_Value{index}_And_Lower_Limit"),
                        new Option(ConfigStructure.BehaviorDQ.SetOutput.ForPulseDurationAtRefVal, $"Text_For_Pulse_Daration_At_Reference_Value{index}", () => OperatingMode == ConfigStructure.OperatingMode.PosInput),
                        new Option(ConfigStructure.BehaviorDQ.SetOutput.BetweenRefValues, "Text_Between_Reference_Values_0_And_1"),
                        new Option(ConfigStructure.BehaviorDQ.SetOutput.AfterSetPlc2RefVal, $"Text_After_Set_Command_From_PLC_To_Reference_Value{index}", () => OperatingMode == ConfigStructure.OperatingMode.PosInput),
                        new Option(ConfigStructure.BehaviorDQ.SetOutput.OutsideRefValues, "Text_Outside_Reference_Values_0_And1", () => OperatingMode == ConfigStructure.OperatingMode.Measure)
                    },
                    // A new function starts with the default direction.
                    OnValueChanged = () => (index == 0 ? CountingDirection0 : CountingDirection1).Reset()
                };
            }

            MyEnumProp<byte> CountingDirection0 => m_CountingDirection0 ?? (m_CountingDirection0 = CreateCountingDirection(0));

            MyEnumProp<byte> CountingDirection1 => m_CountingDirection1 ?? (m_CountingDirection1 = CreateCountingDirection(1));

            /// <summary>
            /// Editing needs position mode and one of the two functions, checked against the same
            /// output's function. In measure mode the direction stays disabled whatever function is
            /// chosen.
            /// </summary>
            private MyEnumProp<byte> CreateCountingDirection(int index)
            {
                // The first branch is cast to an expression tree so that the conditional has a
                // type, and the other branch's lambda converts to that same type.
                return new MyEnumProp<byte>(_($"Configuration.BehaviorDQ{index}.CountingDirection"), this)
                {
                    Label = "Text_Counting_Direction",
                    // The direction only matters for the pulse and the PLC-set functions of the
                    // position value. The conditions name the outputs' properties directly, so that
                    // their dependencies are found.
                    Enable = index == 0
                        ? (System.Linq.Expressions.Expression<Func<bool>>)(() => OperatingMode == ConfigStructure.OperatingMode.PosInput && (SetOutput0 == ConfigStructure.BehaviorDQ.SetOutput.ForPulseDurationAtRefVal || SetOutput0 == ConfigStructure.BehaviorDQ.SetOutput.AfterSetPlc2RefVal))
                        : () => OperatingMode == ConfigStructure.OperatingMode.PosInput && (SetOutput1 == ConfigStructure.BehaviorDQ.SetOutput.ForPulseDurationAtRefVal || SetOutput1 == ConfigStructure.BehaviorDQ.SetOutput.AfterSetPlc2RefVal),
                    Options = new[]
                    {
                        new Option(ConfigStructure.BehaviorDQ.Direction.Up, "Text_Counting_Up"),
                        new Option(ConfigStructure.BehaviorDQ.Direction.Down, "Text_Counting_Down"),
                        new Option(ConfigStructure.BehaviorDQ.Direction.Any, "Text_Any")
                    }
                };
            }

            MyScaledValueProp<ushort> PulseDuration0 => m_PulseDuration0 ?? (m_PulseDuration0 = CreatePulseDuration(0));

            MyScaledValueProp<ushort> PulseDuration1 => m_PulseDuration1 ?? (m_PulseDuration1 = CreatePulseDuration(1));

            /// <summary>
            /// Unlike the direction, the pulse duration is enabled by the pulse function alone,
            /// without checking the operating mode. The stored ushort and the shown milliseconds
            /// are related through the scale factor 0.1.
            /// </summary>
            private MyScaledValueProp<ushort> CreatePulseDuration(int index)
            {
                return new MyScaledValueProp<ushort>(_($"Configuration.BehaviorDQ{index}.PulseDuration"), this)
                {
                    Label = "Text_Pulse_Duration",
                    Unit = "Text_Unit_ms",
                    ScaleFactor = 0.1,
                    Enable = index == 0
                        ? (System.Linq.Expressions.Expression<Func<bool>>)(() => SetOutput0 == ConfigStructure.BehaviorDQ.SetOutput.ForPulseDurationAtRefVal)
                        : () => SetOutput1 == ConfigStructure.BehaviorDQ.SetOutput.ForPulseDurationAtRefVal,
                };
            }

            /// <summary>
            /// The reference values of the position value lie within the counting limits.
            /// </summary>
            MyNumericValueProp<int> ReferenceValue0 => m_ReferenceValue0 ?? (m_ReferenceValue0 = CreateReferenceValue(ConfigStructure.Values.Reference0, "Text_Reference_Value0"));

            MyNumericValueProp<int> ReferenceValue1 => m_ReferenceValue1 ?? (m_ReferenceValue1 = CreateReferenceValue(ConfigStructure.Values.Reference1, "Text_Reference_Value1"));

            /// <summary>
            /// The limits are lambdas, so the allowed range follows the counting limits current
            /// when it is asked for, not those at creation. The casts give the limits the
            /// property's int type.
            /// </summary>
            private MyNumericValueProp<int> CreateReferenceValue(string name, string label)
            {
                return new MyNumericValueProp<int>(_(name), this)
                {
                    Label = label,
                    Visible = () => OperatingMode == ConfigStructure.OperatingMode.PosInput,
                    MinValue = () => (int)LowerCountingLimit,
                    MaxValue = () => (int)UpperCountingLimit
                };
            }

            /// <summary>
            /// The same reference values shown a second time, on the page of the other output.
            /// </summary>
            MyNumericValueProp<int> ReferenceValue0_1 => m_ReferenceValue0_1 ?? (m_ReferenceValue0_1 = ReferenceValue0.Clone<MyNumericValueProp<int>>(ConfigStructure.Values.Reference0 + "_1"));

            /// <summary>
            /// Reading a copy first creates its source through the source's getter. The copy
            /// carries the source's name with _1 appended.
            /// </summary>
            MyNumericValueProp<int> ReferenceValue1_1 => m_ReferenceValue1_1 ?? (m_ReferenceValue1_1 = ReferenceValue1.Clone<MyNumericValueProp<int>>(ConfigStructure.Values.Reference1 + "_1"));

            /// <summary>
            /// The reference values of the measured value.
            /// </summary>
            MyNumericValueProp<float> ReferenceValue0_M => m_ReferenceValue0_M ?? (m_ReferenceValue0_M = CreateMeasuredReferenceValue(ConfigStructure.Values.Reference0_M, "Text_Reference_Value0"));

            MyNumericValueProp<float> ReferenceValue1_M => m_ReferenceValue1_M ?? (m_ReferenceValue1_M = CreateMeasuredReferenceValue(ConfigStructure.Values.Reference1_M, "Text_Reference_Value1"));

            /// <summary>
            /// Measured reference values are float, shown only in measure mode, and get no minimum
            /// or maximum here.
            /// </summary>
            private MyNumericValueProp<float> CreateMeasuredReferenceValue(string name, string label)
            {
                return new MyNumericValueProp<float>(_(name), this)
                {
                    Label = label,
                    Visible = () => OperatingMode == ConfigStructure.OperatingMode.Measure
                };
            }

            /// <summary>
            /// Like the position values, these copies for the other output's page are cloned from
            /// the measured originals under the name plus _1.
            /// </summary>
            MyNumericValueProp<float> ReferenceValue0_M_1 => m_ReferenceValue0_M_1 ?? (m_ReferenceValue0_M_1 = ReferenceValue0_M.Clone<MyNumericValueProp<float>>(ConfigStructure.Values.Reference0_M + "_1"));

            MyNumericValueProp<float> ReferenceValue1_M_1 => m_ReferenceValue1_M_1 ?? (m_ReferenceValue1_M_1 = ReferenceValue1_M.Clone<MyNumericValueProp<float>>(ConfigStructure.Values.Reference1_M + "_1"));
        }
    }
}
