/*
 * Declares an empty internal class with no members, fields or behavior.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.XRef.Data;
using Siemens.Automation.XRef.ExtensionContract.XRefSupport;

namespace Siemens.Welrator.OpcUa.BusinessLogic.XRef
{
    internal class ServerInterfaceFolder
    {
    }
}
