// Part of the stand-in for the host framework.
using System.IO;

namespace Siemens.Automation.ObjectFrame
{
    public class CoreBlob
    {
        public dynamic GetStream(params object[] args) => null;

        public long Length => m_Content.Length;
        public dynamic WriteFromStream(params object[] args) => null;

        public virtual byte[] ReadToArray() { return Data; }

        private byte[] m_Content = new byte[0];

        public Stream GetStream() => GetStream(BlobMode.Standard, FileAccess.Read);

        public Stream GetStream(BlobMode mode) => GetStream(mode, mode == BlobMode.Write || mode == BlobMode.WriteBinary ? FileAccess.Write : FileAccess.Read);

        public Stream GetStream(BlobMode mode, FileAccess access)
        {
            return access == FileAccess.Read ? (Stream)new MemoryStream(m_Content, false) : new StoringStream(this);
        }

        public void WriteFromStream(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                m_Content = copy.ToArray();
            }
        }

        private sealed class StoringStream : MemoryStream
        {
            private readonly CoreBlob m_Blob;

            public StoringStream(CoreBlob blob)
            {
                m_Blob = blob;
            }

            protected override void Dispose(bool disposing)
            {
                m_Blob.m_Content = ToArray();
                base.Dispose(disposing);
            }
        }

        public CoreBlob(object p0) { }

        public CoreBlob() { }

        /// <summary>The bytes of the blob.</summary>
        public byte[] Data { get; set; } = new byte[0];
    }
}
