/*
 * Imports a server description from a cancellable file read or from an online endpoint, each
 * returning bool; error details come back through an out parameter.
 */
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.Online.Interfaces;

namespace Siemens.Welrator.OpcUa.UserInterface.GridFactory {
    internal interface IDescriptionImporter {
        bool ImportDescription(string fileName, ICancelable cancelable);
        bool ImportOnlineDescription(IEndpointDescription endpointDescription);
        void GetErrorInformation(out UaNodeSet.ErrorInformation erroInfo);
    }
}
