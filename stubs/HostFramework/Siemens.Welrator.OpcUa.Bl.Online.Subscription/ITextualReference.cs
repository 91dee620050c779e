// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Bl.Online.Subscription
{
    public interface ITextualReference
    {
        dynamic GetSubstituteBrowsableType(params object[] args);
    }
}
