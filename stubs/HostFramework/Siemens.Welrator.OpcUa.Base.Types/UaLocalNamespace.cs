// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>A namespace one server interface uses: its uri, its index in the global table and the version it requires.</summary>
    public class UaLocalNamespace
    {
        public UaLocalNamespace(string name, int globalIndex)
        {
            Name = name;
            GlobalIndex = globalIndex;
        }

        public string Name { get; }

        public int GlobalIndex { get; }

        public string RequiredVersionInformation { get; set; } = string.Empty;
    }
}
