// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.Conversion
{
    /// <summary>The settings a converter is configured with, by name.</summary>
    public interface IConverterContext
    {
        string this[string name] { get; }
    }
}
