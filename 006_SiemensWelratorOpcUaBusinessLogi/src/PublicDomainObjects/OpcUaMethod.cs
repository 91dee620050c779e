/*
 * Exposes a method node's input and output arguments as type elements and stores mappings through
 * the node set's extension registry. Each argument property reruns the conversion on every read
 * and returns a fresh read-only list.
 */
using System.Collections.Generic;
using System.Linq;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects
{
    /// <summary>
    /// Implementation of <see cref="IOpcUaMethod"/>.
    /// </summary>
    internal class OpcUaMethod : 
        OpcUaMappingNode<UaMethod>, 
        IOpcUaMethod
    {
        public OpcUaMethod(UaMethod node, UaNodeSet uaNodeSet, IChangeRecorder changeRecorder, IOpcUaPublicDomainObjectsFactory domainObjectsFactory)
            : base(node, uaNodeSet, changeRecorder, domainObjectsFactory)
        {
        }

        /// <summary>
        /// When the node returns no argument variable, GetArguments yields nothing and the list is
        /// empty.
        /// </summary>
        public IEnumerable<OpcUaTypeElement> InputArguments => this.GetArguments(this.Node.GetInputArguments()).ToList().AsReadOnly();

        public IEnumerable<OpcUaTypeElement> OutputArguments => this.GetArguments(this.Node.GetOutputArguments()).ToList().AsReadOnly();

        private IEnumerable<OpcUaTypeElement> GetArguments(UaVariable argumentVariable)
        {
            // Arguments without a data type id are skipped, and a null variable or argument list
            // produces no elements.
            foreach (Argument arg in argumentVariable?.Arguments?.Where(t => t.DataTypeId != null) ?? Enumerable.Empty<Argument>())
            {
                var dataTypeId = this.DomainObjectsFactory.CreateOpcUaNodeId(arg.DataTypeId, this.UaNodeSet);
                OpcUaStructuredDataType opcUaStructuredDataType;

                // A resolved structure type is described through its structured view. Any other
                // case, including a null data type, falls back to the data type id. In both
                // branches the array flag picks the array variant.
                if (arg.DataType?.IsStructure == true)
                {
                    opcUaStructuredDataType = this.DomainObjectsFactory.CreateStructuredDataType(arg.DataType, this.UaNodeSet);
                    yield return arg.IsArray ? OpcUaTypeElement.FromStructuredArrayTypeElement(opcUaStructuredDataType, arg.Name) : OpcUaTypeElement.FromStructuredTypeElement(opcUaStructuredDataType, arg.Name);
                }
                else
                {
                    yield return arg.IsArray ? OpcUaTypeElement.FromArraySimpleType(dataTypeId, arg.Name) : OpcUaTypeElement.FromSimpleType(dataTypeId, arg.Name);
                }
            }
        }

        protected override void RegisterSimaticExtension(string valueValue)
        {
            // Registration goes through the node set, whereas ClearMapping unregisters entries
            // directly on the node.
            this.UaNodeSet.RegisterWelratorExtension(this.Node, valueValue);
        }
    }
}
