// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService
{
    /// <summary>One entry of the data mapping: the index of a node and its local data.</summary>
    public class DataMappingEntry : IDataMappingEntry
    {
        public DataMappingEntry(int index, string localData)
        {
            Index = index;
            LocalData = localData;
        }

        public int Index { get; }

        public string LocalData { get; }
    }
}
