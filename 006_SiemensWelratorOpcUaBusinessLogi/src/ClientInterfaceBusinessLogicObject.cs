/*
 * Connects client interface core objects to an OPC UA block service. Delete, rename and copy hooks
 * raised by the object framework are forwarded to that service, together with the working context,
 * old name or copy scope each call needs. The service is found by loading a DLC through the
 * working context's DlcManager, asking it for an IServiceFactory and then for the wanted service,
 * and the block service is cached once found. When no service resolves, each hook does nothing.
 * Two static tables of fixed strings sit beside it: core object type names and MDD attribute names
 * for interface and size limits.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;
using Action = Siemens.Automation.ObjectFrame.Meta.Action;


namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class ClientInterfaceBusinessLogicObject : IBusinessLogicObject, IBusinessLogicNotification, IDeleteHook, ICoreHook,
       IObjectChangedHook, ICopyHook
    {
        /// <summary>
        /// Get the Wrapper Service
        /// </summary>
        /// <returns></returns>
        private IOpcUaBlockService OpcUaBlockService()
        {
            // The ?? stores whatever the lookup returns; if that is null, the next call repeats
            // the DLC lookup, so a service that becomes loadable later is still picked up.
            return m_OpcUaBlockService ??
                (m_OpcUaBlockService = GetServiceFactoryService<IOpcUaBlockService>());
        }

        /// <summary>
        /// Handles deleting in OPC UA PLC 
        /// </summary>
        /// <param name="deletedObject"></param>
        /// <param name="deletedAction"></param>
        private void HandleDelete(ICoreObject deletedObject, Action deletedAction)
        {
            // When no service resolves, the null-conditional call skips the notification and the
            // delete goes ahead without any OPC UA handling.
            OpcUaBlockService()?.ClientInterfaceDeleted(deletedObject, WorkingContext, 
                deletedAction);
        }

        /// <summary>
        /// Handles when a client interface is renamed
        /// </summary>
        /// <param name="changeObject"></param>
        /// <param name="oldName"></param>
        private void HandleRename(ICoreObject changeObject, string oldName)
        {
            // Hands over the object and its previous name; nothing happens when no service
            // resolves.
            OpcUaBlockService()?.ClientInterfaceRenamed(changeObject, oldName);
        }

        /// <summary>
        /// Set by the constructor; GetServiceFactoryService reads its DlcManager, so a null context
        /// makes any service lookup throw a NullReferenceException.
        /// </summary>
        protected IWorkingContext WorkingContext
        {
            get; set;
        }

        /// <summary>
        /// Gets a service implementation from the service provider
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private T GetServiceFactoryService<T>() where T : class
        {
            // Try to load the dlc class
            var provider = WorkingContext.DlcManager.Load(
                "Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc")
                as System.IServiceProvider;
            // The as-cast and ?. turn a null load result, or one that is not an IServiceProvider,
            // into a null result instead of an exception.
            var serviceFactory = provider?.GetService<IServiceFactory>();
            // Returns null when no factory is provided, otherwise whatever the factory hands back
            // for T.
            return serviceFactory == null ? null : serviceFactory.GetService<T>();
        }



        public ClientInterfaceBusinessLogicObject(IWorkingContext context)
        {
            WorkingContext = context;
        }

        public ICoreObject CoreObject { get; set; }

        public void OnDelete(ICoreObject deletedObject, IDeleteContext deleteContext)
        {
            // The delete context's Action travels with the object to ClientInterfaceDeleted.
            HandleDelete(deletedObject, deleteContext.Action);
        }

        public void OnModelChanged(NotificationType notificationType, ModelChangeTypes modelChangeTypes,
            IModelChanges modelChanges)
        {

        }

        public void OnObjectChanged(ICoreObject changedObject, Siemens.Automation.ObjectFrame.Events.ObjectChangedEventArgs[] eventArgs)
        {
            // Events are handled one by one in array order; several Name changes in one array give
            // one rename notification each, each with its own old value.
            foreach (var eventArg in eventArgs)
            {
                OnObjectChanged(changedObject, eventArg);
            }
        }

        public void OnObjectChanged(ICoreObject changedObject,
            Siemens.Automation.ObjectFrame.Events.ObjectChangedEventArgs eventArg)
        {
            // Only changes to the core Name attribute, matched by its full attribute name, count;
            // all other attributes are ignored.
            if (eventArg.AttributeFullName == "Siemens.Automation.ObjectFrame.ICoreAttributes.Name")
            {
                HandleRename(changedObject, eventArg.OldValue.ToString());
            }
        }
        /// <summary>
        /// Cache for OpcUaBlockService; stays null until a lookup succeeds.
        /// </summary>
        private IOpcUaBlockService m_OpcUaBlockService;

        public void OnCopy(Action action, ICoreObject sourceObject, ICoreObject targetObject, ICopyContext copyContext)
        {
            // The decision uses copyContext.Action, not the action parameter; moves return here,
            // so only copies reach ClientInterfaceCopy.
            if(copyContext.Action == Action.Move)
                return;

            // The PLC block service is looked up again on every copy rather than cached, and is
            // passed as null when it cannot be resolved.
            OpcUaBlockService()?.ClientInterfaceCopy(sourceObject, targetObject, copyContext.OperationScope,
                GetServiceFactoryService<Siemens.Welrator.PlcLanguages.BlockLogic.IBlockService>());
        }
    }

    /// <summary>
    /// Contains object type names as they appear in Core
    /// </summary>
    internal static class CoreObjectTypes
    {
        /// <summary>
        /// nameof makes each such value equal its property name, e.g. "TechnologicalParamFolder",
        /// so renaming the property changes the string.
        /// </summary>
        public static string TechnologicalParamFolder { get; } = nameof(TechnologicalParamFolder);

        public static string ControllerTagsFolder { get; } = nameof(ControllerTagsFolder);

        public static string ProgramBlocksFolder { get; } = nameof(ProgramBlocksFolder);

        /// <summary>
        /// Built from ProgramBlocksFolder, giving "ProgramBlocksFolder.Subfolder"; this works
        /// because static initializers run in textual order and that property is set first.
        /// </summary>
        public static string ProgramBlocksSubFolder { get; } = $"{ProgramBlocksFolder}.Subfolder";

        /// <summary>
        /// Unlike the nameof entries, this value differs from its property name, as does
        /// ProgramUnitType.
        /// </summary>
        public static string ProgramUnitFolder { get; } = "ProgramUnitsFolder";

        public static string ProgramUnit { get; } = nameof(ProgramUnit);

        public static string ProgramUnitType { get; } = "UnitData";

        public static string UnitDataImplementation { get; } =
            "PE.Siemens.Welrator.Lang.Model.ProgUnit.UnitDataImplementation";

        public static string DataBlockDataImplementation { get; } =
            "PE.Siemens.Welrator.Lang.Model.Blocks.DataBlockDataImplementation";

        public static string TechnologicalDataBlockDataImplementation { get; } =
            "PE.Siemens.Welrator.Lang.Model.Blocks.TechnologicalDataBlockDataImplementation";

        public static string TagTableFingerprintContainerImplementation { get; } = 
            "PE.Siemens.Welrator.Lang.Model.Blocks.EAMTZTagTableFingerprintContainerImplementation";

        public static string TagTableData { get; } = " Siemens.Automation.DomainModel.EAMTZTagTableData";

        public static string TagDataImplementation { get; } =
            "PE.Siemens.Automation.DomainModel.EAMTZTagDataImplementation";

        public static string FolderDataImplementation { get; } =
            "PE.Siemens.Automation.DomainModel.FolderDataImplementation";

        public static string TagTableDataImplementation { get; } =
            "PE.Siemens.Automation.DomainModel.EAMTZTagTableDataImplementation";

        public static string WelratorConstantTagDataImplementation { get; } =
            "PE.Siemens.Automation.DomainModel.WelratorConstantTagDataImplementation";

        public static string FolderData { get; } = "Siemens.Automation.DomainModel.FolderData";
    }

    internal class MddAttributeNames
    {
        /// <summary>
        /// Each constant's value is the MDD attribute name for one limit and differs from the
        /// constant's own name.
        /// </summary>
        public const string MaxNumberOfWelratorInterfaces = "MaxServerInterfacesDetermination";

        public const string MaxNumberOfCompanionInterfaces = "MaxCompanionSpecFilesDetermination";

        public const string MaxNumberOfReferenceInterfaces = "MaxReferenceNamespaceFilesDetermination";

        public const string MaxCombinedNamespaces = "MaxCombinedNamespacesDetermination";

        public const string MaxDownloadSize = "MaxDownloadSizeDetermination";

        public const string MaxAsmNodes = "AsmMaxNodesDetermination";

        public const string MaxMappingSize = "OpcUaMaxMappingSizeDetermination";

        public const string MaxModelSize = "MaxModelSizeDetermination";
    }
}
