/*
 * Declares a single initialization entry point that takes the id of a core object as a string.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface ILanguageNotificationService
    {
        void Init(string coreObjectId);
    }
}
