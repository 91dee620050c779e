// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public class Object
    {
        public dynamic CanAddChildObject(params object[] args) => null;
        public dynamic ClassObject { get; set; }
        public dynamic CreateChildObject(params object[] args) => null;
        public dynamic DeleteChildObject(params object[] args) => null;
        public dynamic Dispose(params object[] args) => null;
        public dynamic GetObjectFromID(params object[] args) => null;
        public dynamic GetVariable(params object[] args) => null;
        public dynamic Name { get; set; }
        public dynamic RID { get; set; }
        public dynamic SetRID(params object[] args) => null;
        public dynamic SetVariable(params object[] args) => null;
    }
}
