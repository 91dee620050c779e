// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The id of an attribute (variable) of an object of the controller's object model.</summary>
    public class Aid
    {
        public Aid(uint id)
        {
            Id = id;
        }

        public uint Id { get; }
    }
}
