/*
 * Answers the add-new-TO dialog's queries for a selected item by finding the
 * IAddNewTODialogSupport record whose TypeGuid matches the item's TypeGUID, and opens an editor
 * for a created object through the command processor. The record list starts empty in the
 * constructor, and a subclass replaces it by calling InitSupportedDBs. Subclasses also pick the
 * editor command by implementing GetOpenEditorCmd. Whether the feature is available depends only
 * on the license check for the target controller.
 */
using System;
using System.Linq;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.PIDClassic.FB.AddNewTOSupport
{
    internal abstract class AddNewTOSupport : IAddNewTOSupport
    {
        #region Fields

        private IWorkingContext m_WorkingContext;
        /// <summary>
        /// InitSupportedDBs replaces this list rather than adding to it, and stores the caller's
        /// list by reference, so later changes to that list are seen here.
        /// </summary>
        private System.Collections.Generic.IList<IAddNewTODialogSupport> m_supportedInstanzDBs;

        #endregion

        #region Properties

        protected IWorkingContext WorkingContext { get { return m_WorkingContext; } }
        protected System.Collections.Generic.IList<IAddNewTODialogSupport> SupportedInstanzDBs { get { return m_supportedInstanzDBs; } }

        #endregion

        #region Construction and Destruction

        protected AddNewTOSupport(IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
            m_supportedInstanzDBs = new System.Collections.Generic.List<IAddNewTODialogSupport>();
        }

        protected virtual void InitSupportedDBs(System.Collections.Generic.IList<IAddNewTODialogSupport> supportedInstanzDBs)
        {
            m_supportedInstanzDBs = supportedInstanzDBs;
        }

        #endregion
        
        #region IAddNewTOSupport Implementation

        string IAddNewTOSupport.GetTOLongDescription(IFilterElement selectedItem)
        {
            // The Guid is turned into text with ToString and compared ignoring case, so a TypeGuid
            // stored in upper case still matches; when several records match, the first one in
            // list order is used.
            return this.m_supportedInstanzDBs.Where(supportedInstanzDB => string.Equals(supportedInstanzDB.TypeGuid, selectedItem.TypeGUID.ToString(), StringComparison.OrdinalIgnoreCase)).FirstOrDefault().TOLongDescription;
        }

        string IAddNewTOSupport.GetTOType(IFilterElement selectedItem)
        {
            // Uses the same lookup as GetTOLongDescription but returns the record's TOType.
            return this.m_supportedInstanzDBs.Where(supportedInstanzDB => string.Equals(supportedInstanzDB.TypeGuid, selectedItem.TypeGUID.ToString(), StringComparison.OrdinalIgnoreCase)).FirstOrDefault().TOType;
        }

        System.Drawing.Icon IAddNewTOSupport.GetTOTypeIcon(IFilterElement selectedItem)
        {
            // Uses the same lookup again and returns the record's Icon.
            return this.m_supportedInstanzDBs.Where(supportedInstanzDB => string.Equals(supportedInstanzDB.TypeGuid, selectedItem.TypeGUID.ToString(), StringComparison.OrdinalIgnoreCase)).FirstOrDefault().Icon;
        }

        LCSFilterResults IAddNewTOSupport.IsTOFeatureAvailable(ICoreObject targetController, IFilterElement selectedItem)
        {
            // The selected item plays no part; only the license for the target controller decides
            // between the two results.
            if (!Licensing.CheckLicense(this.m_WorkingContext, targetController))
            {
                return LCSFilterResults.NotLicensed;
            }
            
            return LCSFilterResults.Allowed;
        }

        void IAddNewTOSupport.OpenEditor(NameObjectCollection arguments)
        {
            // Get command processor.
            ICommandProcessor commandProcessor = (ICommandProcessor)WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor");
            // If we have no command processor, we canceling the task.
            if (commandProcessor == null)
                return;
            // If we have no arguments, we canceling the task.
            if ((arguments == null || arguments["TechnologicalObject"] == null))
                return;

            // Create the command to open an editor.
            var targetElement = (ICoreObject)arguments["TechnologicalObject"];
            // The single target object is put in a one-element list, the form that CreateCommand
            // takes.
            var listOfCore = new System.Collections.Generic.List<ICoreObject>();
            listOfCore.Add(targetElement);

            ICommand createCommand = commandProcessor.CreateCommand(GetOpenEditorCmd(), listOfCore);

            // Execute the command to open an editor.
            commandProcessor.Execute(createCommand);
        }

        /// <summary>
        /// Subclasses return the command name that OpenEditor passes to CreateCommand.
        /// </summary>
        protected abstract string GetOpenEditorCmd();
        
        #endregion
    }
}
