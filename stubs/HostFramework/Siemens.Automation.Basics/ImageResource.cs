// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics
{
    public class ImageResource
    {
        public ImageResource(object image)
        {
            Image = image;
        }

        public object Image { get; }

        public virtual dynamic Bitmap(object p0) { return null; }

        /// <summary>The image as a bitmap; null when there is none.</summary>
        public System.Drawing.Bitmap Bitmap()
        {
            switch (Image)
            {
                case System.Drawing.Bitmap bitmap:
                    return bitmap;
                case System.Drawing.Icon icon:
                    return icon.ToBitmap();
                case System.Drawing.Image image:
                    return new System.Drawing.Bitmap(image);
                default:
                    return null;
            }
        }

        public ImageResource()
        {
        }

        public ImageResource(params object[] args)
        {
        }

        public ImageResource(object p0, object p1, object p2) { }
    }
}
