/*
 * Exposes the node's name as its only attribute, "TreeViewNodeColumn", which a tree view can read
 * and edit through the property methods.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    using System;
    using Siemens.Welrator.OpcUa.Base.Types;

    class UaDataTreeNode : UaDataNode
    {
        public UaDataTreeNode(UaNodeSet uaNodeSet, UaInstance uaInstance)
            : base(uaNodeSet, uaInstance)
        {
        }

        public override String[] AttributeStrings()
        {
            String[] attribStrings = { "TreeViewNodeColumn" };
            return attribStrings;
        }

        public override String GetPropertyValue(String attribute)
        {
            if (attribute == "TreeViewNodeColumn")
            {
                return NodeName;
            }
            // Any other attribute name gives an empty string, not null.
            return string.Empty;
        }

        public override void SetPropertyValue(String attribute, object value)
        {
            if (attribute == "TreeViewNodeColumn")
            {
                // The cast throws if value is not a string. Other attribute names are ignored.
                NodeName = (String)value;
            }
        }
    }
}
