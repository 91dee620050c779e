// Part of the stand-in for the host framework.
using System.IO;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>A binary attribute of a core object; streams opened for writing store their content when closed.</summary>
    public class CoreBlob
    {
        private byte[] m_Content = new byte[0];

        public long Length => m_Content.Length;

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
    }
}
