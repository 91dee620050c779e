// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider
{
    public interface IImageProvider
    {
        dynamic GetConfigObjectImage(object p0, object p1);
    }
}
