// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService
{
    public interface IDataMappingEntry
    {
        dynamic Aid { get; set; }
        dynamic Crc { get; set; }
        dynamic IsArrayElement { get; set; }
        dynamic Lids { get; set; }
        dynamic ParentTypeDataRid { get; set; }
        dynamic Rid { get; set; }
    }
}
