/*
 * Wraps a library type node as a public type and fixes its kind tag at construction. The parent
 * type is resolved lazily from the node's SuperNodeId by the inherited GetOpcUaType on the first
 * TryGetParentType call, and the Lazy caches that result.
 */
using System;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects
{
    /// <summary>
    /// Generic opcua type
    /// </summary>
    internal class OpcUaType<T> : OpcUaNode<T>, IOpcUaType where T:UaType
    {
#region Fields & Properties
        /// <summary>
        /// Parent Type
        /// </summary>
        private readonly Lazy<IOpcUaType> m_Type;

        #endregion

        /// <summary>
        /// Generic constructor for types
        /// </summary>
        public OpcUaType(T node, UaNodeSet uaNodeSet, IOpcUaPublicDomainObjectsFactory domainObjectsFactory, OpcUaTypes type):base(node, uaNodeSet, domainObjectsFactory)
        {
            Type = type;

            // Deferring the lookup keeps construction from walking the type hierarchy. A null
            // result is cached too and is not retried.
            m_Type = new Lazy<IOpcUaType>(()=> GetOpcUaType(Node.SuperNodeId));
        }
        
        /// <inheritdoc />
        public bool IsAbstract => Node.IsAbstract;
        
        /// <inheritdoc />
        public OpcUaTypes Type { get; }
        
        /// <inheritdoc />
        public bool TryGetParentType(out IOpcUaType opcUaType)
        {
            opcUaType = m_Type.Value;
            // False means no parent type could be resolved for SuperNodeId.
            return opcUaType != null;
        }
    }
}
