/*
 * Declares two flag enumerations: the kinds of client interface lists, and the OPC UA feature
 * switches that can be combined in one value.
 */
using System;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Welrator.OpcUa.BusinessLogic.Attributes;
using Siemens.Welrator.OpcUa.BusinessLogic.Base.Functions.Node;
using Siemens.Welrator.OpcUa.BusinessLogic.Functions.Report.Evaluation;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.SystemObject;
using Siemens.Welrator.PlcLanguages.Utilities;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public class ClientInterfaceListTypes
    {
        /// <summary>
        /// Values up to 128 are single bits, but 129 to 133 are not. For example,
        /// ClientInterfaceList (129) has the same bits as ClientInterface | Read, so those members
        /// must be compared by equality rather than with HasFlag.
        /// </summary>
        [Flags]
        public enum Types : byte
        {
            None = 0,
            Read = 1,
            Write = 2,
            Method = 4,
            Interface = 8,
            AllServerEndpointGroup = 16,
            CLIENTTABLE = 32,
            Client = 64,
            ClientInterface = 128,
            ClientInterfaceList = 129,
            ClientInterfaceSelectionList = 130,
            Collectif = 131,
            LocalDescription = 132,
            ServerInterface = 133,
            /// <summary>
            /// Alias with the value 4, so ServerMethod and Method are indistinguishable at run
            /// time.
            /// </summary>
            ServerMethod = Method
        }
    }
    public class OpcUaFeatures
    {
        /// <summary>
        /// Each feature occupies its own bit, so several features can be ORed together and tested
        /// individually.
        /// </summary>
        [Flags]
        public enum Feature
        {
            None = 0x0000,
            Server = 0x0001,
            Client = 0x0002,
            ServerContainerDownload = 0x0004,
            ServerStructsAreError = 0x0008,
            ServerMethodsAreError = 0x0010,
            ServerSupportsDiagViaOms = 0x0020,
            ServerSupportsDiagFunctions = 0x0040,
            NewSubtypes = 0x0080,
            ClientGenerateUdtsForStructs = 0x0100,
            EditingEnabled = 0x0200,
        }
    }
}
