// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Model
{
    public interface IExtensionDataBagPlugin
    {
    }
}
