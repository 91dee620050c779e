// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>Persistent expando attributes, held by name (read through IGenericAttributeSet).</summary>
    public interface IPersistentExpandoData
    {
    }
}
