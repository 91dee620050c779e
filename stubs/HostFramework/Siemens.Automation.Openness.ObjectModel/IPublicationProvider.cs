// Part of the stand-in for the host framework.

namespace Siemens.Automation.Openness.ObjectModel
{
    public interface IPublicationProvider
    {
    }
}
