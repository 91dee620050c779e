/*
 * Describes an OPC UA object node, keeping its event notifier byte and whether it is a folder,
 * which chooses between "Folder" and "Object" as its shown type.
 */
using Siemens.Welrator.OpcUa.Base.Builder;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaInformation
{
    internal class UaObjectInformation : UaNodeInformation, IUaObjectInformation
    {
        public UaObjectInformation() 
            : base()
        {
            NodeClass = BuilderDefines.UaNodeClass.Object;
        }

        public byte EventNotifier { get; set; }

        public bool IsFolder { get; set; }

        public override string DisplayTypeString()
        {
            return IsFolder ? "Folder" : "Object";
        }
    }
}
