using System;
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.DataTypes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Represents an OPC server node which is filled from an explorer data source (e.g. element navigator). It acts as a wrapper to IDataNode to
    /// not pollute the special element node with OPC server node features. The data are available via IDataNode's or IWelratorNode's GetPropertyValue
    /// interface.
    /// </summary>
    internal class WelratorNode : CommonSimaticNode
    {
        /// <summary>
        /// Creates and initializes a new instance of <see cref="WelratorNode"/> class and sets the <see cref="IServiceFactory"/>.
        /// </summary>
        /// <param name="serviceFactory">OPC server round trip service factory.</param>
        public WelratorNode(IServiceFactory serviceFactory)
            : base(serviceFactory)
        {
            // Each instance gets a fresh GUID as its id until a "NodeId" property replaces it.
            m_NodeId = Guid.NewGuid().ToString();
        }

        protected override void SetPropertyValue(String name, object value)
        {
            // Unknown property names are ignored. Values are cast to String, so a non-string value
            // throws InvalidCastException, while null is accepted.
            switch (name)
            {
                case "BrowseName":
                    m_BrowseName =  (String)value;
                    break;

                case "NodeId":
                    m_NodeId =  (String)value;
                    break;

                case "LocalData":
                    m_LocalData =  (String)value;
                    break;

                case "DataBlockDataType":
                    m_DatablockType = (String)value;
                    break;

                case "Type":
                    m_Type =  (String)value;
                    break;

                case "NodeName":
                    m_NodeName =  (String)value;
                    break;
            }
        }

        protected override string NodeId()
        {
            return m_NodeId; 
        }

        protected override string BrowseName()
        {
            return m_BrowseName;  
        }

        protected override string NodeName()
        {
            return m_NodeName;
        }

        protected override string NodeType()
        {
            return m_Type; 
        }

        protected override string LocalData()
        {
            return m_LocalData;  
        }

        protected override string DataBlockDataType()
        {
            return m_DatablockType;  
        }

        protected override string FolderType()
        {
            return "FolderType";
        }

        /// <summary>
        /// Always reports children, whatever GetChildren returns.
        /// </summary>
        protected override bool HasChildren()
        {
            return true;
        }

        protected override Type GetElementype()
        {
            // Element type and parent are not supported, so callers must not ask for them.
            throw new NotSupportedException();
        }

        protected override Object GetParent()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// There is no root folder object, only a fixed root folder name.
        /// </summary>
        protected override Object GetRootFolder()
        {
            return null;
        }

        protected override string GetRootFoldersName()
        {
            return "RootFolder";
        }

        protected override IEnumerable<ISimaticNode> GetChildren()
        {
            return null;
        }

        protected override IInterfaceListHandler CreateInterfaceListHandler()
        {
            return null;
        }

        #region Fields
        private string m_BrowseName;
        private string m_NodeId;
        private string m_LocalData;
        private string m_DatablockType;
        private string m_Type;
        private string m_NodeName;
        #endregion Fields
    }
}
