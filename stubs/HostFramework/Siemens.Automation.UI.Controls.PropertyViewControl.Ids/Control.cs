// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.PropertyViewControl.Ids
{
    /// <summary>Ids of the property view's Control entries, as its pages name them (kept apart: 001 imports the property view beside the forms).</summary>
    public static class Control
    {
        public const string ControlMethod = "control_Method";
        public const string ControlMethodList = "control_MethodList";
        public const string ControlReadWriteList = "control_ReadWriteList";
    }
}
