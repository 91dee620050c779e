// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.Model.Blocks
{
    /// <summary>The object type of a data block.</summary>
    public class DataBlockData
    {
        public static readonly string FullName = typeof(DataBlockData).FullName;
    }
}
