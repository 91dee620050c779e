// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider
{
    /// <summary>The images of hardware types; the stand-in holds none, so every type is shown without one.</summary>
    public class ImageProvider : ServiceDlc, IImageProvider
    {
        public dynamic GetConfigObjectImage(object p0, object p1) => null;
    }
}
