/*
 * Declares renaming of a core object, plus a second call that also takes an interface list handler
 * to rename along with it.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface IRenamingService
    {
        void Rename(ICoreObject coreObject, string name);

        void RenameListAndHandler(ICoreObject coreObject, IInterfaceListHandler handler, string name);
    }
}
