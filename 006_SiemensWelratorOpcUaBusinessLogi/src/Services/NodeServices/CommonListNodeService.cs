/*
 * Explicitly implements the common list node service interface, so these members are reachable
 * only through that interface. Creating and listing handlers goes through a factory built on each
 * call from the inherited configuration data handler and service factory. Lookup methods find a
 * handler by handler id or core object id, may rename it to the core object's name, then have the
 * configuration data handler fill its nodes. Empty ids and failed lookups end early with null or
 * false, before any node loading.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.Base.Conversions;
using Siemens.Welrator.OpcUa.BusinessLogic.Base.Core;
using Siemens.Welrator.OpcUa.BusinessLogic.Base.OMS.Facade;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
	internal class CommonListNodeService : ListNodeServiceBase, ICommonListNodeService
	{
		/// <summary>
		/// The base class receives both arguments and supplies the inherited handler, factory and
		/// navigation fields used below.
		/// </summary>
		public CommonListNodeService(string configurationObjectId, BusinessLogic.Base.IOpcUaService opcUaService)
			: base(configurationObjectId, opcUaService)
		{
		}

		IInterfaceListHandler ICommonListNodeService.CreateInterfaceListHandler(ClientInterfaceListTypes.Types type, string coreObjectId, string name)
		{
			// A new factory is built on every call, so nothing is cached between calls.
			ClientInterfaceListHandlerFactory clientInterfaceListHandlerFactory = new ClientInterfaceListHandlerFactory(m_ClientConfigurationDataHandler, m_ServiceFactory);
			return clientInterfaceListHandlerFactory.CreateInterfaceListHandler(type, coreObjectId, name);
		}

		List<IInterfaceListHandler> ICommonListNodeService.GetClientInterfaceListHandlers(string what)
		{
			ClientInterfaceListHandlerFactory clientInterfaceListHandlerFactory = new ClientInterfaceListHandlerFactory(m_ClientConfigurationDataHandler, m_ServiceFactory);
			return clientInterfaceListHandlerFactory.GetClientInterfaceListHandlers(what);
		}

		IInterfaceListHandler ICommonListNodeService.LoadClientInterface(string handlerId, string coreObjectId)
		{
			// An empty or null handler id returns null before any lookup.
			if (string.IsNullOrEmpty(handlerId))
			{
				return null;
			}
			
			IInterfaceListHandler handler = FindClientInterfaceListHandler(handlerId);			
			if (handler == null)
			{
				return null;
			}
			
			// Renaming is optional: with an empty id or an unresolved core object the name stays
			// as is, but nodes are still loaded.
			if (!string.IsNullOrEmpty(coreObjectId))
			{
				// If the navigation service is null, the null-conditional yields null and the
				// rename is skipped.
				ICoreObject coreObject = m_ObjectFrameNavigationService?.LookupCoreObject(coreObjectId);
				if (coreObject != null)
				{
					handler.Name = coreObject.GetName();
				}
			}
			
			// The boolean result of GetNodes is discarded here, unlike in
			// UpdateHandlerByCoreObject.
			m_ClientConfigurationDataHandler.GetNodes(handler);
			return handler;
		}

		IInterfaceListHandler ICommonListNodeService.FindClientInterfaceListHandler(string handlerId)
		{
			// Unlike LoadClientInterface, this passes the id through with no empty check.
			return FindClientInterfaceListHandler(handlerId);
		}

		IInterfaceListHandler ICommonListNodeService.FindClientInterfaceListHandlerByCoreObjectId(string coreObjectId)
		{
			if (string.IsNullOrEmpty(coreObjectId))
			{
				return null;
			}
			return FindClientInterfaceListHandlerByCoreObjectId(coreObjectId);
		}

		void ICommonListNodeService.GetHandlersNodes(IInterfaceListHandler handler)
		{
			m_ClientConfigurationDataHandler.GetNodes(handler);
		}

		void ICommonListNodeService.UpdateHandlerNameByCoreObject(IInterfaceListHandler handler, string coreObjectId)
		{
			UpdateHandlerNameByCoreObject(handler, coreObjectId);
		}

		bool ICommonListNodeService.UpdateHandlerByCoreObject(string coreObjectId)
		{
			// Returns false for an empty id, a missing handler or an unresolved core object;
			// otherwise returns what GetNodes returns.
			if (string.IsNullOrEmpty(coreObjectId))
			{
				return false;
			}
			
			IInterfaceListHandler handler = FindClientInterfaceListHandlerByCoreObjectId(coreObjectId);
			if (handler == null)
			{
				return false;
			}
			
			ICoreObject coreObject = m_ObjectFrameNavigationService?.LookupCoreObject(coreObjectId);
			if (coreObject == null)
			{
				return false;
			}

			handler.Name = coreObject.GetName();
			return m_ClientConfigurationDataHandler.GetNodes(handler);
		}

		IInterfaceListHandler ICommonListNodeService.ReadHandlersNodes(string configurationId)
		{
			// This path has no empty-id check of its own; a failed lookup returns null.
			IInterfaceListHandler handler = FindClientInterfaceListHandlerByCoreObjectId(configurationId);
			if (handler == null)
			{
				return null;
			}
			
			// An unresolvable core object leaves the name unchanged, yet the nodes are still read.
			UpdateHandlerNameByCoreObject(handler, configurationId);
			m_ClientConfigurationDataHandler.GetNodes(handler);
			return handler;
		}

		/// <summary>
		/// Shared rename helper that returns silently on a null handler, empty id or unresolved
		/// core object.
		/// </summary>
		private void UpdateHandlerNameByCoreObject(IInterfaceListHandler handler, string coreObjectId)
		{
			if (handler == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(coreObjectId))
			{
				return;
			}
			ICoreObject coreObject = m_ObjectFrameNavigationService?.LookupCoreObject(coreObjectId);
			if (coreObject == null)
			{
				return;
			}
			handler.Name = coreObject.GetName();
		}
	}
}
