// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService
{
    public interface IDataMappingEntry
    {
        int Index { get; }
        string LocalData { get; }
        dynamic Aid { get; set; }
        dynamic Crc { get; set; }
        dynamic IsArrayElement { get; set; }
        dynamic Lids { get; set; }
        dynamic ParentTypeDataRid { get; set; }
        dynamic Rid { get; set; }
    }
}
