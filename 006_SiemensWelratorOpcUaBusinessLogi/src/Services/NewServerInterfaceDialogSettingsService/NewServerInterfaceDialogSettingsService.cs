namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NewServerInterfaceDialogSettingsService
{
    using System;
    using System.IO;
    using Siemens.Automation.Basics;
    using Siemens.Automation.CommonServices.SettingsService;
    using Siemens.Automation.ProjectManager;
    using Siemens.Welrator.OpcUa.BusinessLogic.DataBinding.NewServerInterfaceDialog;

    /// <summary>
    /// Settings service for the new server interface dialog
    /// </summary>
    internal class NewServerInterfaceDialogSettingsService : INewServerInterfaceDialogSettingsService, IDisposable
    {
        /// <summary>
        /// Indicates whether this instance is disposed.
        /// </summary>
        private bool m_Disposed;

        /// <summary>
        /// Setting service instance
        /// </summary>
        private readonly ISettingsService m_SettingsService;

        /// <summary>
        /// The project manager instance
        /// </summary>
        private readonly ITiaProjectManager m_ProjectManager;

        /// <summary>
        /// Current opened project
        /// </summary>
        private readonly ITiaProject m_CurrentProject;

        /// <summary>
        /// Current machine name
        /// </summary>
        private readonly string m_MachineName;

        /// <summary>
        /// Current project path
        /// </summary>
        private string m_ProjectPath;

        /// <summary>
        /// Base setting node
        /// </summary>
        private string m_BaseSettingsNodeProject;

        #region Strings

        /// <summary>
        /// Server interface settings setting
        /// </summary>
        private const string m_ServerInterfaceSettingsNode = "OPCUANewServerInterfaceDialog";

        /// <summary>
        /// Which buttons was clicked last for creating a new server interface
        /// </summary>
        private const string s_LastSelectedButton = "LastSelectedButton";

        /// <summary>
        /// Last imported file
        /// </summary>
        private const string s_LastImportedFile = "LastImportedFile";

        /// <summary>
        /// Details view was or was not collapsed
        /// </summary>
        private const string s_DetailViewCollapsed = "DetailViewCollapsed";

        /// <summary>
        /// Add and new was clicked last or not
        /// </summary>
        private const string s_AddAndNewClicked = "AddAndNewClicked";

        /// <summary>
        /// The predefined string to get the settings service
        /// </summary>
        private const string s_SettingsService = "Siemens.Automation.CommonServices.SettingsService";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="NewServerInterfaceDialogSettingsService" /> class.
        /// </summary>
        /// <param name="workingContext">The working context.</param>
        public NewServerInterfaceDialogSettingsService(IWorkingContext workingContext)
        {
            // Get TIA setting service
            m_SettingsService = workingContext?.DlcManager?.Load(s_SettingsService) as ISettingsService;

            // Retrieve machine name, for that reason it's main stored in the user space
            m_MachineName = Environment.MachineName;

            // Get Tia Project Manager
            m_ProjectManager = workingContext?.DlcResolver?.Get<ITiaProjectManager>();

            // Get current project
            m_CurrentProject = workingContext?.DlcResolver?.Get<ITiaProject>();

            // Must run before InitBaseSettingNode, which builds the node from the project path.
            // InitBaseSettingNode's own UpdateProjectPath call then returns early, because the
            // path is already non-null, even if it is empty.
            UpdateProjectPath();
            InitBaseSettingNode();
        }

        /// <summary>
        /// Event in case the language is changed
        /// </summary>
        public event EventHandler LanguageChanged;

        /// <summary>
        /// Checks whether the base setting node exists
        /// </summary>
        /// <returns>
        /// true, if the base setting node exists, otherwise false
        /// </returns>
        public bool CanInitialize()
        {
            // Any exception from the settings service gives false, including the case where no
            // settings service was loaded.
            bool result = false;

            try
            {
                result = this.m_SettingsService.SettingNodeExists(this.m_BaseSettingsNodeProject);
            }
            catch (Exception)
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// Saves the dialog data.
        /// </summary>
        /// <param name="dialogData">The dialog data.</param>
        public void SaveDialogData(INewServerInterfaceDialogData dialogData)
        {
            this.StoreElement(s_LastSelectedButton, dialogData.CurrentSelectedIconButton.ToString());
            this.StoreElement(s_AddAndNewClicked, this.BoolToString(dialogData.IsAddNewOpenEditorClicked));
            this.StoreElement(s_DetailViewCollapsed, this.BoolToString(dialogData.IsDetailsViewCollapsed));

            // An empty imported file does not overwrite the stored one. A save without an import
            // keeps the file from an earlier save.
            if (!string.IsNullOrEmpty(dialogData.ImportedFile))
            {
                this.StoreElement(s_LastImportedFile, dialogData.ImportedFile);
            }
        }

        /// <summary>
        /// Restores the dialog data.
        /// </summary>
        /// <param name="dialogData">The dialog data.</param>
        public void RestoreDialogData(INewServerInterfaceDialogData dialogData)
        {
            if (dialogData == null)
            {
                return;
            }

            // A missing setting restores as an empty string, so both flags read as false and no
            // button or file is preselected.
            dialogData.CurrentSelectedIconButton = this.RestoreProjectElementString(s_LastSelectedButton);
            dialogData.IsAddNewOpenEditorClicked = this.StringToBool(this.RestoreProjectElementString(s_AddAndNewClicked));
            dialogData.IsDetailsViewCollapsed = this.StringToBool(this.RestoreProjectElementString(s_DetailViewCollapsed));
            dialogData.ImportedFile = this.RestoreProjectElementString(s_LastImportedFile);
        }

        /// <summary>
        /// Saves the boolean to string.
        /// </summary>
        /// <param name="boolToConvert">To convert.</param>
        /// <returns>A boolean converted in a string</returns>
        private string BoolToString(bool boolToConvert)
        {
            // Flags are stored as "1" or "0".
            return (boolToConvert ? 1 : 0).ToString();
        }

        /// <summary>
        /// Converts a string in boolean
        /// </summary>
        /// <param name="stringToConvert">String to convert</param>
        /// <returns>The string converted in a boolean</returns>
        private bool StringToBool(string stringToConvert)
        {
            int value;
            // Only the integer 1 reads as true. Empty, "true" or "2" read as false.
            return int.TryParse(stringToConvert, out value) && value == 1;
        }

        /// <summary>
        /// Sets the m_ProjectPath variable.
        /// </summary>
        /// <param name="forceUpdate">indicates wether the property value should refresh</param>
        private void UpdateProjectPath(bool forceUpdate = false)
        {
            // if a project path already exists and there is no need to update it then skip the operation
            if (this.m_ProjectPath != null && !forceUpdate)
            {
                return;
            }

            // Setting the path to empty first marks it as resolved. Later calls without
            // forceUpdate skip the lookup even when no project path was found.
            this.m_ProjectPath = string.Empty;

            // Getting project path from current opened project
            if (this.m_ProjectManager != null && this.m_CurrentProject != null)
            {
                string currProjDirPath = this.m_CurrentProject.DirectoryPath;

                if (!string.IsNullOrEmpty(currProjDirPath))
                {
                    // Get directory info due to several indirect references, that will be removed at end of the method
                    var starterFileInfoResult = StarterFileInfo.FromDirectoryPath(
                        new StarterFileInfoParam { DirectoryPath = currProjDirPath, IsLibrary = false, ThrowException = false });

                    // converting directory path in the standard TIA format ( projectPath\projectName )
                    if (starterFileInfoResult != null)
                    {
                        // Lower-casing makes the same project opened with different path casing
                        // map to one settings node.
                        this.m_ProjectPath = Path.Combine(starterFileInfoResult.ProjectPath, starterFileInfoResult.ProjectName).ToLowerInvariant();
                    }
                }
            }
        }

        /// <summary>
        /// Inits the base setting node for Project Configuration
        /// </summary>
        private void InitBaseSettingNode()
        {
            this.UpdateProjectPath();
            // If either part is empty, the base node stays null. StoreElement then stores nothing,
            // and restores return empty strings.
            if (!string.IsNullOrEmpty(this.m_ProjectPath) && !string.IsNullOrEmpty(this.m_MachineName))
            {
                // Example: machine "PC01" and project path "c:\proj\plant" give
                // "OPCUANewServerInterfaceDialog/PC01/c:\proj\plant". This keeps the settings
                // separate per computer and per project.
                this.m_BaseSettingsNodeProject = m_ServerInterfaceSettingsNode
                    + "/" + this.m_MachineName
                    + "/" + this.m_ProjectPath;
            }
        }

        /// <summary>
        /// Checks if the setting exists and the value is valid.
        /// If not the it will be saved.
        /// </summary>
        /// <param name="settingId">setting identifier</param>
        /// <param name="value">setting value</param>
        private void StoreSetting(string settingId, string value)
        {
            if (this.m_SettingsService != null &&
                !string.IsNullOrEmpty(settingId) &&
                value != null)
            {
                // The setting is created only when it is absent, and only from the string template
                // if that template exists. SetValue follows in either case.
                if (!this.m_SettingsService.SettingExists(settingId))
                {
                    // create the setting if it does not exist
                    if (this.m_SettingsService.TemplateExists("Siemens.Simatic.OpcUa.NewServerInterfaceDialog.StringSettingTemplate"))
                    {
                        this.m_SettingsService.CreateSetting(settingId, "Siemens.Simatic.OpcUa.NewServerInterfaceDialog.StringSettingTemplate");
                    }
                }

                this.m_SettingsService.SetValue(settingId, value);
            }
        }

        /// <summary>
        /// Stores the project Element.
        /// </summary>
        /// <param name="element">Element to be stored</param>
        /// <param name="content">Content of element</param>
        internal void StoreElement(string element, string content)
        {
            if (this.m_SettingsService != null &&
                !string.IsNullOrEmpty(this.m_BaseSettingsNodeProject))
            {
                // Each element is a child of the per-machine, per-project node, e.g. base +
                // "/LastImportedFile".
                string settingString = this.m_BaseSettingsNodeProject + "/" + element;

                this.StoreSetting(settingString, content);
            }
        }

        /// <summary>
        /// Restores the project element string.
        /// </summary>
        /// <param name="element">Element we want to restore</param>
        /// <returns>A string value if setting is present, otherwise an empty string</returns>
        internal string RestoreProjectElementString(string element)
        {
            string settingValue = null;

            // A null element returns null rather than the empty string RestoreSettingString yields
            // for a missing setting.
            if (element != null)
            {
                // With no base node the id becomes "/" followed by the element name.
                settingValue = this.RestoreSettingString(this.m_BaseSettingsNodeProject + "/" + element);
            }

            return settingValue;
        }

        /// <summary>
        /// Restores the setting
        /// </summary>
        /// <param name="settingId">Setting id</param>
        /// <returns>The value from the setting</returns>
        private string RestoreSettingString(string settingId)
        {
            // This is the default when there is no settings service, the id is empty, or the
            // setting does not exist.
            string result = string.Empty;

            if (this.m_SettingsService != null && !string.IsNullOrEmpty(settingId))
            {
                try
                {
                    if (this.m_SettingsService.SettingExists(settingId))
                    {
                        result = this.m_SettingsService.GetValue<string>(settingId);
                    }
                }
                catch (SettingsServiceException)
                {
                    // Only SettingsServiceException is turned into an empty value. Other
                    // exceptions reach the caller.
                    result = string.Empty;
                }
            }

            return result;
        }

        /// <summary>
        /// Is raised if the language is changed
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="args">A <see cref="SettingChangedEventArgs"/> that contains the event data.</param>
        private void SettingsService_LanguageChanged(object sender, SettingChangedEventArgs args)
        {
            // Raising is skipped when no handler is attached.
            if (this.LanguageChanged != null)
            {
                this.LanguageChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Repeated Dispose calls do nothing. The method only sets the flag and releases no
            // services.
            if (this.m_Disposed)
            {
                return;
            }

            this.m_Disposed = true;
        }
    }
}
