// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberContainer : System.Collections.Generic.IEnumerable<IMember>
    {
        IMemberList Children { get; }

        dynamic Parent { get; set; }

        dynamic ChildrenCount { get; set; }

        dynamic Name { get; set; }
    }
}
