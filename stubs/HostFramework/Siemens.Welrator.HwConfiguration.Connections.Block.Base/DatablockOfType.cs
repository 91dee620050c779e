// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    /// <summary>The type a data block is made of.</summary>
    public class DatablockOfType
    {
        public DatablockOfType(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
