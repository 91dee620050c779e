/*
 * Contract for the client interface editor's domain logic: creating and finding interface list
 * handlers, saving an XML interface file by name, loading one as a Stream, and exposing a feedback
 * displayer.
 */
using System.IO;
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;

namespace Siemens.Welrator.OpcUa.UserInterface.ClientInterfaceEditorDomainLogic
{
    internal interface IClientInterfaceEditorDomainLogic
    {
        IInterfaceListHandler CreateClientInterfaceListHandler(Types type, string coreObjectId, string name);
        IInterfaceListHandler FindClientInterfaceListHandler(string id);
        void SaveXmlInterfaceFile(string fileName);
        Stream LoadXmlInterfaceFile();
        FeedbackDisplayer FeedbackDisplayer { get; }
    }
}
