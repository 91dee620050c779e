// Part of the stand-in for the host framework.

using System.Drawing;
using System.Reflection;
using System.Resources;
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

        /// <summary>The image of the id in the resources of the type (a generated resource class, through its ResourceManager).</summary>
        public ImageResource(System.Type resourceType, string imageId)
        {
            var manager = resourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(null) as ResourceManager
                ?? new ResourceManager(resourceType);
            Image = manager.GetObject(imageId);
        }

        public ImageResource(object p0, object p1, object p2) { }

        /// <summary>The image as an icon; null when it holds none.</summary>
        public Icon Icon()
        {
            if (Image is Icon icon)
            {
                return icon;
            }
            return Image is Bitmap bitmap ? System.Drawing.Icon.FromHandle(bitmap.GetHicon()) : null;
        }
    }
}
