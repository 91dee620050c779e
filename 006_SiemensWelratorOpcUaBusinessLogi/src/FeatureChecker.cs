using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
	/// <summary>
	/// Feature checker
	/// </summary>
	internal class FeatureChecker : IFeatureChecker
	{

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceFactory"></param>
		/// <param name="configurationObjectId"></param>
		public FeatureChecker(IServiceFactory serviceFactory, string configurationObjectId)
		{
			// Both services may be null when no factory is given; the feature check then reports a
			// feature as supported.
			m_FeatureService = serviceFactory?.GetService<IOpcUaFeatureService>();
			m_Parser = serviceFactory?.GetService<IStructureItemParserService>();
			m_ConfigurationObjectId = configurationObjectId;
			// m_Controller stays null when no controller target is found, which makes Is1200
			// false.
			m_Parser?.TryFindControllerTarget(configurationObjectId, out m_Controller);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceFactory"></param>
		/// <param name="node"></param>
		public FeatureChecker(IServiceFactory serviceFactory, IDataNode node)
		{
			m_FeatureService = serviceFactory?.GetService<IOpcUaFeatureService>();
			m_SimaticNode = node as UaDataSimaticNode;
			var configurationobjectId = m_SimaticNode?.ConfigurationObjectId;
			// A null configuration object id is passed on to the parser as it is.
			serviceFactory?.GetService<IStructureItemParserService>()?.TryFindControllerTarget(configurationobjectId, out m_Controller);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="row"></param>
		/// <param name="node"></param>
		public FeatureChecker(IBrowsable row, IDataNode node)
		{
			m_FeatureService = row?.GetService<IOpcUaFeatureService>();
			m_SimaticNode = node as UaDataSimaticNode;
			var configurationobjectId = m_SimaticNode?.ConfigurationObjectId;
			// Unlike the other services, this lookup runs on row without a null check, so a null
			// row throws here.
			row.GetService<IStructureItemParserService>()?.TryFindControllerTarget(configurationobjectId, out m_Controller);
		}
		/// <summary>
		/// Is feauture not supported
		/// </summary>
		public bool IsFeatureNotSupported => IsFeatureNotSupportedImpl(m_Controller, m_SimaticNode, m_FeatureService);

		/// <summary>
		/// Is feature not supported
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public bool IsFeaturNotSupported(UaDataSimaticNode node)
		{
			return IsFeatureNotSupportedImpl(m_Controller, node, m_FeatureService);
		}

		/// <summary>
		/// is version 1200
		/// </summary>
		public bool Is1200 => Is1200Impl();

		/// <summary>
		/// Is CPU, i.e. a 1200
		/// </summary>
		/// <returns></returns>
		private bool Is1200Impl()
		{
			// Only an exact, case-sensitive match of the subtype counts as the 1200 controller.
			var subType = m_Controller?.GetSubType();
			if (string.IsNullOrEmpty(subType))
			{
				return false;
			}
			if (subType.Equals(m_CPU))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks whether the feature is not supported
		/// </summary>
		/// <param name="controller"></param>
		/// <param name="simaticNode"></param>
		/// <param name="featureService"></param>
		/// <returns></returns>
		private bool IsFeatureNotSupportedImpl(ICoreObject controller, UaDataSimaticNode simaticNode, IOpcUaFeatureService featureService)
		{
			// Any missing input counts as "supported", so nothing is flagged when information is
			// lacking.
			if (controller == null)
			{
				return false;
			}
			if (featureService == null)
			{
				return false;
			}
			if (simaticNode == null)
			{
				return false;
			}
			// Arrays and structs share the struct feature flag. The result is true when the
			// controller has the feature that marks them as an error.
			if (simaticNode.IsArray)
			{
				return featureService.IsFeatureSupported(controller, OpcUaFeatures.Feature.ServerStructsAreError);
			}
			if (simaticNode.IsStruct)
			{
				return featureService.IsFeatureSupported(controller, OpcUaFeatures.Feature.ServerStructsAreError);
			}
			if (simaticNode.IsMethod)
			{
				return featureService.IsFeatureSupported(controller, OpcUaFeatures.Feature.ServerMethodsAreError);
			}
			// Plain scalar nodes are never reported as unsupported.
			return false;
		}

		#region fields

		/// <summary>
		/// The featureservice
		/// </summary>
		private readonly IOpcUaFeatureService m_FeatureService;
		/// <summary>
		/// The stucturteitemparserservice
		/// </summary>
		private readonly IStructureItemParserService m_Parser;
		/// <summary>
		/// The corresponding node
		/// </summary>
		private UaDataSimaticNode m_SimaticNode;
		/// <summary>
		/// the controller
		/// </summary>
		private ICoreObject m_Controller;
		/// <summary>
		/// The configuration object id
		/// </summary>
		private string m_ConfigurationObjectId;
		/// <summary>
		/// The subtype for the CPU in this case the 1200
		/// </summary>
		private const string m_CPU = "S71200.CPU";
		#endregion
	}
}
