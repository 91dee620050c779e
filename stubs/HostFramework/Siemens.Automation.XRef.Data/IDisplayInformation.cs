// Part of the stand-in for the host framework.
namespace Siemens.Automation.XRef.Data
{
    /// <summary>How the cross-reference list shows an element.</summary>
    public interface IDisplayInformation
    {
        string GetName();

        string GetDeviceName();

        string GetAddress();

        Siemens.Welrator.OpcUa.Bl.Online.Subscription.XRefObjectState GetState();

        bool CanBeDeleted();
    }
}
