// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>A product's DLC that names a new master copy of its objects and gives it an image.</summary>
    public interface IMasterCopyInitSupport
    {
        bool ProvideInitializerData(IMasterCopyInitializer initializer, ICollection<object> objects, ICollection<string> objectTypes);
    }
}
