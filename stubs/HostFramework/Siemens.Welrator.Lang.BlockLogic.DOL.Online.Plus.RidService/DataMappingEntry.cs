// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService
{
    /// <summary>One entry of the data mapping: the index of a node and its local data.</summary>
    public class DataMappingEntry : IDataMappingEntry
    {
        public DataMappingEntry(int index, object localData)
        {
            Index = index;
            LocalData = (localData as Siemens.Welrator.OpcUa.Base.Types.IWelratorExtensionInformation)?.ExtensionData ?? localData?.ToString();
        }

        public int Index { get; }

        public string LocalData { get; }

        public dynamic Aid { get; set; }

        public dynamic Crc { get; set; }

        public dynamic IsArrayElement { get; set; }

        public dynamic Lids { get; set; }

        public dynamic ParentTypeDataRid { get; set; }

        public dynamic Rid { get; set; }
    }
}
