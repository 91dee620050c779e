// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Connections.Constants
{
    /// <summary>The characteristics of a connection point, stored as a long.</summary>
    [Flags]
    public enum ConnFlags : long
    {
        KNOWN = 0x1,
        UNKNOWN = 0x2,
        UNILATERAL = 0x4,
        UNSPECIFIC = 0x8,
        BROADCAST = 0x10,
        MULTICAST = 0x20,

        ConnFlagIsBroadcast,

        ConnFlagIsMulticast,

        ConnFlagIsUnspec,

        ConnFlagIsUnknown,

        ConnEstablishmentDestination,

        EnableAutoGenConn,

        EnableArtificialConn,

        BroadcastTarget,

        MulticastTarget,

        UnspecificConnPoint,

        Resource_R,

        Connected,

        Broadcast,

        Multicast,

        ConnectionCharacter,

        PartnerName,

        Active
    }
}
