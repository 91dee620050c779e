// Part of the stand-in for the host framework.
using System.Collections;
using System.Xml;

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    /// <summary>Creates the transformation that writes a nodeset together with its extensions.</summary>
    public class XmlExtensionTransformationFactory
    {
        public static XmlExtensionTransformation Create(IEnumerable extensions) => new XmlExtensionTransformation(extensions);
    }

    /// <summary>
    /// Writes a nodeset from a reader to a writer. The stand-in copies the nodeset as it is; the extension
    /// information it was created with is kept but not merged into the output.
    /// </summary>
    public class XmlExtensionTransformation
    {
        public XmlExtensionTransformation(IEnumerable extensions)
        {
            Extensions = extensions;
        }

        public IEnumerable Extensions { get; }

        public void Transform(XmlReader reader, XmlWriter writer)
        {
            reader.MoveToContent();
            writer.WriteNode(reader, true);
        }
    }
}
