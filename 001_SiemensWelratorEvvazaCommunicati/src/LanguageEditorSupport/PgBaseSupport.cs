namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Siemens.Automation.Basics;
	using Siemens.Automation.UI.Controls.PropertyViewControl;
	using Siemens.Welrator.Evvaza.Communications.PGWizard;
	using Siemens.Welrator.Evvaza.Communications.PropertyPages;
	using Siemens.Welrator.Evvaza.Communications.WizardBase;
	using Siemens.Welrator.Evvaza.Communications._Enums;
	using Siemens.Welrator.Evvaza.Communications._Helpers;
	using Siemens.Welrator.Evvaza.Communications._Interfaces;
	using Siemens.Welrator.PlcLanguages.TechnologicalService;

	/// <summary>
	/// The base class for all Wizard Language Editor support classesTSEND_C, TRCV_C
	/// </summary>
	public abstract class PgBaseSupport : EditorSupportBase
	{
		/// <summary>
		/// Set the mouse area for Mu Note
		/// </summary>
		/// <param name="control">The control the note belongs to.</param>
		internal override void MuNoteCallBack(Control control)
		{
			// Without a property view there is no place to show the note, so nothing is set up.
			if (CommPropertyView == null)
			{
				return;
			}

			if (CommMuNoteController == null)
			{
				CommMuNoteController = new CommMuNoteController();
			}

			// The controller check after creating it is redundant. The real filter is a null
			// control or the same control as before, which skips needless re-initialisation.
			if (control == null || CommMuNoteController == null ||
				ReferenceEquals(CommMuNoteController.ActiveControl, control))
			{
				return;
			}

			CommMuNoteController.ActiveControl = control;
			CommMuNoteController.InitMuNote();
		}

		/// <summary>
		/// Updates the property page of the wizard
		/// </summary>
		/// <param name="propertyPageSupport">A IWizardPropertyPageSupport instance which is the main entry instance of the wizard.</param>
		public override void UpdatePropertyPageSupport(IWizardPropertyPageSupport propertyPageSupport)
		{
			// Sections are refreshed first, then the general validation, then the connection
			// validation. Each manager runs only when it exists and reports it can validate.
			SetSection();
			if (ValidationManager != null && ValidationManager.CanDoValidation == true)
			{
				ValidationManager.UpdateValidation();
			}

			if (ValidationManagerConnection != null && ValidationManagerConnection.CanDoValidation == true)
			{
				ValidationManagerConnection.UpdateValidation();
			}
		}

		/// <summary>
		/// Add one or more OUC Wiz Property Adapter 
		/// </summary>
		/// <param name="workingContext">The working context.</param>
		public void AddOucWizardPropertyAdapter(IWorkingContext workingContext)
		{
			IDictionary<string, IWizardPropertyAdapterBase> propertyAdapterContainer = null;

			// The connection validation manager is needed to hold the adapters. Without it the
			// method leaves before creating the connector service.
			ITreeNodeValidationManager tmpValidationManagerConnection = CreateOrGetTreeNodeValidatationManager(WizardNames.ATTRIBUTECONNTIONSTATUS);
			if (tmpValidationManagerConnection == null)
			{
				return;
			}

			// This replaces any previous connector service without disposing it.
			PgtConService = new PGConnectorService(workingContext, this);
			if (PgtConService != null)
			{
				PgtConService.SetUpPropertyAdapter(DataContainer.LocalCallee, GetXmlFileName());
				propertyAdapterContainer = PgtConService.PropertyAdapterContainer;
			}

			if (propertyAdapterContainer != null)
			{
				foreach (var item in propertyAdapterContainer.Values)
				{
					// Dictionary.Add throws on a duplicate name, so calling this method a second
					// time on the same instance throws.
					EditorSupportBaseProperties.Add(item.PropertyName, item);
					tmpValidationManagerConnection.AddIValidionPropertyAdapter(item);
				}
			}

			// This asks for the same key as above, so the default error adapter goes into the
			// connection validation manager.
			ITreeNodeValidationManager tmpValidationManagerPg = CreateOrGetTreeNodeValidatationManager(WizardNames.ATTRIBUTECONNTIONSTATUS);
			var defaultPropertyAdapterError = new DefaultPropertyAdapter(WizardNames.ATTRIBUTEVALIDATION, PropertyPageSupportFacade) as IValidationPropertyAdapter;
			tmpValidationManagerPg.AddIValidionPropertyAdapter(defaultPropertyAdapterError);
			EditorSupportBaseProperties.Add(defaultPropertyAdapterError.PropertyName, defaultPropertyAdapterError);

			// The container is handed over only after all adapters, including the default one,
			// have been added.
			if (PgtConService.Service != null)
			{
				PgtConService.Service.BasePropertyContainer = EditorSupportBaseProperties;
			}
		}

		/// <summary>
		/// Updates the visible sections when the collapsed state of the property page changes.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event data.</param>
		public override void PropertyPageSupport_IsCollapsedChanged(object sender, EventArgs e)
		{
			SetSection();
		}

		/// <summary>
		/// Show and Hide some PropertySections
		/// </summary>
		public virtual void SetSection()
		{
			// Both note labels are shown only in a local multi-user session.
			PropertyViewControl.SetVisible(IsMuLocalSession, "Note_label");
			PropertyViewControl.SetVisible(IsMuLocalSession, "Note_labelInOverview");
		}

		/// <summary>
		/// overwrited, called from Editor, when Editor is closed/unloaded
		/// </summary>
		/// <param name="unloading">true when unloading</param>
		protected override void Unload(bool unloading)
		{
			// dispose wizard if unloading
			if (unloading)
			{
				// The connector service is released only on a real unload, and before the base
				// class unloads.
				if (PgtConService != null)
				{
					PgtConService.Dispose();
					PgtConService = null;
				}
			}

			base.Unload(unloading);
		}

		/// <summary>
		/// Gets the wizard callbacks, extended by the connector service.
		/// </summary>
		public override IDictionary<string, object> GetWizardCallbackSupport()
		{
			IDictionary<string, object> wizardCallbacks = base.GetWizardCallbackSupport();
			if (PgtConService != null)
			{
				// This click is called with a null argument so the service can prepare before it
				// is registered as a callback target.
				PgtConService.IconicButton1_Click(null);

				// Add throws if the base dictionary already contains one of these keys.
				wizardCallbacks.Add(WizardNames.CALLBACKSHOWMINICONNTABLE, PgtConService);
				wizardCallbacks.Add("CommOverviewBar", PgtConService);
			}

			return wizardCallbacks;
		}

		/// <summary>
		/// Gets or sets the <see cref="PropertyView"/> instance.
		/// </summary>
		public override PropertyView PropertyViewControl
		{
			get
			{
				return base.PropertyViewControl;
			}

			set
			{
				// The base property is set first, because the checks below read the new value back
				// through the getter.
				base.PropertyViewControl = value;
				// just in case we are called before PropertyViewControl is created ...
				if (PgtConService != null && PropertyViewControl != null)
				{
					// Initialising needs the adapter handler. Until it exists, this setter does
					// nothing more.
					if (PgtConService.PropertyAdapterHandler == null)
					{
						return;
					}

					PgtConService.Initialize();
				}
			}
		}
	}
}
