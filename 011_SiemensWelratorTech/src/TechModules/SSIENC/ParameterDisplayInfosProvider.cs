/*
 * Supplies global search with the SSI encoder's configuration parameters, arranged as a fixed tree
 * of navigation nodes. The static s_Configuration tree pairs resource-key labels with lists of
 * property paths taken from ConfigStructure, and it is built once for the type. Some paths carry
 * suffixes such as "?ReadOnly", "_Switch", "_1_Switch", "_BehaviorDI0" and "_BehaviorDI1". As a
 * result, one base property can appear under several nodes: FiltertimeDI, OperatingMode.Name and
 * Hysteresis are plain under one node and "?ReadOnly" under another. Renaming a ConfigStructure
 * constant therefore changes every path built from it. GetParameters combines this tree with the
 * configuration properties of an encoder built for the given core object.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.GlobalSearch;
using static Siemens.Welrator.Tech.TmBase.GlobalSearch.GlobalSearch;

namespace Siemens.Welrator.Tech.TechModules.SSIENC
{
	/// <summary>
	/// Global search provider.
	/// </summary>
	internal class ParameterDisplayInfosProvider : IParameterDisplayInfosProvider
	{
		/// <summary>
		/// Gets the navigation tree.
		/// </summary>
		static readonly SecondaryNavigationNode s_Configuration =
			new SecondaryNavigationNode("Text_Configuration_Editor_Name", new[]
			{
				new SecondaryNavigationNode("Text_Basic_Parameters",
					propertyPaths: new[]
					{
						//BasicParameter
						ConfigStructure.Module,
						ConfigStructure.ChannelNo
					}),
				new SecondaryNavigationNode("Text_Extended_Parameters", new[]
				{
					new SecondaryNavigationNode("Text_SSIAbsoluteEncoder",
						propertyPaths: new[]
						{
							//SSIParameter
							ConfigStructure.SSIParam.FrameLength,
							ConfigStructure.SSIParam.CodeType,
							ConfigStructure.SSIParam.BaudRate,
							ConfigStructure.SSIParam.MonoflopTime,
							ConfigStructure.SSIParam.Parity,
							ConfigStructure.SSIParam.LSB,
							ConfigStructure.SSIParam.MSB,
							ConfigStructure.SSIParam.InvertDirection
						}),
					new SecondaryNavigationNode("Text_Behavior_DI_0",
						propertyPaths: new[]
						{
							ConfigStructure.BehaviorDI0.FunctionDI,
							ConfigStructure.FiltertimeDI,
							ConfigStructure.BehaviorDI0.EdgeSelection,
							ConfigStructure.FrequencyCapture + "_BehaviorDI0"
						}),
					new SecondaryNavigationNode("Text_Behavior_DI_1",
						propertyPaths: new[]
						{
							ConfigStructure.BehaviorDI1.FunctionDI,
							ConfigStructure.FiltertimeDI + "?ReadOnly",
							ConfigStructure.BehaviorDI1.EdgeSelection,
							ConfigStructure.FrequencyCapture + "_BehaviorDI1"
						}),
					new SecondaryNavigationNode("Text_Behavior_DQ_0",
						propertyPaths: new[]
						{
							ConfigStructure.Values.UpperCountingLimit,
							ConfigStructure.Values.Reference0 + "_Switch",
							ConfigStructure.Values.LowerCountingLimit,
							ConfigStructure.OperatingMode.Name,
							ConfigStructure.BehaviorDQ0.SetOutput,
							ConfigStructure.BehaviorDQ0.PulseDuration,
							ConfigStructure.BehaviorDQ0.CountingDirection,
							ConfigStructure.BehaviorDQ0.SubstituteValDQ,
							ConfigStructure.Hysteresis
						}),
					new SecondaryNavigationNode("Text_Behavior_DQ_1",
						propertyPaths: new[]
						{
							ConfigStructure.Values.Reference0 + "_1_Switch",
							ConfigStructure.Values.Reference1 + "_Switch",
							ConfigStructure.Values.Reference1 + "_1_Switch",
							ConfigStructure.OperatingMode.Name + "?ReadOnly",
							ConfigStructure.BehaviorDQ1.SetOutput,
							ConfigStructure.BehaviorDQ1.CountingDirection,
							ConfigStructure.BehaviorDQ1.PulseDuration,
							ConfigStructure.BehaviorDQ1.SubstituteValDQ,
							ConfigStructure.Hysteresis + "?ReadOnly"
						}),
					new SecondaryNavigationNode("Text_Measuring_Value",
						propertyPaths: new[]
						{
							ConfigStructure.Measuring.SelectValue.Name,
							ConfigStructure.Measuring.UpdateTime,
							ConfigStructure.Measuring.SpeedUnit,
							ConfigStructure.Measuring.IncrementsRev
						})
				})
			});

		/// <summary>
		/// Gets all TO parameters.
		/// </summary>
		/// <param name="coreObject">The core object.</param>
		/// <returns></returns>
		public IEnumerable<IParameterDisplayInfo> GetParameters(ICoreObject coreObject)
		{
			// A new encoder is created for each call, and it is disposed as soon as the method
			// returns.
			using (SSIAbsoluteEncoder ssiEncoder = new SSIAbsoluteEncoder(coreObject))
			{
				// The tree's paths are resolved against the encoder's ConfigurationProperties by
				// the shared CreateParameterDisplayInfos helper.
				return CreateParameterDisplayInfos(s_Configuration, ssiEncoder.ConfigurationProperties);
			}
		}
	}
}
