// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    public class DeviceItemBaseData
    {
        public static dynamic LeadingRedundantPartner { get; set; }

        public static readonly RelationId Children = (RelationId)121;
        public static readonly RelationId Controller = (RelationId)122;
    }
}
