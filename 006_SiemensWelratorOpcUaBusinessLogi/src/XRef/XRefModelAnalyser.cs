/*
 * Declares the internal class XRefModelAnalyser in the XRef namespace; its body declares no
 * fields, properties or methods, so it holds no state or behaviour.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.XRef.BL;
using Siemens.Automation.XRef.BL.Interfaces.MDM;
using Siemens.Automation.XRef.Data;
using Siemens.Automation.XRef.DB.SQF.Translator;
using Siemens.Automation.XRef.ExtensionContract.XRefSupport;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DL;
using Siemens.Welrator.OpcUa.BusinessLogic.OPCUA.TagSelectionWindow.Helper;

namespace Siemens.Welrator.OpcUa.BusinessLogic.XRef
{
    internal class XRefModelAnalyser
    {

    }
}
