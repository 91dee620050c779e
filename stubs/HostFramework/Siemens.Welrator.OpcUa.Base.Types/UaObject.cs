// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaObject : UaInstance, ISimaticExtensionInformationSource
    {
        public List<IWelratorExtensionInformation> SimaticExtensionInformation { get; } = new List<IWelratorExtensionInformation>();

        public void UnregisterSimaticExtension(IWelratorExtensionInformation extension) => SimaticExtensionInformation.Remove(extension);

        public dynamic DisplayNames { get; set; }
        public byte EventNotifier { get; set; }
        public dynamic Extension { get; set; }
        public List<UaReference> FindReferences(NodeId referenceType) => References.Where(r => referenceType == null || referenceType.Equals(r.ReferenceType)).ToList();
        public bool IsFolder { get; set; }
    }
}
