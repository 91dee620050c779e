/*
 * Base for simatic nodes. Each ISimaticNode member is implemented explicitly and forwards to a
 * protected abstract method that the subclass supplies. The service factory passed to the
 * constructor is kept for service lookups. GetService is public here and resolves only the factory
 * and the node itself.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
	abstract class CommonSimaticNode : ISimaticNode, IServiceProvider
	{
		protected abstract void SetPropertyValue(string name, object value);
		protected abstract string NodeId();
		protected abstract string BrowseName();
		protected abstract string NodeName();
		protected abstract string NodeType();
		protected abstract string LocalData();
		protected abstract string DataBlockDataType();
		protected abstract string FolderType();
		protected abstract bool HasChildren();
		protected abstract Type GetElementype();
		protected abstract object GetParent();
		protected abstract object GetRootFolder();
		protected abstract string GetRootFoldersName();
		protected abstract IEnumerable<ISimaticNode> GetChildren();
		protected abstract IInterfaceListHandler CreateInterfaceListHandler();
		protected CommonSimaticNode(IServiceFactory serviceFactory)
		{
			m_ServiceFactory = serviceFactory; 
		}

		/// <summary>
		/// Explicit, so SetPropertyValue is reachable only through ISimaticNode; it forwards the
		/// name and value unchanged.
		/// </summary>
		void ISimaticNode.SetPropertyValue(string name, object value)
		{
			this.SetPropertyValue(name, value);
		}

		string ISimaticNode.NodeId()
		{
			return NodeId();
		}

		string ISimaticNode.BrowseName()
		{
			return BrowseName();
		}

		string ISimaticNode.NodeName()
		{
			return NodeName();
		}

		string ISimaticNode.NodeType()
		{
			return NodeType();
		}

		string ISimaticNode.LocalData()
		{
			return LocalData();
		}

		string ISimaticNode.DataBlockDataType()
		{
			return DataBlockDataType();
		}

		object ISimaticNode.GetRootFolder()
		{
			return GetRootFolder();
		}

		string ISimaticNode.GetRootFoldersName()
		{
			return GetRootFoldersName();
		}

		IEnumerable<ISimaticNode> ISimaticNode.GetChildren()
		{
			return this.GetChildren();
		}

		IInterfaceListHandler ISimaticNode.CreateInterfaceListHandler()
		{
			return CreateInterfaceListHandler();
		}

		/// <summary>
		/// Returns the constructor's factory, null included, for IServiceFactory, and this instance
		/// for ISimaticNode. Any other type yields null.
		/// </summary>
		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(IServiceFactory))
			{
				return m_ServiceFactory;
			}
			if (serviceType == typeof(ISimaticNode))
			{
				return this;
			}
			return null;
		}

		/// <summary>
		/// Readonly after construction and visible to subclasses.
		/// </summary>
		protected readonly IServiceFactory m_ServiceFactory;
	}
}
