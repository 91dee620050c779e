/*
 * Defines the configuration property paths for the SSI absolute encoder and the byte codes that
 * some of those properties take. The paths are strings shaped like "Configuration.Group.Name",
 * grouped in nested static classes; they are used as lookup keys by the navigation tree in
 * ParameterDisplayInfosProvider and by the Diagnostics indexer. PropertyNamesMap, at the end,
 * pairs a subset of these paths with "Xdd.*[]" names; HWID, Module, ChannelNo and the two counting
 * limits have no entry. The map is built in a collection initializer, so a repeated key would make
 * Add throw while the class is being initialized.
 */
using System.Collections.Generic;
using Siemens.Welrator.Tech.TmBase.Model;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
	internal static class ConfigStructure
	{
		/// <summary>
		/// Module and ChannelNo are the paths that the Diagnostics indexer answers and that the
		/// hint text depends on, so changing their strings affects both lookups.
		/// </summary>
		internal const string HWID = "Configuration.HWID";
		internal const string Module = "Configuration.Module";
		internal const string ChannelNo = "Configuration.ChannelNo";

		internal const string FiltertimeDI = "Configuration.FiltertimeDI";
		internal const string FrequencyCapture = "Configuration.FrequencyCapture";
		internal const string Hysteresis = "Configuration.Hysteresis";

		internal static class OperatingMode
		{
			/// <summary>
			/// Name is the property path, and PosInput and Measure are byte values that this
			/// property holds, not paths.
			/// </summary>
			internal const string Name = "Configuration.OperatingMode";
			// OperatingMode
			public const byte PosInput = 1;
			public const byte Measure = 2;
		}

		internal static class SSIParam
		{
			/// <summary>
			/// Unlike every other path in this class, this one has no "Configuration." prefix, and
			/// it is used in PropertyNamesMap exactly as written.
			/// </summary>
			internal const string SignalType = "SignalType";
			internal const string FrameLength = "Configuration.SSIParam.FrameLength";
			internal const string LSB = "Configuration.SSIParam.LSB";
			internal const string MSB = "Configuration.SSIParam.MSB";
			internal const string BaudRate = "Configuration.SSIParam.BaudRate";
			internal const string MonoflopTime = "Configuration.SSIParam.MonoflopTime";
			internal const string Parity = "Configuration.SSIParam.Parity";
			internal const string CodeType = "Configuration.SSIParam.CodeType";
			internal const string InvertDirection = "Configuration.SSIParam.InvertDirection";
		}

		internal static class BehaviorDI
		{
			// For FunctionDI:
			internal static class FunctionDI
			{
				/// <summary>
				/// These are byte values for the BehaviorDI0.FunctionDI and BehaviorDI1.FunctionDI
				/// paths declared below.
				/// </summary>
				public const byte Capture = 5; //use as capture input
				public const byte UseAsDIForPLC = 6; //use as input generally
			}
		}

		internal static class Values
		{
			/// <summary>
			/// Reference0, Reference1 and their _M variants each map to a separate Xdd name, while
			/// the upper and lower counting limits are not mapped.
			/// </summary>
			internal const string UpperCountingLimit = "Configuration.Values.UpperCountingLimit";
			internal const string Reference0 = "Configuration.Values.Reference0";
			internal const string Reference1 = "Configuration.Values.Reference1";
			internal const string Reference0_M = "Configuration.Values.Reference0_M";
			internal const string Reference1_M = "Configuration.Values.Reference1_M";
			internal const string LowerCountingLimit = "Configuration.Values.LowerCountingLimit";
		}

		internal static class BehaviorDI0
		{
			internal const string FunctionDI = "Configuration.BehaviorDI0.FunctionDI";
			internal const string EdgeSelection = "Configuration.BehaviorDI0.EdgeSelection";
		}

		internal static class BehaviorDI1
		{
			internal const string FunctionDI = "Configuration.BehaviorDI1.FunctionDI";
			internal const string EdgeSelection = "Configuration.BehaviorDI1.EdgeSelection";
		}

		internal static class BehaviorDQ
		{
			/// <summary>
			/// The codes do not follow the grouping by range: the first group uses 1, 2 and 4, the
			/// second uses 3, 5 and 6, and 0 is shared, so the group cannot be found from a
			/// comparison such as value &lt;= 3.
			/// </summary>
			internal static class SetOutput // for BehaviorDQ0.SetOutput and BehaviorDQ1.SetOutput
			{
				// for Referenece Value 1
				public const byte AboveRefVal = 1;
				public const byte BelowRefVal = 2;
				public const byte BetweenRefValues = 4;
				// for Referenece Value 2
				public const byte ForPulseDurationAtRefVal = 3;
				public const byte AfterSetPlc2RefVal = 5;
				public const byte OutsideRefValues = 6;
				// For both
				public const byte FromPLC = 0;
			}

			internal static class Direction
			{
				/// <summary>
				/// Up, Down and Any are 1, 2 and 3, and no value 0 is defined here.
				/// </summary>
				public const byte Up = 1;
				public const byte Down = 2;
				public const byte Any = 3;
			}
		}

		internal static class BehaviorDQ0
		{
			/// <summary>
			/// BehaviorDQ0 and BehaviorDQ1 differ only in their index. Adding a path to one means
			/// adding the matching path to the other and to PropertyNamesMap.
			/// </summary>
			internal const string PulseDuration = "Configuration.BehaviorDQ0.PulseDuration";
			internal const string SetOutput = "Configuration.BehaviorDQ0.SetOutput";
			internal const string CountingDirection = "Configuration.BehaviorDQ0.CountingDirection";
			internal const string SubstituteValDQ = "Configuration.BehaviorDQ0.SubstituteValDQ";
		}

		internal static class BehaviorDQ1
		{
			internal const string PulseDuration = "Configuration.BehaviorDQ1.PulseDuration";
			internal const string SetOutput = "Configuration.BehaviorDQ1.SetOutput";
			internal const string CountingDirection = "Configuration.BehaviorDQ1.CountingDirection";
			internal const string SubstituteValDQ = "Configuration.BehaviorDQ1.SubstituteValDQ";
		}

		internal static class Measuring
		{
			internal static class SelectValue
			{
				/// <summary>
				/// Diagnostics compares the live value of this path with Frequency and
				/// PeriodDuration to choose the unit of the measured value. Velocity and SSIFrame
				/// get an empty unit.
				/// </summary>
				internal const string Name = "Configuration.Measuring.SelectValue";
				public const byte Frequency = 0;
				public const byte PeriodDuration = 1;
				public const byte Velocity = 2;
				public const byte SSIFrame = 3;
			}

			/// <summary>
			/// Of these paths, UpdateTime, SpeedUnit and IncrementsRev are mapped in
			/// PropertyNamesMap and also appear under the "Text_Measuring_Value" navigation node.
			/// </summary>
			internal const string UpdateTime = "Configuration.Measuring.UpdateTime";
			internal const string IncrementsRev = "Configuration.Measuring.IncrementsRev";
			internal const string SpeedUnit = "Configuration.Measuring.SpeedUnit";
		}

		/// <summary>
		/// Property name to S.7 TDB property name
		/// </summary>
		internal static readonly Dictionary<string, string> PropertyNamesMap = new Dictionary<string, string>
		{
			//BasicParameter
			{OperatingMode.Name, "Xdd.ManualOperatingMode[]"},

			//BehaviorDI
			{FiltertimeDI, "Xdd.FilterTimeDI[]"},
			{FrequencyCapture, "Xdd.FrequencyCapture[]"},
			{Hysteresis, "Xdd.HysteresisValue[]"},

			//SSIParameter
			{SSIParam.SignalType, "Xdd.InputSignalType[]"},
			{SSIParam.FrameLength, "Xdd.SSIFrameLength[]"},
			{SSIParam.CodeType, "Xdd.SSICodeType[]"},
			{SSIParam.BaudRate, "Xdd.SSIBaudRate[]"},
			{SSIParam.MonoflopTime, "Xdd.SSIMonoflopTime[]"},
			{SSIParam.Parity, "Xdd.SSIParity[]"},
			{SSIParam.LSB, "Xdd.BitNoLSB[]"},
			{SSIParam.MSB, "Xdd.BitNoMSB[]"},
			{SSIParam.InvertDirection, "Xdd.InvertDirection[]"},

			{Values.Reference1, "Xdd.ReferenceValue1[]"},
			{Values.Reference0, "Xdd.ReferenceValue0[]"},
			{Values.Reference1_M, "Xdd.ReferenceValue1Measuring[]"},
			{Values.Reference0_M, "Xdd.ReferenceValue0Measuring[]"},
			{BehaviorDI0.FunctionDI, "Xdd.SelectFunctionDI0[]"},
			{BehaviorDI0.EdgeSelection, "Xdd.EdgeSelectionForCaptureDI0[]"},
			{BehaviorDI1.FunctionDI, "Xdd.SelectFunctionDI1[]"},
			{BehaviorDI1.EdgeSelection, "Xdd.EdgeSelectionForCaptureDI1[]"},
			{BehaviorDQ0.SetOutput, "Xdd.SetOutputDO0[]"},
			{BehaviorDQ0.PulseDuration, "Xdd.PulseLenghtDO0[]"},
			{BehaviorDQ0.CountingDirection, "Xdd.CountingDirectionDO0[]"},
			{BehaviorDQ0.SubstituteValDQ, "Xdd.SubstitudeValueDO0[]"},
			{BehaviorDQ1.SetOutput, "Xdd.SetOutputDO1[]"},
			{BehaviorDQ1.PulseDuration, "Xdd.PulseLenghtDO1[]"},
			{BehaviorDQ1.CountingDirection, "Xdd.CountingDirectionDO1[]"},
			{BehaviorDQ1.SubstituteValDQ, "Xdd.SubstitudeValueDO1[]"},
			//Measuring
			{Measuring.SelectValue.Name, "Xdd.AdditionalFeedbackValue[]"},
			{Measuring.UpdateTime, "Xdd.UpdateTime[]"},
			{Measuring.SpeedUnit, "Xdd.SpeedMeasuringUnit[]"},
			{Measuring.IncrementsRev, "Xdd.IncrementsPerRevolution[]"}
		};
	}
}
