// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>Expando attributes of information, held by name (read through IGenericAttributeSet).</summary>
    public interface IExpandoInformationData : IGenericAttributeSet
    {
    }
}
