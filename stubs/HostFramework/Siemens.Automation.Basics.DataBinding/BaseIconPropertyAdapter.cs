// Part of the stand-in for the host framework.
using System.Drawing;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>The icon of an object, read-only.</summary>
    public class BaseIconPropertyAdapter : PropertyAdapter<Image>
    {
        public BaseIconPropertyAdapter(object owner, Image image) : base("Icon", image)
        {
            PropertyOwner = owner;
            ReadOnly = true;
        }

        public BaseIconPropertyAdapter(object owner, Icon icon) : this(owner, icon?.ToBitmap())
        {
        }
    }
}
