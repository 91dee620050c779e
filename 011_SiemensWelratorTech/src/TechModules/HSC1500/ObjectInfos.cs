/*
 * Defines the string names used for the HSC1500 block items, plus two lookup tables built from
 * those names. BlockItemNames is a tree of string constants. PropertyNamesMap translates a subset
 * of the Configuration names into strings prefixed with "Xdd.", and PropertyInfos gives a display
 * text id and a help id to a partly different subset. Both tables take their keys from the same
 * constants, so changing a constant's value changes every entry built from it at once. Both tables
 * are built once, when ObjectInfos is first accessed; readonly fixes only the references, so code
 * in the assembly can still change their contents.
 */
using System.Collections.Generic;
using Siemens.Welrator.Tech.Base.Model;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{

	// ReSharper disable InconsistentNaming
	static class ObjectInfos
	{
        /// <summary>
        /// Maps a Configuration item name to a string of the form "Xdd.&lt;name&gt;[]". For
        /// example, BehaviorDI1.FunctionDI ("Configuration.BehaviorDI1.FunctionDI") maps to
        /// "Xdd.SelectFunctionDI1[]". The target names do not always repeat the key's last segment:
        /// UpperCountingLimit maps to "Xdd.MaxValue[]" and SyncN maps to "Xdd.BehaviorN[]". The
        /// collection initializer calls Add for each pair, so a repeated key throws while the type
        /// is initialized, and every later use of ObjectInfos then fails with
        /// TypeInitializationException. Keys use the default string comparer, so matching is
        /// ordinal and case-sensitive.
        /// </summary>
        internal static readonly Dictionary<string, string> PropertyNamesMap = new Dictionary<string, string>
        {
            {BlockItemNames.Static.Configuration.OperatingMode, "Xdd.ManualOperatingMode[]"},
            {BlockItemNames.Static.Configuration.FiltertimeDI, "Xdd.FilterTimeDI[]"},
            {BlockItemNames.Static.Configuration.Hysteresis, "Xdd.HysteresisValue[]"},
            {BlockItemNames.Static.Configuration.CounterInputs.SensorType, "Xdd.SensorType[]"},
            {BlockItemNames.Static.Configuration.CounterInputs.SignalType, "Xdd.InputSignalType[]"},
            {BlockItemNames.Static.Configuration.CounterInputs.SignalEvaluation, "Xdd.SignalEvaluation[]"},
            {BlockItemNames.Static.Configuration.CounterInputs.SyncN, "Xdd.BehaviorN[]"},
            {BlockItemNames.Static.Configuration.CounterInputs.SyncOption, "Xdd.SyncOption[]"},
            {BlockItemNames.Static.Configuration.CounterInputs.FrequencyCapture, "Xdd.FrequencyCapture[]"},
            {BlockItemNames.Static.Configuration.CounterInputs.InterfaceStandard, "Xdd.InterfaceStandard[]"},
            {BlockItemNames.Static.Configuration.CounterInputs.FilterFrequency, "Xdd.FilterFrequencyInputs[]"},
            {BlockItemNames.Static.Configuration.CounterInputs.InvertDirection, "Xdd.InvertDirection[]"},
            {BlockItemNames.Static.Configuration.Values.UpperCountingLimit, "Xdd.MaxValue[]"},
            {BlockItemNames.Static.Configuration.Values.Reference1, "Xdd.ReferenceValue1[]"},
            {BlockItemNames.Static.Configuration.Values.Reference0, "Xdd.ReferenceValue0[]"},
            {BlockItemNames.Static.Configuration.Values.Reference1_M, "Xdd.ReferenceValue1Measuring[]"},
            {BlockItemNames.Static.Configuration.Values.Reference0_M, "Xdd.ReferenceValue0Measuring[]"},
            {BlockItemNames.Static.Configuration.Values.StartValue, "Xdd.StartValue[]"},
            {BlockItemNames.Static.Configuration.Values.LowerCountingLimit, "Xdd.MinValue[]"},
            {BlockItemNames.Static.Configuration.CounterBehavior.AtGateStart, "Xdd.BehaviorAtGateStart[]"},
            {BlockItemNames.Static.Configuration.CounterBehavior.AtLimit, "Xdd.BehaviorWhenLimitExceeded[]"},
            {BlockItemNames.Static.Configuration.CounterBehavior.SetValue, "Xdd.ResetToValueAtLimit[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI0.FunctionDI, "Xdd.SelectFunctionDI0[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI0.EdgeSelection, "Xdd.EdgeSelectionForCaptureDI0[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI0.LevelSelection, "Xdd.LevelSelectionDI0[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI0.CaptureEvent, "Xdd.CounterBehaviorForCaptureDI0[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI1.FunctionDI, "Xdd.SelectFunctionDI1[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI1.EdgeSelection, "Xdd.EdgeSelectionForCaptureDI1[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI1.LevelSelection, "Xdd.LevelSelectionDI1[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI1.CaptureEvent, "Xdd.CounterBehaviorForCaptureDI1[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI2.FunctionDI, "Xdd.SelectFunctionDI2[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI2.EdgeSelection, "Xdd.EdgeSelectionForCaptureDI2[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI2.LevelSelection, "Xdd.LevelSelectionDI2[]"},
            {BlockItemNames.Static.Configuration.BehaviorDI2.CaptureEvent, "Xdd.CounterBehaviorForCaptureDI2[]"},
            {BlockItemNames.Static.Configuration.BehaviorDQ0.SetOutput, "Xdd.SetOutputDO0[]"},
            {BlockItemNames.Static.Configuration.BehaviorDQ0.PulseDuration, "Xdd.PulseLenghtDO0[]"},
            {BlockItemNames.Static.Configuration.BehaviorDQ0.CountingDirection, "Xdd.CountingDirectionDO0[]"},
            {BlockItemNames.Static.Configuration.BehaviorDQ0.SubstituteValDQ, "Xdd.SubstitudeValueDO0[]"},
            {BlockItemNames.Static.Configuration.BehaviorDQ1.SetOutput, "Xdd.SetOutputDO1[]"},
            {BlockItemNames.Static.Configuration.BehaviorDQ1.PulseDuration, "Xdd.PulseLenghtDO1[]"},
            {BlockItemNames.Static.Configuration.BehaviorDQ1.CountingDirection, "Xdd.CountingDirectionDO1[]"},
            {BlockItemNames.Static.Configuration.BehaviorDQ1.SubstituteValDQ, "Xdd.SubstitudeValueDO1[]"},
            {BlockItemNames.Static.Configuration.Measuring.SelectValue, "Xdd.AdditionalFeedbackValue[]"},
            {BlockItemNames.Static.Configuration.Measuring.UpdateTime, "Xdd.UpdateTime[]"},
            {BlockItemNames.Static.Configuration.Measuring.SpeedUnit, "Xdd.SpeedMeasuringUnit[]"},
            {BlockItemNames.Static.Configuration.Measuring.IncrementsRev, "Xdd.IncrementsPerRevolution[]"}
        };

        /// <summary>
        /// Pairs an item name with a DisplayNameId text key and a numeric HelpId, in the order
        /// written here, which is not the order of the map above. Entries can share ids and differ
        /// only by Name: Reference0 and Reference0_M have the same DisplayNameId and HelpId, as do
        /// the three BehaviorDI entries of each kind. The last five entries use literal names equal
        /// to the Output constants, not the InputData ones: "CountValue" matches Output.CountValue
        /// but not InputData.CountValue ("InputData.CountValue"). The List does not reject
        /// duplicates, so a second entry with an existing Name would be added without any error.
        /// </summary>
        internal static readonly List<IRawPropertyDisplayInfo> PropertyInfos = new List<IRawPropertyDisplayInfo>
        {
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.OperatingMode, DisplayNameId = "Text_Comparison_Mode", HelpId = 15229},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.ChannelNo, DisplayNameId = "Text_Channel", HelpId = 15009},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.FiltertimeDI, DisplayNameId = "Text_Filter_Time", HelpId = 15119},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Hysteresis, DisplayNameId = "Text_Hysteresis", HelpId = 15310},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BasicParam.ReactionStop, DisplayNameId = "Text_Reaction_to_CPU_Stop", HelpId = 15002},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BasicParam.DiagnosticInterrupt, DisplayNameId = "Text_Activate_Diagnostic_Alarm", HelpId = 15005},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Values.UpperCountingLimit, DisplayNameId = "Text_Upper_Couting_Limit", HelpId = 15101},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Values.StartValue, DisplayNameId = "Text_Start_Value", HelpId = 15102},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Values.LowerCountingLimit, DisplayNameId = "Text_Lower_Counting_Limit", HelpId = 15103},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Values.Reference0, DisplayNameId = "Text_Reference_Value0", HelpId = 15124},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Values.Reference1, DisplayNameId = "Text_Reference_Value1", HelpId = 15125},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Values.Reference0_M, DisplayNameId = "Text_Reference_Value0", HelpId = 15124},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Values.Reference1_M, DisplayNameId = "Text_Reference_Value1", HelpId = 15125},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterInputs.SignalType, DisplayNameId = "Text_Signal_Type", HelpId = 15109},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterInputs.SignalEvaluation, DisplayNameId = "Text_Signal_Evaluation", HelpId = 15110},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterInputs.InvertDirection, DisplayNameId = "Text_Invert_Direction", HelpId = 15111},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterInputs.SensorType, DisplayNameId = "Text_Sensor_Type", HelpId = 15113},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterInputs.FilterFrequency, DisplayNameId = "Text_Filter_Frequency", HelpId = 15112},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterInputs.SyncN, DisplayNameId = "Text_Behavior_N", HelpId = 15114},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterInputs.SyncOption, DisplayNameId = "Text_Frequency_Sync", HelpId = 15115},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterInputs.FrequencyCapture, DisplayNameId = "Text_Frequency_Capture", HelpId = 15339},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterInputs.InterfaceStandard, DisplayNameId = "Text_Interface_Standard", HelpId = 15156},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterBehavior.AtLimit, DisplayNameId = "Text_Behavior_When_Limit_Exceeded", HelpId = 15104},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterBehavior.SetValue, DisplayNameId = "Text_How_Reset_Counter_When_Limit_Exceeded", HelpId = 15105},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.CounterBehavior.AtGateStart, DisplayNameId = "Text_Behavior_At_Gatestart", HelpId = 15106},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI0.FunctionDI, DisplayNameId = "Text_Select_Function_DI", HelpId = 15117},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI1.FunctionDI, DisplayNameId = "Text_Select_Function_DI", HelpId = 15117},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI2.FunctionDI, DisplayNameId = "Text_Select_Function_DI", HelpId = 15117},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI0.LevelSelection, DisplayNameId = "Text_Level_Selection", HelpId = 15120},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI1.LevelSelection, DisplayNameId = "Text_Level_Selection", HelpId = 15120},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI2.LevelSelection, DisplayNameId = "Text_Level_Selection", HelpId = 15120},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI0.EdgeSelection, DisplayNameId = "Text_Select_Edge_For_Capture", HelpId = 15121},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI1.EdgeSelection, DisplayNameId = "Text_Select_Edge_For_Capture", HelpId = 15121},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI2.EdgeSelection, DisplayNameId = "Text_Select_Edge_For_Capture", HelpId = 15121},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI0.CaptureEvent, DisplayNameId = "Text_Behavior_Of_Counter_Value_For_Capture", HelpId = 15122},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI1.CaptureEvent, DisplayNameId = "Text_Behavior_Of_Counter_Value_For_Capture", HelpId = 15122},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDI2.CaptureEvent, DisplayNameId = "Text_Behavior_Of_Counter_Value_For_Capture", HelpId = 15122},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDQ0.SetOutput, DisplayNameId = "Text_Set_Output", HelpId = 15123},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDQ1.SetOutput, DisplayNameId = "Text_Set_Output", HelpId = 15123},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDQ0.CountingDirection, DisplayNameId = "Text_Counting_Direction", HelpId = 15126},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDQ1.CountingDirection, DisplayNameId = "Text_Counting_Direction", HelpId = 15126},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDQ0.PulseDuration, DisplayNameId = "Text_Pulse_Duration", HelpId = 15127},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDQ1.PulseDuration, DisplayNameId = "Text_Pulse_Duration", HelpId = 15127},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDQ0.SubstituteValDQ, DisplayNameId = "Text_Substitute_Value_For_DO0", HelpId = 15003},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.BehaviorDQ1.SubstituteValDQ, DisplayNameId = "Text_Substitute_Value_For_DO1", HelpId = 15004},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Module, DisplayNameId = "Text_Hardware_Interface", HelpId = 15008},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Measuring.SelectValue, DisplayNameId  ="Text_Specify_Additional_Feedback_Value", HelpId = 15137},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Measuring.UpdateTime, DisplayNameId  ="Text_Update_Time", HelpId = 15138},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Measuring.SpeedUnit, DisplayNameId  ="Text_Speed_Measurung_Unit", HelpId = 15139},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.Configuration.Measuring.IncrementsRev, DisplayNameId  = "Text_Increments_Per_Revolution", HelpId = 15140},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.LpError, DisplayNameId = "Text_LP_ERROR", HelpId = 15202},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.EncError, DisplayNameId = "Text_ENC_ERROR", HelpId = 15201},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.LError, DisplayNameId = "Text_L_ERROR", HelpId = 15200},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.CommActive, DisplayNameId = "Text_COMM_ACTIVE", HelpId = 15219},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.Gate, DisplayNameId = "Text_STS_GATE", HelpId = 15203},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.Counting, DisplayNameId = "Text_STS_CNT", HelpId = 15204},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.Direction, DisplayNameId = "Text_STS_DIR", HelpId = 15205},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.DI0, DisplayNameId = "Text_STS_DI0", HelpId = 15206},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.DI1, DisplayNameId = "Text_STS_DI1", HelpId = 15207},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.DI2, DisplayNameId = "Text_STS_DI2", HelpId = 15208},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.DQ0, DisplayNameId = "Text_STS_DQ0", HelpId = 15209},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.DQ1, DisplayNameId = "Text_STS_DQ1", HelpId = 15210},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.Measurement, DisplayNameId = "Text_STS_M_INTERVAL", HelpId = 15211},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.Compare0, DisplayNameId = "Text_EVENT_CMP0", HelpId = 15212},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.Compare1, DisplayNameId = "Text_EVENT_CMP1", HelpId = 15213},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.Overflow, DisplayNameId = "Text_STS_OFLW", HelpId = 15214},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.Underflow, DisplayNameId = "Text_STS_UFLW", HelpId = 15215},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.Sync, DisplayNameId = "Text_STS_SYN", HelpId = 15216},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.ZeroCrossing, DisplayNameId = "Text_STS_ZERO", HelpId = 15217},
            new RawPropertyDisplayInfo {Name = BlockItemNames.Static.InputData.FeedbackSignals.Capture, DisplayNameId = "Text_STS_CAP", HelpId = 15218},
            new RawPropertyDisplayInfo {Name = "Error", DisplayNameId = "Text_Error", HelpId = 15220},
            new RawPropertyDisplayInfo {Name = "ErrorID", DisplayNameId = "Text_ErrorID", HelpId = 15221},
            new RawPropertyDisplayInfo {Name = "CountValue", DisplayNameId = "Text_Counter_Value", HelpId = 15222},
            new RawPropertyDisplayInfo {Name = "CapturedValue", DisplayNameId = "Text_Captured_Value", HelpId = 15223},
            new RawPropertyDisplayInfo {Name = "MeasuredValue", DisplayNameId = "Text_Measured_Value", HelpId = 15224},
        };

        /// <summary>
        /// Holds only const strings and has no static state. The compiler copies each value into
        /// every place that uses it, so the two tables above can use these values with no
        /// dependence on initialization order. The Input and Output names equal their own member
        /// names. Below Static, a value is the class path under Static joined by dots, without
        /// "Static" itself. For example, Static.Configuration.Values.StartValue is
        /// "Configuration.Values.StartValue".
        /// </summary>
        internal static class BlockItemNames
        {
            /// <summary>
            /// Six names with no prefix, each equal to its member name. None of them matches an
            /// Output name or a direct Static name, so a bare string identifies exactly one of
            /// these groups.
            /// </summary>
            internal static class Input
            {
                internal const string SwGate = "SwGate";
                internal const string SetCountValue = "SetCountValue";
                internal const string CaptureEnable = "CaptureEnable";
                internal const string SyncEnable = "SyncEnable";
                /// <summary>
                /// The "ACK" part is upper case in the string as well. A case-sensitive comparison
                /// therefore matches "ErrorACK" but not "ErrorAck".
                /// </summary>
                internal const string ErrorACK = "ErrorACK";
                internal const string EventACK = "EventACK";
            }

            /// <summary>
            /// Seventeen bare names, each equal to its member name. Five of them ("Error",
            /// "ErrorID", "CountValue", "CapturedValue", "MeasuredValue") also appear as literal
            /// Names in PropertyInfos, so those entries match these constants by value. Changing
            /// one of these five values here would not change the PropertyInfos entries, because
            /// those are written as literals.
            /// </summary>
            internal static class Output
            {
                internal const string StatusHW = "StatusHW";
                internal const string StatusGate = "StatusGate";
                internal const string StatusUp = "StatusUp";
                internal const string StatusDown = "StatusDown";
                internal const string CompResult0 = "CompResult0";
                internal const string CompResult1 = "CompResult1";
                internal const string SyncStatus = "SyncStatus";
                internal const string CaptureStatus = "CaptureStatus";
                /// <summary>
                /// "CapturedValue" differs from InputData.CapturedValue, which carries the
                /// "InputData." prefix. Only this bare form matches the PropertyInfos entry.
                /// </summary>
                internal const string CapturedValue = "CapturedValue";
                internal const string ZeroStatus = "ZeroStatus";
                internal const string PosOverflow = "PosOverflow";
                internal const string NegOverflow = "NegOverflow";
                internal const string Error = "Error";
                internal const string ErrorID = "ErrorID";
                internal const string CountValue = "CountValue";
                internal const string MeasuredValue = "MeasuredValue";
                /// <summary>
                /// Neither table has an entry with this name, unlike MeasuredValue above it.
                /// </summary>
                internal const string CompareMeasuredValue = "CompareMeasuredValue";
            }

            /// <summary>
            /// The names declared directly in this class have no prefix. The nested classes prefix
            /// their names with their own path below Static. Seven of the New names have a matching
            /// Cur name: the four reference values, UpperLimit, LowerLimit and StartValue.
            /// </summary>
            internal static class Static
            {
                /// <summary>
                /// Has no Cur counterpart, unlike most of the New names that follow.
                /// </summary>
                internal const string NewCountValue = "NewCountValue";
                internal const string NewReferenceValue0 = "NewReferenceValue0";
                internal const string NewReferenceValue1 = "NewReferenceValue1";
                /// <summary>
                /// The _M suffix mirrors Configuration.Values.Reference0_M and Reference1_M.
                /// UserCmdFlag has no flag with an _M suffix; it has only SetReferenceValue0 and
                /// SetReferenceValue1.
                /// </summary>
                internal const string NewReferenceValue0_M = "NewReferenceValue0_M";
                internal const string NewReferenceValue1_M = "NewReferenceValue1_M";
                internal const string NewUpperLimit = "NewUpperLimit";
                internal const string NewLowerLimit = "NewLowerLimit";
                internal const string NewStartValue = "NewStartValue";
                /// <summary>
                /// Each Cur name here is the New name with "Cur" in place of "New", for the same
                /// seven values.
                /// </summary>
                internal const string CurReferenceValue0 = "CurReferenceValue0";
                internal const string CurReferenceValue1 = "CurReferenceValue1";
                internal const string CurReferenceValue0_M = "CurReferenceValue0_M";
                internal const string CurReferenceValue1_M = "CurReferenceValue1_M";
                internal const string CurUpperLimit = "CurUpperLimit";
                internal const string CurLowerLimit = "CurLowerLimit";
                internal const string CurStartValue = "CurStartValue";
                /// <summary>
                /// Has no Cur counterpart. UserCmdFlag.SetNewDirection is the flag whose name
                /// corresponds to it.
                /// </summary>
                internal const string NewDirection = "NewDirection";

                /// <summary>
                /// Every name in this class and in its nested classes begins with "Configuration.".
                /// Only some of them have an entry in PropertyNamesMap, so a lookup there by
                /// indexer throws KeyNotFoundException for the rest, and TryGetValue returns false.
                /// </summary>
                internal static class Configuration
                {
                    /// <summary>
                    /// HWID appears in neither PropertyNamesMap nor PropertyInfos.
                    /// </summary>
                    internal const string HWID = "Configuration.HWID";
                    /// <summary>
                    /// Module and ChannelNo have PropertyInfos entries but no PropertyNamesMap
                    /// entry.
                    /// </summary>
                    internal const string Module = "Configuration.Module";
                    internal const string ChannelNo = "Configuration.ChannelNo";
                    /// <summary>
                    /// OperatingMode, FiltertimeDI and Hysteresis have entries in both tables. In
                    /// the map they point to "Xdd.ManualOperatingMode[]", "Xdd.FilterTimeDI[]" and
                    /// "Xdd.HysteresisValue[]".
                    /// </summary>
                    internal const string OperatingMode = "Configuration.OperatingMode";
                    internal const string FiltertimeDI = "Configuration.FiltertimeDI";
                    internal const string Hysteresis = "Configuration.Hysteresis";

                    /// <summary>
                    /// Both names have PropertyInfos entries but no PropertyNamesMap entry.
                    /// </summary>
                    internal static class BasicParam
                    {
                        internal const string ReactionStop = "Configuration.BasicParam.ReactionStop";
                        internal const string DiagnosticInterrupt = "Configuration.BasicParam.DiagnosticInterrupt";
                    }

                    /// <summary>
                    /// BehaviorDI0, BehaviorDI1 and BehaviorDI2 declare the same four members, and
                    /// their values differ only in the digit. Each of the twelve names has an entry
                    /// in both tables, and the map target ends in the matching digit. For example,
                    /// BehaviorDI2.CaptureEvent maps to "Xdd.CounterBehaviorForCaptureDI2[]".
                    /// </summary>
                    internal static class BehaviorDI0
                    {
                        internal const string FunctionDI = "Configuration.BehaviorDI0.FunctionDI";
                        internal const string EdgeSelection = "Configuration.BehaviorDI0.EdgeSelection";
                        internal const string LevelSelection = "Configuration.BehaviorDI0.LevelSelection";
                        internal const string CaptureEvent = "Configuration.BehaviorDI0.CaptureEvent";
                    }

                    /// <summary>
                    /// Same four members as BehaviorDI0, with the digit 1 in every value and map
                    /// target.
                    /// </summary>
                    internal static class BehaviorDI1
                    {
                        internal const string FunctionDI = "Configuration.BehaviorDI1.FunctionDI";
                        internal const string EdgeSelection = "Configuration.BehaviorDI1.EdgeSelection";
                        internal const string LevelSelection = "Configuration.BehaviorDI1.LevelSelection";
                        internal const string CaptureEvent = "Configuration.BehaviorDI1.CaptureEvent";
                    }

                    /// <summary>
                    /// Same four members as BehaviorDI0, with the digit 2 in every value and map
                    /// target.
                    /// </summary>
                    internal static class BehaviorDI2
                    {
                        internal const string FunctionDI = "Configuration.BehaviorDI2.FunctionDI";
                        internal const string EdgeSelection = "Configuration.BehaviorDI2.EdgeSelection";
                        internal const string LevelSelection = "Configuration.BehaviorDI2.LevelSelection";
                        internal const string CaptureEvent = "Configuration.BehaviorDI2.CaptureEvent";
                    }

                    /// <summary>
                    /// BehaviorDQ0 and BehaviorDQ1 have the same four members, and all eight names
                    /// have entries in both tables. Three of the four share one DisplayNameId and
                    /// HelpId between DQ0 and DQ1. SubstituteValDQ is the exception: it has a
                    /// separate display id and help id for each output.
                    /// </summary>
                    internal static class BehaviorDQ0
                    {
                        internal const string PulseDuration = "Configuration.BehaviorDQ0.PulseDuration";
                        internal const string SetOutput = "Configuration.BehaviorDQ0.SetOutput";
                        internal const string CountingDirection = "Configuration.BehaviorDQ0.CountingDirection";
                        internal const string SubstituteValDQ = "Configuration.BehaviorDQ0.SubstituteValDQ";
                    }

                    /// <summary>
                    /// Same four members as BehaviorDQ0, with the digit 1 in every value. The map
                    /// targets end in "DO1".
                    /// </summary>
                    internal static class BehaviorDQ1
                    {
                        internal const string PulseDuration = "Configuration.BehaviorDQ1.PulseDuration";
                        internal const string SetOutput = "Configuration.BehaviorDQ1.SetOutput";
                        internal const string CountingDirection = "Configuration.BehaviorDQ1.CountingDirection";
                        internal const string SubstituteValDQ = "Configuration.BehaviorDQ1.SubstituteValDQ";
                    }

                    /// <summary>
                    /// All three names have entries in both tables. The order in which they are
                    /// declared here differs from the order in the map and the list, and that order
                    /// has no effect, because constants and dictionary keys are not ordered.
                    /// </summary>
                    internal static class CounterBehavior
                    {
                        internal const string SetValue = "Configuration.CounterBehavior.SetValue";
                        internal const string AtLimit = "Configuration.CounterBehavior.AtLimit";
                        internal const string AtGateStart = "Configuration.CounterBehavior.AtGateStart";
                    }

                    /// <summary>
                    /// Nine of these eleven names have entries in both tables. DiagnosticEncoder
                    /// and CapturedOption have no entry in either.
                    /// </summary>
                    internal static class CounterInputs
                    {
                        internal const string SignalType = "Configuration.CounterInputs.SignalType";
                        internal const string SignalEvaluation = "Configuration.CounterInputs.SignalEvaluation";
                        internal const string SensorType = "Configuration.CounterInputs.SensorType";
                        internal const string FilterFrequency = "Configuration.CounterInputs.FilterFrequency";
                        /// <summary>
                        /// DiagnosticEncoder has no entry in PropertyNamesMap or PropertyInfos.
                        /// </summary>
                        internal const string DiagnosticEncoder = "Configuration.CounterInputs.DiagnosticEncoder";
                        internal const string InvertDirection = "Configuration.CounterInputs.InvertDirection";
                        internal const string SyncN = "Configuration.CounterInputs.SyncN";
                        internal const string SyncOption = "Configuration.CounterInputs.SyncOption";
                        internal const string FrequencyCapture = "Configuration.CounterInputs.FrequencyCapture";
                        internal const string InterfaceStandard = "Configuration.CounterInputs.InterfaceStandard";
                        /// <summary>
                        /// CapturedOption has no entry in PropertyNamesMap or PropertyInfos.
                        /// </summary>
                        internal const string CapturedOption = "Configuration.CounterInputs.CapturedOption";
                    }

                    /// <summary>
                    /// All four Measuring names have entries in both tables. SelectValue maps to
                    /// "Xdd.AdditionalFeedbackValue[]", and IncrementsRev maps to
                    /// "Xdd.IncrementsPerRevolution[]".
                    /// </summary>
                    internal static class Measuring
                    {
                        internal const string UpdateTime = "Configuration.Measuring.UpdateTime";
                        internal const string IncrementsRev = "Configuration.Measuring.IncrementsRev";
                        internal const string SelectValue = "Configuration.Measuring.SelectValue";
                        internal const string SpeedUnit = "Configuration.Measuring.SpeedUnit";
                    }

                    /// <summary>
                    /// All seven names have entries in both tables. Reference0_M and Reference1_M
                    /// map to their own targets, "Xdd.ReferenceValue0Measuring[]" and
                    /// "Xdd.ReferenceValue1Measuring[]". In PropertyInfos, however, they reuse the
                    /// DisplayNameId and HelpId of Reference0 and Reference1.
                    /// </summary>
                    internal static class Values
                    {
                        internal const string UpperCountingLimit = "Configuration.Values.UpperCountingLimit";
                        internal const string Reference0 = "Configuration.Values.Reference0";
                        internal const string Reference1 = "Configuration.Values.Reference1";
                        internal const string Reference0_M = "Configuration.Values.Reference0_M";
                        internal const string Reference1_M = "Configuration.Values.Reference1_M";
                        internal const string StartValue = "Configuration.Values.StartValue";
                        internal const string LowerCountingLimit = "Configuration.Values.LowerCountingLimit";
                    }
                }

                /// <summary>
                /// Every name here begins with "InputData.". PropertyInfos has no entry for these
                /// three value names; it uses the bare Output names "CountValue", "CapturedValue"
                /// and "MeasuredValue" instead.
                /// </summary>
                internal static class InputData
                {
                    internal const string CountValue = "InputData.CountValue";
                    internal const string CapturedValue = "InputData.CapturedValue";
                    internal const string MeasuredValue = "InputData.MeasuredValue";

                    /// <summary>
                    /// Twenty-four feedback names, none of them in PropertyNamesMap. PropertyInfos
                    /// has entries for twenty of them.
                    /// </summary>
                    internal static class FeedbackSignals
                    {
                        internal const string LpError = "InputData.FeedbackSignals.LpError";
                        internal const string EncError = "InputData.FeedbackSignals.EncError";
                        internal const string LError = "InputData.FeedbackSignals.LError";
                        internal const string CommActive = "InputData.FeedbackSignals.CommActive";
                        /// <summary>
                        /// ResEventA, LStsSlot0, LStsSlot1 and StsReady are the four feedback names
                        /// that have no PropertyInfos entry.
                        /// </summary>
                        internal const string ResEventA = "InputData.FeedbackSignals.ResEventA";
                        internal const string LStsSlot0 = "InputData.FeedbackSignals.LStsSlot0";
                        internal const string LStsSlot1 = "InputData.FeedbackSignals.LStsSlot1";
                        internal const string StsReady = "InputData.FeedbackSignals.StsReady";
                        internal const string Direction = "InputData.FeedbackSignals.Direction";
                        internal const string Counting = "InputData.FeedbackSignals.Counting";
                        internal const string Gate = "InputData.FeedbackSignals.Gate";
                        internal const string DQ0 = "InputData.FeedbackSignals.DQ0";
                        internal const string DQ1 = "InputData.FeedbackSignals.DQ1";
                        internal const string DI0 = "InputData.FeedbackSignals.DI0";
                        internal const string DI1 = "InputData.FeedbackSignals.DI1";
                        internal const string DI2 = "InputData.FeedbackSignals.DI2";
                        /// <summary>
                        /// ZeroCrossing, Underflow, Overflow, Compare0, Compare1, Capture, Sync and
                        /// Measurement each have a PropertyInfos entry with its own HelpId.
                        /// </summary>
                        internal const string ZeroCrossing = "InputData.FeedbackSignals.ZeroCrossing";
                        internal const string Underflow = "InputData.FeedbackSignals.Underflow";
                        internal const string Overflow = "InputData.FeedbackSignals.Overflow";
                        internal const string Compare0 = "InputData.FeedbackSignals.Compare0";
                        internal const string Compare1 = "InputData.FeedbackSignals.Compare1";
                        internal const string Capture = "InputData.FeedbackSignals.Capture";
                        internal const string Sync = "InputData.FeedbackSignals.Sync";
                        internal const string Measurement = "InputData.FeedbackSignals.Measurement";
                    }
                }

                /// <summary>
                /// Nine flag names, each beginning with "UserCmdFlag.", none of them in either
                /// table. Six of them line up by name with New names in Static: SetNewDirection,
                /// SetUpperLimit, SetLowerLimit, SetReferenceValue0, SetReferenceValue1 and
                /// SetStartValue. SetOffset, SyncDownDirection and SyncUpDirection have no such
                /// counterpart.
                /// </summary>
                internal static class UserCmdFlag
                {
                    internal const string SetNewDirection = "UserCmdFlag.SetNewDirection";
                    internal const string SetUpperLimit = "UserCmdFlag.SetUpperLimit";
                    internal const string SetLowerLimit = "UserCmdFlag.SetLowerLimit";
                    internal const string SetReferenceValue0 = "UserCmdFlag.SetReferenceValue0";
                    internal const string SetReferenceValue1 = "UserCmdFlag.SetReferenceValue1";
                    internal const string SetStartValue = "UserCmdFlag.SetStartValue";
                    internal const string SetOffset = "UserCmdFlag.SetOffset";
                    internal const string SyncDownDirection = "UserCmdFlag.SyncDownDirection";
                    internal const string SyncUpDirection = "UserCmdFlag.SyncUpDirection";
                }
            }
        }
    }
}
