// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices
{
    public interface ICommandUIUpdate
    {
        bool Enabled { get; set; }
        bool Visible { get; set; }
        bool Checked { get; set; }
    }
}
