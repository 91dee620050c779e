/*
 * Wraps a data type node from a parsed node set as a domain object, adding struct and
 * standard-type queries on top of the shared node and type behavior of its base class. The
 * structured view is built by the factory only on first access, while the standard type id is
 * derived from the numeric node id.
 */
using System;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects
{
    internal class OpcUaDataType : 
        OpcUaType<UaDataType>,
        IOpcUaDataType
    {
        private readonly Lazy<OpcUaStructuredDataType> m_OpcUaStructuredDataType;

        public OpcUaDataType(UaDataType node, UaNodeSet uaNodeSet, IOpcUaPublicDomainObjectsFactory domainObjectsFactory)
            : base(node, uaNodeSet, domainObjectsFactory, OpcUaTypes.DataType)
        {
            // Deferred so the factory builds the structured view once, on the first successful
            // read of StructuredType, and never for non-struct types, which that getter rejects
            // first.
            m_OpcUaStructuredDataType = new Lazy<OpcUaStructuredDataType>(() => DomainObjectsFactory.CreateStructuredDataType(this.Node, this.UaNodeSet));
        }

        public bool IsStruct => this.Node.IsStructure;

        public OpcUaStructuredDataType StructuredType
        {
            get
            {
                // Checking here stops the lazy factory call from running for non-struct nodes, so
                // callers should test IsStruct before reading.
                if (!this.IsStruct)
                    throw new InvalidOperationException($"{this.BrowseName} is no struct type.");

                return this.m_OpcUaStructuredDataType.Value;
            }
        }

        public OpcUaNodeIdBase DataTypeId => this.NodeId;

        public bool IsStandardOpcUaDataType => OpcUaTypeElement.IsStandardOpcUaDataTypeInternal(this.DataTypeId);

        public OpcUaTypeId StandardOpcUaDataTypeId
        {
            get
            {
                if (!this.IsStandardOpcUaDataType)
                    throw new InvalidOperationException($"{this.BrowseName} is no StandardOpcUaDataType");

                // The numeric identifier is narrowed to uint and cast to the enum, so a standard
                // type whose numeric id is 1 yields the OpcUaTypeId member with value 1.
                return (OpcUaTypeId)(uint)((OpcUaNumericNodeId)this.DataTypeId).NodeId;
            }
        }
    }
}
