using System;
using Siemens.Welrator.OpcUa.BusinessLogic.Online;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// data node class which represents argument node as in the OPC UA server
    /// </summary>
    internal sealed class UaDataArgumentNode : UaDataNode
    {

        /// <summary>
        /// local variable for the argument
        /// </summary>
        readonly UaVariable m_UaVariable;

        /// <summary>
        /// Constructor: self constructor
        /// </summary>
        /// <param name="associatedVariable">OPC UA variable</param>
        /// <param name="argument">argument</param>
        /// <param name="isInputArgument">is input argument</param>
        /// <param name="isOutputArgument">is output argument</param>
        public UaDataArgumentNode(UaVariable associatedVariable, Argument argument,
            bool isInputArgument, bool isOutputArgument)
            : base((associatedVariable as UaNode)?.ParentNodeSet, null)
        {
            // The base gets no UA node because an argument is not a server node; the instance is
            // set to the argument itself.
            IsArgument = true;
            m_UaVariable = associatedVariable;
            UaNodeSet = (m_UaVariable as UaNode)?.ParentNodeSet;

            // variable data assignment
            UaInstance = argument;
            // Arguments have no node id of their own; they are identified by name under the
            // associated variable.
            NodeId = string.Empty;

            // Type information
            if (!InitializeData(argument))
            {
                // When type initialisation fails, both type strings are cleared to empty rather
                // than left null.
                WelratorNodeTypeStr = string.Empty;
                NodeType = string.Empty;
            }

            // description
            Description = argument?.Description ?? string.Empty;

            // access level
            NodeAccessLevel = default(UaVariable.AccessLevelT);

            // node name and major information
            NodeName = argument?.Name;
            // The browse name equals the argument name, so it may be null when the argument is
            // null.
            BrowseName = NodeName;
            IsFolder = false;
            // Only the argument flags are set; the other kind flags are cleared so list code
            // treats the node only as an argument.
            IsVariable = false;
            IsObject = false;
            IsProperty = false;
            IsMethod = false;
            IsInputArgument = isInputArgument;
            IsOutputArgument = isOutputArgument;
        }

        /// <summary>
        /// set simatic data type name of the DB in which type E/A is present
        /// </summary>
        public string DataBlockDataType { get; set; }

        /// <summary>
        /// modified Local data for argument nodes
        /// </summary>
        public override string LocalData { get; set; }

        /// <summary>
        /// Service provider which holds UA interfaces
        /// </summary>
        /// <param name="serviceType">service type</param>
        /// <returns>service interface</returns>
        public override object GetService(Type serviceType)
        {
            // Requests for the UA variable return the variable that owns the arguments, not the
            // argument itself.
            if (serviceType == typeof(UaVariable))
            {
                return m_UaVariable;
            }
            return base.GetService(serviceType);
        }

        /// <summary>
        /// Get the value of an attribute as a string.
        /// </summary>
        /// <remarks>
        ///  <para>
        ///    Valid attributes include "DataBlockDataType", "LocalData" and all from
        ///    InfrastructureNode.
        ///  </para>
        ///  <para>Environment- and runtime-specific attributes should overwrite this method.</para>
        /// </remarks>
        /// <param name="attribute">To identify the property within the element node.</param>
        /// <returns>The string presentation of an property.</returns>
        public override string GetPropertyValue(string attribute)
        {
            // These two attributes are stored on this node; every other attribute falls through to
            // the base node.
            switch (attribute)
            {
                case "DataBlockDataType":
                    return DataBlockDataType;
                case "LocalData":
                    return LocalData;
            }
            return base.GetPropertyValue(attribute);
        }

        /// <summary>
        /// Gets a boolean value indicating whether the node has children or not
        /// </summary>
        public override bool HasChildren => false;

        /// <summary>
        /// set on/off the property "Local Data"
        /// </summary>
        public override bool AllowsSettingLocalData => false;
    }
}
