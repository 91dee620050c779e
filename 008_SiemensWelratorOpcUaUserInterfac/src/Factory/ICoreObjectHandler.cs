/*
 * Creates and finds core objects for client interface lists: one generic creator driven by a
 * command id, plus dedicated creators for method, read and write lists, each taking a
 * configuration object string and a list type.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic;
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.UserInterface.Factory {
    internal interface ICoreObjectHandler {
        ICoreObject CreateCorrespondingCoreList(string commandId, string configurationObject, Types type);
        ICoreObject FindCoreObject(string id);
        ICoreObject CreateCoreMethodList(string configurationObject, Types type);
        ICoreObject CreateCoreReadList(string configurationObject, Types type);
        ICoreObject CreateCoreWriteList(string configurationObject, Types type);
    }
}
