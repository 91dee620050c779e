// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>How a new object is set up: its initializer maps attribute-set types to attribute values.</summary>
    public interface ICreateParams
    {
        object Initializer { get; set; }
    }
}
