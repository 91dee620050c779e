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

        /// <summary>The controller's own object model: what was downloaded to it.</summary>
        public Object Device { get; } = new Object(0, 0);

        /// <summary>
        /// Reads the object of the RID from the device into the proxy tree (under the proxy of its
        /// parent, else under the root) and into the target object.
        /// </summary>
        public Error Explore<T>(Rid rid, bool recursive, Object target, ref T result)
        {
            Object found = null;
            Error error = Device.GetObjectFromID(rid.RID, ref found);
            if (error.Failed)
            {
                return error;
            }
            Object parent = null;
            Object deviceParent = Device.FindParent(rid.RID);
            if (deviceParent == null || ProxyObjectRoot.GetObjectFromID(deviceParent.RID.RID, ref parent).Failed)
            {
                parent = ProxyObjectRoot;
            }
            parent.AddChild(found.Copy(recursive));
            if (target != null)
            {
                target.RID = found.RID;
                target.Name = found.Name;
                target.ClassObject = found.ClassObject;
                foreach (Object child in found.Children)
                {
                    target.AddChild(child.Copy(recursive));
                }
            }
            return Error.Ok;
        }

        /// <summary>Takes a copy of the object into the device's model under the object of the parent RID (else at the top).</summary>
        public Error DownloadObject<T1, T2>(Object obj, bool recursive, object force, bool keep, Rid parentRid, object placement, Rid rid, object extension, ref T1 ret, ref T2 undoId)
        {
            Object parent = null;
            if (Device.GetObjectFromID(parentRid.RID, ref parent).Failed)
            {
                parent = Device;
            }
            Object copy = obj.Copy(recursive);
            copy.RID = rid ?? obj.RID;
            parent.AddChild(copy);
            return Error.Ok;
        }

        public Error DeleteObjectRemote<T1, T2>(Rid rid, object force, ref T1 ret, ref T2 undoId)
        {
            // the object is removed from its parent on the device
            Object parent = Device.FindParent(rid.RID);
            Object found = null;
            return parent == null || parent.GetObjectFromID(rid.RID, ref found).Failed
                ? new Error(Siemens.Welrator.HwConfiguration.Basics.Basics.ErrorCode.OmsObjectNotFound)
                : parent.DeleteChildObject(found);
        }
    }
}
