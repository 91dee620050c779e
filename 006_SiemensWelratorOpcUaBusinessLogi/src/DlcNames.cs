/*
 * Holds public const strings naming services, looked up by these exact names. Some belong to this
 * assembly's namespace and others point outside it.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public static class DlcNames
    {
        public const string OpcUaServiceDlc = "Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc";
        public const string ConfigService = "Siemens.Welrator.OpcUa.BusinessLogic.Services.ConfigService.ConfigService";
        /// <summary>
        /// These two entries use names outside this business-logic namespace.
        /// </summary>
        public const string FolderService = "Siemens.Automation.DomainServices.FolderService";
        public const string ServerInterfaceCleanChecker = "Siemens.Welrator.OpcUa.BusinessLogic.CleanChecker.ServerInterfaceCleanChecker";
        public const string ServerInterfaceCleanCheckerProxy = "Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.ServerInterfaceCleanCheckerProxy";
    }
}
