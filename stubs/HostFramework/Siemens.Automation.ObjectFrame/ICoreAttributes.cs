// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>Name and subtype of a core object.</summary>
    public interface ICoreAttributes
    {
        string Name { get; set; }
        string Subtype { get; set; }
    }
}
