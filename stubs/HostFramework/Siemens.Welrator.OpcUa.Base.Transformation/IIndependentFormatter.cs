// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public interface IIndependentFormatter
    {
        dynamic GetVersionIndependentReadAccess(params object[] args);
        dynamic State { get; set; }

        /// <summary>Puts one object on the clipboard in the given role.</summary>
        void Add(object formattable, object role, object extendedRoleData);

        System.Collections.Generic.IList<object> ClipboardTypeDescriptors { get; }

        Siemens.Automation.CommonServices.ClipboardService.ITargetClipboardObjectList GetClipboardObjects(params object[] args);
    }
}
