// Part of the stand-in for the host framework.
namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    /// <summary>A name in a namespace (by index).</summary>
    public class QualifiedName
    {
        public QualifiedName()
        {
        }

        public QualifiedName(ushort namespaceIndex, string name)
        {
            NamespaceIndex = namespaceIndex;
            Name = name;
        }

        public ushort NamespaceIndex { get; set; }

        public string Name { get; set; }

        public override string ToString() => NamespaceIndex == 0 ? Name : NamespaceIndex + ":" + Name;
    }
}
