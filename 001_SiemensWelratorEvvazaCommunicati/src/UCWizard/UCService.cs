/*
 * Backs the UC wizard with a service built on the shared wizard base: it builds the UC-specific
 * helpers, clears wizard data when a referenced object is deleted, and reads connection info from
 * the local data object. The constructor needs a connector and a working context. It creates
 * BlockService, AdapterUtilities and ValidationStates only when a context is available.
 * ResetService runs at most one branch per call, chosen by the undo state and by which stored
 * object the deleted object equals.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications._Helpers;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Evvaza.Communications.UCWizard
{
    internal class UCService : WizardBaseService
    {
        public UCService(EditorSupportBase editorSupportBase, ICoreObject connector, IWorkingContext targetWorkingContext)
            : base(editorSupportBase, connector, targetWorkingContext)
        {
            if (connector == null)
            {
                throw new ArgumentNullException("connector");
            }
            if (targetWorkingContext == null)
            {
                // in remote compile based wizards the whole structure gets created on the fly
                // for a certain import scenario the context is empty!
                targetWorkingContext = WorkingContext;
                // If neither the argument nor the inherited context is set, none of the three
                // members below is created by this constructor.
                if (targetWorkingContext == null) { return; }
            }
            this.BlockService = new UCBlockService(this.WorkingContext, this);
            this.AdapterUtilities = new UCPropertyAdapterUtilities(this);
            this.ValidationStates = new Dictionary<string, bool>(31);
        }

        public override void ResetService(ICoreObject deletedObject, bool resetRemotePartner)
        {
            // may be entered from pageX.FormChanged() before the wizard is intialized
            // to avoid an invalid operation exception in LoadData() we exit here...
            // note: another call to ResetService will follow from pageX.UpdateDisplay()
            if (PropertyPageSupport.EnvironmentCaller == null)
            {
                // The early return keeps LoadData from running before the wizard is initialized; a
                // later call from UpdateDisplay does the reset.
                return;
            }

            // During undo or redo, the connector data is reloaded and no reset branch runs,
            // whatever object was deleted.
            if (EditorSupport.WizardUndoManager.IsUndoRedo)
            {
                this.ConnectorService.LoadData();
            }
            else if ((RemoteTarget.Target != null &&   object.Equals(RemoteTarget.Target, deletedObject)) || resetRemotePartner)
            {
                // Taken when the deleted object is the current remote target, or whenever
                // resetRemotePartner is true, even with a null deletedObject.
                this.RemoteTarget = WizardControllerTarget.CreateUnspecificTarget();
                this.InitRemoteDataObject(null);

                // reset edit field for remote partner
                IWizardPropertyAdapterBase propertyAdapter = this.BasePropertyContainer["TechFunc.EndPointNamePartner"] as IWizardPropertyAdapterBase;
                if (propertyAdapter != null)
                {
                    // A list element wrapping null clears the partner field; the forced refresh
                    // then pushes the empty value to the UI.
                    propertyAdapter.PropertyValue = new Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes.WizardListElementTarget(null);
                    propertyAdapter.Refresh(PropertyChangedReason.Forced, true, null);
                    this.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
                }
            }
            else if (EditorSupport.DataContainer.LocalUdt != null && object.Equals(EditorSupport.DataContainer.LocalUdt, deletedObject))
            {
                this.InitLocalDataObject(null);
                // Only the LocalUdt branch also empties the CONNECT and ADDR parameters; the
                // RemoteUdt branch leaves them unchanged.
                SetParam_CONNECT(string.Empty);
                SetParam_ADDR(string.Empty);
                this.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
            }
            else if (EditorSupport.DataContainer.RemoteUdt != null && object.Equals(EditorSupport.DataContainer.RemoteUdt, deletedObject))
            {
                this.InitRemoteDataObject(null);
                this.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
            }
            else if (EditorSupport.DataContainer.LocalTarget != null && object.Equals(EditorSupport.DataContainer.LocalTarget, deletedObject))
            {
                // A deleted local target resets only the local data object and triggers no adapter
                // UI update.
                this.InitLocalDataObject(null);
            }
        }

        /// <summary>
        /// Get the Connectioninformation of UCConnector
        /// </summary>
        /// <param name="connInfo">The connection information of the UCConnector Object.</param>
        /// <returns>Whether the connection information is successful inquired or not</returns>
        public override bool GetConnInfo(out HwConfiguration.Connections.Block.Base.IConnInfo connInfo)
        {
            connInfo = null;
            // The null-conditional chain returns false if the data object, its DataManager or its
            // DbData is missing.
            if (this.EditorSupport.DataContainer.DataObjectLocal?.DataManager?.DbData == null)
            {
                return false;
            }
            else
            {
                connInfo = this.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();
                // A null result from GetConnInfo also gives false, so a true return always comes
                // with a non-null connInfo.
                return connInfo != null;
            }
        }
    }
}
