/*
 * Server interface editor domain logic bound to a configuration object id: it imports a server
 * interface from a cancellable file read, reads the server interface, and refreshes it; unlike the
 * interface editor variant, its import returns nothing.
 */
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.Online.Interfaces.Import;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.Base.Parser;

namespace Siemens.Welrator.OpcUa.UserInterface.ServerInterfaceEditorDomainLogic {
    internal interface IServerInterfaceEditorDomainLogic {

        string ConfigurationObjectId { get; }

        void ImportServerInterface(string fileName, ICancelable cancelable);

        void ReadServerInterface();

        void RefreshServerInterface();
    }
}
