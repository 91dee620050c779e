// Part of the stand-in for the host framework.
using System.Drawing;
using System.Linq;
using Siemens.Automation.Basics;
using System.Drawing.Imaging;

namespace Siemens.Automation.CommonServices
{
    public class IconService : StandInDlc, IIconService
    {
        public ImageResourceBitmap Inactive(ImageResource image)
        {
            Image source = image?.Image as Image ?? (image?.Image as Icon)?.ToBitmap();
            if (source == null)
            {
                return new ImageResourceBitmap(null);
            }
            var gray = new Bitmap(source.Width, source.Height);
            using (var graphics = Graphics.FromImage(gray))
            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix(new[]
                {
                    new[] { 0.3f, 0.3f, 0.3f, 0, 0 },
                    new[] { 0.59f, 0.59f, 0.59f, 0, 0 },
                    new[] { 0.11f, 0.11f, 0.11f, 0, 0 },
                    new float[] { 0, 0, 0, 1, 0 },
                    new float[] { 0, 0, 0, 0, 1 }
                }));
                graphics.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
            }
            return new ImageResourceBitmap(gray);
        }

        /// <summary>The images drawn one over the other, on the size of the first.</summary>
        public dynamic Merge(params object[] args)
        {
            var images = args.OfType<ImageResource>().Select(i => i.Bitmap()).Where(b => b != null).ToList();
            if (images.Count == 0)
            {
                return new ImageResourceBitmap(null);
            }
            var merged = new Bitmap(images[0].Width, images[0].Height);
            using (var graphics = Graphics.FromImage(merged))
            {
                foreach (Bitmap image in images)
                {
                    graphics.DrawImage(image, 0, 0, merged.Width, merged.Height);
                }
            }
            return new ImageResourceBitmap(merged);
        }

        public virtual dynamic Inactive(object p0) { return default(dynamic); }
    }
}
