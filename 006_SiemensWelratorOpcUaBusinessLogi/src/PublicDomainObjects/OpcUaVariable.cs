/*
 * Wraps a node-set variable and exposes its stored values as OpcUaVariant, converting each value's
 * type tag on every read and write. Typed single-value reads go through one generic helper, which
 * returns a status instead of throwing. ClearValues and AddValue change the node and record each
 * change with the ChangeRecorder. The variable's data type is resolved through the domain-objects
 * factory only once, on first use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;
using Siemens.Welrator.OpcUa.Base.Types;
using I = OpcUa.Itf.Interfaces.InternalConversions;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects
{
	internal class OpcUaVariable : OpcUaMappingNode<UaVariable>, IOpcUaVariable
    {
        /// <summary>
        /// Lazy caches the first result of GetOpcUaDataType, including a null one, so later calls
        /// never try the lookup again.
        /// </summary>
        private readonly Lazy<IOpcUaDataType> m_OpcUaDataType;


        public OpcUaVariable(UaVariable node, UaNodeSet uaNodeSet, IChangeRecorder changeRecorder, IOpcUaPublicDomainObjectsFactory domainObjectsFactory) : base(node, uaNodeSet, changeRecorder, domainObjectsFactory)
        {
            m_OpcUaDataType = new Lazy<IOpcUaDataType>(GetOpcUaDataType);
        }

        /// <summary>
        /// Returns Empty for no values, TooMany for two or more, and Ok with the converted value
        /// for exactly one. In the first two cases the value stays null.
        /// </summary>
        public OpcUaVariableValueStatus TryGetSingleValue(out OpcUaVariant value)
        {
            value = null;
            if (Node.Values.Count == 0)
            {
                return OpcUaVariableValueStatus.Empty;
            }

            if (Node.Values.Count > 1)
            {
                return OpcUaVariableValueStatus.TooMany;
            }

            var singleValue = Node.Values.Single();
            value = OpcUaVariant.From(I.DataTypeConverter.Convert(singleValue.Vtype), singleValue.IsArray, singleValue.Value);
            return OpcUaVariableValueStatus.Ok;
        }

        public OpcUaVariableValueStatus TryGetSingleUInt32Value(out uint value)
        {
            return this.TryGetSingleValue(OpcUaValueType.UInt32, out value);
        }

        public OpcUaVariableValueStatus TryGetSingleUInt16Value(out ushort value)
        {
            return this.TryGetSingleValue(OpcUaValueType.UInt16, out value);
        }

        public OpcUaVariableValueStatus TryGetSingleByteValue(out byte value)
        {
            return this.TryGetSingleValue(OpcUaValueType.Byte, out value);
        }

        public OpcUaVariableValueStatus TryGetSingleGuidValue(out Guid value)
        {
            return this.TryGetSingleValue(OpcUaValueType.Guid, out value);
        }

        public bool TryGetDataType(out IOpcUaDataType opcUaDataType)
        {
            opcUaDataType = m_OpcUaDataType.Value;
            return opcUaDataType != null;
        }

        public void ClearValues()
        {
            // Recorded before clearing so the log still sees the old values. These are joined with
            // no separator, so values "1" and "2" are logged as "12".
            ChangeRecorder.RecordStructureChange(Node.FilterId, NodeId.ToString(), "ClearValues", Values.Aggregate(string.Empty, (s, variant) => s + variant));
            Node.Values.Clear();
        }

        public void AddValue(OpcUaVariant value)
        {
            if (value == null)
            {
                // A null value is rejected before the node is touched, so nothing is added or
                // recorded for it.
                throw new ArgumentNullException(nameof(value));
            }

            Node.Values.Add(new Variant(I.DataTypeConverter.Convert(value.Type), value.IsArray, value.Value));
            ChangeRecorder.RecordStructureChange(Node.FilterId, NodeId.ToString(), "AddValue", value.ToString());
        }

        /// <summary>
        /// Rebuilt on every enumeration from the node's current list, so it reflects later AddValue
        /// or ClearValues calls.
        /// </summary>
        public IEnumerable<OpcUaVariant> Values => 
            Node.Values.Select(t => OpcUaVariant.From(I.DataTypeConverter.Convert(t.Vtype), t.IsArray, t.Value));

        private IOpcUaDataType GetOpcUaDataType()
        {
            IOpcUaDataType result = null;
            // Without a data-type reference the result stays null, so TryGetDataType returns
            // false.
            if (Node.DataType != null)
            {
                // The factory's success flag is ignored, so the returned value is whatever it
                // leaves in result.
                DomainObjectsFactory.TryCreateOpcUaNodeType(Node.DataType, UaNodeSet, out result);
            }
            return result;
        }

        private OpcUaVariableValueStatus TryGetSingleValue<T>(OpcUaValueType valueType, out T value)
        {
            value = default(T);
            OpcUaVariant variant;
            var status = TryGetSingleValue(out variant);
            if (status != OpcUaVariableValueStatus.Ok)
            {
                return status;
            }

            // Both the value-type tag and the runtime type must match. A UInt32 tag whose value is
            // boxed as an int gives TypeMissmatch.
            if (variant.Type != valueType|| variant.Value.GetType() != typeof (T))
            {
                return OpcUaVariableValueStatus.TypeMissmatch;
            }

            value = (T) variant.Value;
            return OpcUaVariableValueStatus.Ok;
        }

        /// <summary>
        /// Stores the given string on the node as a node-set extension under the value key.
        /// </summary>
        protected override void RegisterSimaticExtension(string valueValue)
        {
            UaNodeSet.RegisterWelratorExtension(Node, UaWelratorExtended.Valuevalue, valueValue);
        }
    }
}
