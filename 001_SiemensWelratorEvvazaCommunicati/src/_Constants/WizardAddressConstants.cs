/*
 * Holds default address strings for multicast and broadcast targets.
 */
namespace Siemens.Welrator.Evvaza.Communications._Constants
{
    internal static class WizardAddressConstants
    {
        internal const string MulticastDefault = "224.0.1.0";
        internal const string BroadcastDefault = "192.168.0.255";
    }
}
