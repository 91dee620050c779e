// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService
{
    public class DataMappingEntry : IDataMappingEntry
    {

        public dynamic ParentTypeDataRid { get; set; }

        public dynamic Crc { get; set; }

        public dynamic Rid { get; set; }

        public dynamic Lids { get; set; }

        public dynamic Aid { get; set; }

        public dynamic IsArrayElement { get; set; }

        public DataMappingEntry(int index, object localData)
        {
            Index = index;
            LocalData = (localData as Siemens.Welrator.OpcUa.Base.Types.IWelratorExtensionInformation)?.ExtensionData ?? localData?.ToString();
        }

        public int Index { get; }

        public string LocalData { get; }
    }
}
