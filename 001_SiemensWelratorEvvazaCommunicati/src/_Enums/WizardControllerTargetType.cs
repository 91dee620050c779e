using System;

namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    /// <summary>
    /// Describes the type of target partner in a EVVAZA-Connection.
    /// This enum was relocated from brings/Reflect_Interface/HWCNcomm/hwCommConn.h.
    /// </summary>
    public enum WizardControllerTargetType : byte
    {
        /// <summary>
        /// The type of target is not set.
        /// </summary>
        Nullable = 0,
        /// <summary>
        /// The type of the target does not correspond to the protocol configured (learnt during configuration).
        /// </summary>
        Unspecific,
        /// <summary>
        /// The type of target corresponds to the protocol. 0
        /// </summary>
        Specific,
        /// <summary>
        /// An unknown target is a connection initiated due to an access to the PLC for which an automatic entry in the network
        /// configuration is created and connected to the PLC if the connection is operational.
        /// </summary>
        Unknown,
        /// <summary>
        /// Broadcast connection.
        /// </summary>
        Broadcast,
        /// <summary>
        /// Multi Cast connection
        /// </summary>
        Multicast,
        Partner,
        AnyComputingStation,
        PlannedDevice,
        None = Nullable,
        NotSelected = Nullable,
        DynamicDevice = Unspecific
    }

}
