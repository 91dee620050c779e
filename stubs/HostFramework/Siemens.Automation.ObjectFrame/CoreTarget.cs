// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The object type of every target (device that holds software); a project object of a type derived from it is a target.</summary>
    public class CoreTarget
    {
    }
}
