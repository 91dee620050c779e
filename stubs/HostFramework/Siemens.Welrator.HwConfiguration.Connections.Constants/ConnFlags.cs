// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Connections.Constants
{
    /// <summary>
    /// The characteristics of a connection point, stored as a long. The parts spell some flags more than one way
    /// (the partner kind as BROADCAST, ConnFlagIsBroadcast, BroadcastTarget, Broadcast ...); each spelling of a flag has its value.
    /// </summary>
    [Flags]
    public enum ConnFlags : long
    {
        KNOWN = 0x1,
        UNKNOWN = 0x2,
        UNILATERAL = 0x4,
        UNSPECIFIC = 0x8,
        BROADCAST = 0x10,
        MULTICAST = 0x20,

        ConnFlagIsBroadcast = BROADCAST,

        ConnFlagIsMulticast = MULTICAST,

        ConnFlagIsUnspec = UNSPECIFIC,

        ConnFlagIsUnknown = UNKNOWN,

        ConnEstablishmentDestination = 0x40,

        EnableAutoGenConn = 0x80,

        EnableArtificialConn = 0x100,

        BroadcastTarget = BROADCAST,

        MulticastTarget = MULTICAST,

        UnspecificConnPoint = UNSPECIFIC,

        Resource_R = UNSPECIFIC,

        Connected = KNOWN,

        Broadcast = BROADCAST,

        Multicast = MULTICAST,

        ConnectionCharacter = KNOWN | UNKNOWN | UNILATERAL,

        PartnerName = UNILATERAL,

        Active = 0x200
    }
}
