/*
 * Builds the diagnostic view of an SSI encoder block as a property container. An online flag
 * chooses whether each underlying property is the block's monitor property or its offline
 * property. Props yields the same sequence every time: error properties, hardware interface and
 * channel, one flag per LED entry, then position, captured and measured values and a hint text.
 * Most value properties are created on first access and cached. The measured value's unit and the
 * hint text are computed from other properties and declare those dependencies so that they
 * refresh. The indexer resolves only five names and returns null for all others.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.Tech.TmBase.Model;
using Siemens.Welrator.Tech.TmBase.Spl;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
	internal partial class SSIAbsoluteEncoder : AbstractTfObject
	{
		private partial class Diagnostics : ITfPropertyContainer
		{
			/// <summary>
			/// This is a shared constant expression used as ReadOnly, so the value properties can
			/// never be edited.
			/// </summary>
			private static readonly System.Linq.Expressions.Expression<Func<bool>> TRUE = () => true;

			/// <summary>
			/// Commissioning and Configuration receive the same block and online flag, so all their
			/// properties come from the same source as this container's.
			/// </summary>
			public Diagnostics(TfBlock block, bool online)
			{
				m_Block = block;
				m_Online = online;
				Commissioning = new Commissioning(block, online);
				Configuration = new Configuration(block, online);
			}

			/// <summary>
			/// Every property created in this class goes through this helper, so the online flag
			/// chosen in the constructor applies to each of them.
			/// </summary>
			private ITfProperty _(string name)
			{
				return m_Online ? m_Block.GetMonitorProperty(name, false) : m_Block.GetProperty(name);
			}

			public IMyProp this[string name]
			{
				get
				{
					// Only these five names are resolved; any other name, including "ErrorText"
					// and the LED paths, gives null.
					switch (name)
					{
						case "Error":
							return Commissioning.Error;
						case "ErrorID":
							return Commissioning.ErrorID;
						case "Configuration.Module":
							return Configuration.HardwareInterface;
						case "Configuration.ChannelNo":
							return Configuration.ChannelNo;
						case "Configuration.Measuring.SelectValue":
							return MeasuringValue;
						default:
							return null;
					}
				}
			}

			private Configuration Configuration { get; }

			private Commissioning Commissioning { get; }

			public IEnumerable<IMyProp> Props
			{
				get
				{
					yield return Commissioning.Error;
					yield return Commissioning.ErrorID;
					yield return Commissioning.ErrorText;
					yield return Configuration.HardwareInterface;
					yield return Configuration.ChannelNo;
					// LED properties are created anew on each enumeration of Props, unlike the
					// cached value properties that follow.
					foreach (LedInfo ledInfo in LEDs)
					{
						// An entry without ExtendName gets a plain boolean property. An entry with
						// one gets a label with the extension appended in brackets.
						if (ledInfo.ExtendName == null)
						{
							yield return new MyProp<bool>(_(ledInfo.Name), this)
							{
								Label = ledInfo.Label,
								HelpID = ledInfo.HelpID
							};
						}
						else
						{
							yield return new LedWithExtendedLabelProp(_(ledInfo.Name), this, ledInfo.ExtendName)
							{
								Label = ledInfo.Label,
								HelpID = ledInfo.HelpID
							};
						}
					}
					yield return PositionValue;
					yield return CapturedValue;
					yield return MeasuredValue;
					yield return HintText;
				}
			}

			/// <summary>
			/// Each of these properties is created on the first read and then returned from its
			/// field, so its settings are applied only once.
			/// </summary>
			private MyProp<int> PositionValue => m_PositionValue ?? (m_PositionValue = new MyProp<int>(_("PositionValue"), this)
			{
				Label = "Text_Position_Value",
				ReadOnly = TRUE,
				HelpID = 15225
			});

			private MyProp<int> CapturedValue => m_CapturedValue ?? (m_CapturedValue = new MyProp<int>(_("CapturedValue"), this)
			{
				Label = "Text_Captured_Value",
				ReadOnly = TRUE,
				HelpID = 15223
			});

			private MyProp<float> MeasuredValue => m_MeasuredValue ?? (m_MeasuredValue = new MeasuredValueProp(_("MeasuredValue"), this)
			{
				Label = "Text_Measured_Value",
				Unit = () => MeasuringValue == ConfigStructure.Measuring.SelectValue.Frequency ? "Text_Unit_Hz" :
						MeasuringValue == ConfigStructure.Measuring.SelectValue.PeriodDuration ? "Text_Unit_s" : "",
				ReadOnly = TRUE,
				HelpID = 15224
			});

			/// <summary>
			/// This property is read only for the unit choice and for the indexer, and it is not
			/// part of Props.
			/// </summary>
			private MyProp<byte> MeasuringValue => m_MeasuringValue ?? (m_MeasuringValue = new MyProp<byte>(_(ConfigStructure.Measuring.SelectValue.Name), this));

			private MyVirtualProp<MultiLanguageString> HintText => m_HintText ?? (m_HintText = new MyVirtualProp<MultiLanguageString>("HardwareModuleDiagnosticHint", this, () =>
			{
				MultiLanguageString channelText = (MultiLanguageString)"";
				// The channel text is filled only when a hardware interface is set. Otherwise it
				// stays empty, but the hint is still built.
				if (Configuration.HardwareInterface.Value != null)
				{
					// For example, ChannelNo 1 selects "Text_Channel_1", while any value other
					// than 0 or 1 leaves the channel text empty.
					switch ((short)Configuration.ChannelNo)
					{
						case 0:
							channelText = new MultiLanguageString("Text_Channel_0", typeof(Resources.CommonResource));
							break;
						case 1:
							channelText = new MultiLanguageString("Text_Channel_1", typeof(Resources.CommonResource));
							break;
					}
				}
				// The final array lists Module and ChannelNo as the dependencies of this computed
				// hint, so changing either one triggers its recalculation.
				return new MultiLanguageString("Text_ModuleDiagnosticHint", typeof(Resources.CommonResource),
					Configuration.HardwareInterface.ValueAsString, channelText);
			}, null, new[] { ConfigStructure.Module, ConfigStructure.ChannelNo }));

			/// <summary>
			/// ExtendName is optional and defaults to null; a non-null value selects
			/// LedWithExtendedLabelProp in Props.
			/// </summary>
			private struct LedInfo
			{
				public readonly string Name;
				public readonly string Label;
				public readonly int HelpID;
				public readonly string ExtendName;

				public LedInfo(string name, string label, int helpID, string extendName = null)
				{
					Name = name;
					Label = label;
					HelpID = helpID;
					ExtendName = extendName;
				}
			}

			/// <summary>
			/// There are sixteen entries in display order, and the last six carry an ExtendName.
			/// </summary>
			private static IEnumerable<LedInfo> LEDs
			{
				get
				{
					yield return new LedInfo("InputData.FeedbackSignals.LpError", "Text_LP_ERROR", 15202);
					yield return new LedInfo("InputData.FeedbackSignals.EncError", "Text_ENC_ERROR", 15201);
					yield return new LedInfo("InputData.FeedbackSignals.LError", "Text_L_ERROR", 15200);
					yield return new LedInfo("InputData.FeedbackSignals.Counting", "Text_STS_PosValueEvent", 15226);
					yield return new LedInfo("InputData.FeedbackSignals.Direction", "Text_STS_DIR", 15205);
					yield return new LedInfo("InputData.FeedbackSignals.DI0", "Text_STS_DI0", 15206);
					yield return new LedInfo("InputData.FeedbackSignals.DI1", "Text_STS_DI1", 15207);
					yield return new LedInfo("InputData.FeedbackSignals.DQ0", "Text_STS_DQ0", 15209);
					yield return new LedInfo("InputData.FeedbackSignals.DQ1", "Text_STS_DQ1", 15210);
					yield return new LedInfo("InputData.FeedbackSignals.Measurement", "Text_STS_M_INTERVAL", 15211);
					yield return new LedInfo("InputData.FeedbackSignals.Compare0", "Text_EVENT_CMP0", 15212, "CompResult0");
					yield return new LedInfo("InputData.FeedbackSignals.Compare1", "Text_EVENT_CMP1", 15213, "CompResult1");
					yield return new LedInfo("InputData.FeedbackSignals.ZeroCrossing", "Text_STS_ZERO", 15217, "ZeroStatus");
					yield return new LedInfo("InputData.FeedbackSignals.Capture", "Text_STS_CAP", 15218, "CaptureStatus");
					yield return new LedInfo("InputData.FeedbackSignals.Overflow", "Text_STS_OFLW", 15214, "PosOverflow");
					yield return new LedInfo("InputData.FeedbackSignals.Underflow", "Text_STS_UFLW", 15215, "NegOverflow");
				}
			}

			private class LedWithExtendedLabelProp : MyProp<bool>,
				Siemens.Automation.Basics.DataBinding.IPropertyLocalization
			{
				private readonly string m_ExtendName;

				public LedWithExtendedLabelProp(ITfProperty tfProperty,
					ITfPropertyContainer context,
					string extendName)
					: base(tfProperty, context)
				{
					m_ExtendName = extendName;
				}

				/// <summary>
				/// For example, Label "Text_EVENT_CMP0" and ExtendName "CompResult0" give the
				/// format "{0} [CompResult0]", where {0} is the localized "Text_EVENT_CMP0".
				/// </summary>
				public MultiLanguageString GetAttributeName(System.ComponentModel.ITypeDescriptorContext typeContext)
				{
					return new MultiLanguageString("{0} [" + m_ExtendName + "]",
						new MultiLanguageString(Label, typeof(Resources.CommonResource)));
				}
			}

			/// <summary>
			/// This class adds a unit expression to a numeric property, and the unit text is
			/// re-evaluated whenever its inputs change.
			/// </summary>
			private class MeasuredValueProp : MyNumericValueProp<float>, IMyProp
			{
				private TmBase.Model.UIDependantProperty.ExpressionProp<string> m_Unit;

				public MeasuredValueProp(ITfProperty tfProperty, ITfPropertyContainer context)
					: base(tfProperty, context)
				{
					Label = "Text_Measured_Value";
					ReadOnly = TRUE;
					HelpID = 15224;
				}

				protected override Dictionary<System.Linq.Expressions.LambdaExpression, ChangeType> GetExpressionsToDetectDependancies()
				{
					var dependencies = base.GetExpressionsToDetectDependancies();
					// Registering Unit with ChangeType.UnitText makes a change to MeasuringValue
					// refresh the unit. Unit must be assigned before this runs, because
					// Dictionary.Add rejects a null key.
					dependencies.Add(Unit, ChangeType.UnitText);
					return dependencies;
				}

				public System.Linq.Expressions.Expression<Func<string>> Unit
				{
					get { return m_Unit; }
					set { m_Unit = value; }
				}

				/// <summary>
				/// This returns null when no unit expression has been set, and otherwise the result
				/// of the compiled expression.
				/// </summary>
				string IMyProp.Unit => m_Unit?.Compiled();
			}
		}
	}
}
