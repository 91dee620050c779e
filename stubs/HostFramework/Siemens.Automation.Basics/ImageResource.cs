// Part of the stand-in for the host framework.
using System;
using System.Drawing;

namespace Siemens.Automation.Basics
{
    /// <summary>An image of a resource: an icon or a bitmap.</summary>
    public class ImageResource
    {
        public ImageResource()
        {
        }

        public ImageResource(params object[] args)
        {
            Image = args != null && args.Length > 0 ? args[0] : null;
        }

        /// <summary>The icon or bitmap the resource holds (null for none).</summary>
        public object Image { get; }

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
