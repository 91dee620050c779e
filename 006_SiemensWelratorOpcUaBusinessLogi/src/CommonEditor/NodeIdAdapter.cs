/*
 * Exposes a node's "NodeId" as a string property of a browsable row by supplying the base adapter
 * its converter, name, type and service type.
 */
using System.ComponentModel;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System;
namespace Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor
{
    internal class NodeIdAdapter : PropertyAdapterCore
    {
        public NodeIdAdapter(IBrowsable row, IDataNode node)
                  : base(row, node)
        {
        }

        protected override TypeConverter GetTypeConverter()
        {
            return new StringConverter();
        }

        protected override string GetPropertyName()
        {
            // This name selects which property of the node the row edits.
            return "NodeId";
        }

        protected override Type GetPropertyType()
        {
            return typeof(string);
        }

        protected override Type GetServiceType()
        {
            return typeof(NodeIdAdapter);
        }
    }
}
