// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.OMSPlus.Managed
{
    /// <summary>
    /// An online session with a controller. The stand-in holds the controller's object model in memory:
    /// downloaded objects are kept under the proxy root, explored objects are read back from there.
    /// </summary>
    public class ClientSession
    {
        private uint m_NextTemporaryRid = 0x7F000000;
        private uint m_NextRequestId;

        public Object ProxyObjectRoot { get; set; } = new Object(0, 0);

        public bool IsInTransaction { get; private set; }

        public uint GetNextTemporyRID() => m_NextTemporaryRid++;

        public Error StartTransaction<T1, T2>(Object transactionObject, ref T1 requestId, ref T2 responseExtension)
        {
            IsInTransaction = true;
            requestId = (T1)System.Convert.ChangeType(++m_NextRequestId, typeof(T1));
            return Error.Ok;
        }

        public Error EndTransaction<T1, T2>(bool commit, ref T1 requestId, ref T2 responseExtension)
        {
            IsInTransaction = false;
            return Error.Ok;
        }

        public Error GetClassFromID<T>(uint classRid, ref T found) where T : class
        {
            found = new Class(classRid) as T;
            return Error.Ok;
        }

        /// <summary>Reads the object of the RID (found under the proxy root) into the target object.</summary>
        public Error Explore<T>(Rid rid, bool recursive, Object target, ref T result)
        {
            Object found = null;
            Error error = ProxyObjectRoot.GetObjectFromID(rid.RID, ref found);
            if (error.Failed || target == null)
            {
                return error;
            }
            target.RID = found.RID;
            target.Name = found.Name;
            target.ClassObject = found.ClassObject;
            return Error.Ok;
        }

        /// <summary>Takes the object into the controller's model under the parent of the given RID.</summary>
        public Error DownloadObject<T1, T2>(Object obj, bool recursive, object force, bool keep, Rid parentRid, object placement, Rid rid, object extension, ref T1 ret, ref T2 undoId)
        {
            Object parent = null;
            if (ProxyObjectRoot.GetObjectFromID(parentRid.RID, ref parent).Failed)
            {
                parent = ProxyObjectRoot;
            }
            Object copy = null;
            return parent.CreateChildObject(obj.ClassObject != null ? new Rid(obj.ClassObject.RID.RID) : null, ref copy, null, placement, rid);
        }

        public Error DeleteObjectRemote<T1, T2>(Rid rid, object force, ref T1 ret, ref T2 undoId)
        {
            Object found = null;
            return ProxyObjectRoot.GetObjectFromID(rid.RID, ref found).Failed ? new Error(1) : Error.Ok;
        }
    }
}
