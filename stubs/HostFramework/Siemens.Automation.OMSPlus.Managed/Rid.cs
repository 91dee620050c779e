// Part of the stand-in for the host framework.
namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>The id of an object or class in the controller's object model.</summary>
    public class Rid
    {
        public Rid(uint rid)
        {
            RID = rid;
        }

        public uint RID { get; set; }

        public override string ToString() => RID.ToString();
    }
}
