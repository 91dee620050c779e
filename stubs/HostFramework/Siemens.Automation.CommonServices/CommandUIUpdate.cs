// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices
{
    public class CommandUIUpdate : ICommandUIUpdate
    {
        public bool Enabled { get; set; }
        public bool Visible { get; set; } = true;
        public bool Checked { get; set; }
    }
}
