// Part of the stand-in for the host framework.
using Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService;
using System;

namespace Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService
{
    public class DataMappingEntry
    {

        public dynamic ParentTypeDataRid { get; set; }

        public dynamic Crc { get; set; }

        public dynamic Rid { get; set; }

        public dynamic Lids { get; set; }

        public dynamic Aid { get; set; }

        public dynamic IsArrayElement { get; set; }
    }
}
