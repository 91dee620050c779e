// Part of the stand-in for the host framework.
using System.Drawing;

namespace Siemens.Automation.CommonServices
{
    public class ImageResourceBitmap
    {
        private readonly Image m_Image;

        public ImageResourceBitmap(Image image)
        {
            m_Image = image;
        }

        public Bitmap Bitmap() => m_Image as Bitmap ?? (m_Image == null ? null : new Bitmap(m_Image));

        public Bitmap Bitmap(Size size) => m_Image == null ? null : new Bitmap(m_Image, size);

        public Icon Icon() => m_Image == null ? null : System.Drawing.Icon.FromHandle(Bitmap().GetHicon());
    }
}
