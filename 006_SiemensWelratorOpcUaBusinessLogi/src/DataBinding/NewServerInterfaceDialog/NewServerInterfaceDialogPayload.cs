/*
 * Bundles the OPC UA service, the associated core object and the dialog state for the
 * new-server-interface dialog, and ties the dialog state to a settings service built from the
 * working context. Initialize fills the dialog data either from saved settings or from defaults,
 * and SaveDialogData writes it back. Until Initialize runs, DialogData holds only unset property
 * values.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataExchange;
using Siemens.Welrator.OpcUa.BusinessLogic.Private;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NewServerInterfaceDialogSettingsService;
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataBinding.NewServerInterfaceDialog
{

    internal class NewServerInterfaceDialogPayload : INewServerInterfaceDialogPayload
    {
        public ICoreObject AssociatedCoreObject { get; set; }
        public IOpcUaService OpcUaService { get; set; }

        public CommandResult AddServerInterfaceCommandResult { get; set; }

        public INewServerInterfaceDialogData DialogData { get; set; }

        public NewServerInterfaceDialogPayload(IWorkingContext workingContext, IOpcUaService opcUaService, ICoreObject associatedCoreObject)
        {

            this.OpcUaService = opcUaService;
            this.AssociatedCoreObject = associatedCoreObject;
            this.DialogData = new NewServerInterfaceDialogData();
            this.m_SettingsManager = new NewServerInterfaceDialogSettingsService(workingContext);
        }

        /// <summary>
        /// When saved settings can be restored, btnName is ignored and only the type is taken from
        /// the arguments; otherwise every field gets its default.
        /// </summary>
        public void Initialize(String btnName, ServerInterfaceTypes serverInterfaceType)
        {
            if (this.m_SettingsManager.CanInitialize())
            {
                this.RestoreDialogData(serverInterfaceType);
            }
            else
            {
                this.InitializeDialogData(btnName, serverInterfaceType);
            }
        }

        public void SaveDialogData()
        {
            this.m_SettingsManager.SaveDialogData(this.DialogData);
        }

        private void InitializeDialogData(String btnName, ServerInterfaceTypes serverInterfaceType)
        {
            this.DialogData.Initialize(btnName, serverInterfaceType);
        }

        private void RestoreDialogData(ServerInterfaceTypes serverInterfaceType)
        {
            this.m_SettingsManager.RestoreDialogData(this.DialogData);
            // Overrides any restored type so the dialog reflects the type the caller opened it
            // for, while the other restored fields are kept.
            this.DialogData.CurrentSelectedType = serverInterfaceType.ToString();
        }

        private readonly INewServerInterfaceDialogSettingsService m_SettingsManager;
    }
}
