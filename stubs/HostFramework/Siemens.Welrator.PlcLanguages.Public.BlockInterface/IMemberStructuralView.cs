// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMemberStructuralView : IMemberRoot, IEnumerable<IMember>
    {
        void SwitchViewElements(object p0, object p1);
        IMemberDataView CreateDataView(object p0);
        dynamic ChildrenCount { get; set; }
        IMemberList Children { get; }
        dynamic UseBulkMode();

        dynamic BlockBL { get; set; }

        IMemberView MemberView { get; }

        dynamic RecursiveAll(object p0);
    }
}
