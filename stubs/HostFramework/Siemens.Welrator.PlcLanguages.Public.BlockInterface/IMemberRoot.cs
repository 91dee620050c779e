// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberRoot
    {
        dynamic Base { get; set; }
        IMemberList Children { get; }

        ICoreObject Block { get; }

        IMember Find(object p0);

        IMemberRoot CreateDataView(object p0);
    }
}
