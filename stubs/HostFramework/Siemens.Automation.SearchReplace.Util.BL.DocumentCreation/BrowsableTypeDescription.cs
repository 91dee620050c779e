// Part of the stand-in for the host framework.

namespace Siemens.Automation.SearchReplace.Util.BL.DocumentCreation
{
    public class BrowsableTypeDescription
    {
        public BrowsableTypeDescription(string typeName, bool includeDerived)
        {
            TypeName = typeName;
            IncludeDerived = includeDerived;
        }

        public string TypeName { get; }

        public bool IncludeDerived { get; }
    }
}
