// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public class DatablockTypeStructure
    {
        public dynamic Type { get; set; }

        /// <summary>The type the DB is made of (its Name, e.g. TCON_IP_v4).</summary>
        public dynamic OfType { get; set; }
    }
}
