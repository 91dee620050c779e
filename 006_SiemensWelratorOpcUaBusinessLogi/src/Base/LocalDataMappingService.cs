using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base
{
    public class LocalDataMappingService
    {
        public dynamic AdjustLocalDataMappingForArrays(params object[] args) => null;
        public dynamic AdjustLocalDataMappingForDatablocks(params object[] args) => null;
        public dynamic AdjustLocalDataMappingForMembers(params object[] args) => null;
        public dynamic AdjustLocalDataMappingForStructs(params object[] args) => null;
        public dynamic RemoveLocalDataMappings(params object[] args) => null;
    }
}
