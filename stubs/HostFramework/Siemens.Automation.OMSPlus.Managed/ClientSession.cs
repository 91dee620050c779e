// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public class ClientSession
    {
        public dynamic DeleteObjectRemote(params object[] args) => null;
        public dynamic DownloadObject(params object[] args) => null;
        public dynamic EndTransaction(params object[] args) => null;
        public dynamic Explore(params object[] args) => null;
        public dynamic GetClassFromID(params object[] args) => null;
        public dynamic GetNextTemporyRID(params object[] args) => null;
        public dynamic IsInTransaction { get; set; }
        public dynamic ProxyObjectRoot { get; set; }
        public dynamic StartTransaction(params object[] args) => null;
    }
}
