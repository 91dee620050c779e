#region Using directives

using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Automation.Basics;
using static Siemens.Welrator.OpcUa.BusinessLogic.OpcUaFeatures;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;
using Siemens.Welrator.OpcUa.Base.Parser;
using Action = Siemens.Automation.ObjectFrame.Meta.Action;
using Siemens.Automation.ObjectFrame.Extensions;
using IServiceFactory = Siemens.Automation.Basics.Services.IServiceFactory;

#endregion

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
	/// <summary>
	/// Implements the business logic of the server interface
	/// </summary>
	internal class ServerInterfaceBusinessLogicObject :
		IBusinessLogicObject,
		IBusinessLogicNotification,
		IDeleteHook,
		ICoreHook,
		IObjectChangedHook,
		ICopyHook,
		IDeletingHook
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context">current working context </param>
		public ServerInterfaceBusinessLogicObject( IWorkingContext context )
		{
			WorkingContext = context;
		}

		#endregion
		#region Methods

		/// <summary>
		/// Gets the ServiceFactory service. 
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		private T GetServiceFactoryService<T>() where T : class
		{
			// Returns null rather than throwing when the service DLC or its factory cannot be
			// obtained, so callers must check the result.
			var service = GetService<IServiceFactory>( );
			if( service == null )
			{
				return default( T );
			}
			return service.GetService<T>( );
		}

		/// <summary>
		/// Gets the service from the OpcUaServiceDlc. 
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		private T GetService<T>( ) where T : class
		{
			// The DLC is looked up on every call; a null load or a result that is not an
			// IServiceProvider yields null for every requested service.
			var serviceDlc = WorkingContext.DlcManager.Load( "Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc" ) as IServiceProvider;
			return serviceDlc?.GetService <T>( );
		}

		private IOpcUaFeatureService m_OpcUaFeatureService;
		/// <summary>
		/// Caches only a non-null result, so a failed lookup is retried on the next call.
		/// </summary>
		private IOpcUaFeatureService OpcUaFeatureService( ) => m_OpcUaFeatureService ?? ( m_OpcUaFeatureService = GetServiceFactoryService<IOpcUaFeatureService>( ) );

		/// <summary>
		/// Called to set EVVAZA dirty if required
		/// </summary>
		private void IfRequiredSetEvvazaDirty()
		{
			// A null core object is still passed on to SetEVVAZADirty below; only the
			// container-download check needs a non-null server.
			var server = CoreObject;
			var result = server != null;
			var opcUaFeature = OpcUaFeatureService();
			// Targets supporting server container download skip the hardware configuration dirty
			// flag; without a feature service the flag is always set.
			if (result && opcUaFeature != null && opcUaFeature.IsFeatureSupported(server.GetTarget(), Feature.ServerContainerDownload))
			{
				return;	//Do not set EVVAZA dirty.
			}
			BusinessLogicFactory.SetEVVAZADirty(WorkingContext, server);
		}
		#endregion

		#region IBusinessLogicObject interface implementation

		/// <summary>
		/// Current working context
		/// </summary>
		public IWorkingContext WorkingContext
		{
			get;
			set;
		}

		/// <summary>
		/// CoreObject reference
		/// </summary>
		public ICoreObject CoreObject
		{
			get;
			set;
		}
		#endregion

		#region IBusinessLogicNotification interface implementation
		/// <summary>
		/// Is called if the Model has changed.
		/// </summary>
		/// <param name="notificationType">Notification Type (refernce to ObjectFrame)</param>
		/// <param name="modelChangeTypes"> Change Type (refernce to ObjectFrame)</param>
		/// <param name="modelChanges">reference to ObjectFrame</param>
		public void OnModelChanged( NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges )
		{
			// Only edits, additions and external changes mark the hardware configuration; other
			// notification types are ignored here.
			if( ( notificationType == NotificationType.Edit ) ||
				( notificationType == NotificationType.Add ) ||
				( notificationType == NotificationType.ExternalChanges ) )
			{
				IfRequiredSetEvvazaDirty();
			}
		}
		#endregion

		#region IDeleteHook interface implementation

		/// <summary>
		/// Called when an object is deleted. Use this method to clean up references to the object that is being deleted
		/// </summary>
		/// <param name="deletedObject">core object that will be deleted</param>
		/// <param name="deleteContext">object containing information about the deletion</param>
		/// <remarks>none</remarks>
		public void OnDelete( ICoreObject deletedObject, IDeleteContext deleteContext )
		{
		}
		#endregion

		#region IObjectChangedHook interface implementation
		/// <summary>
		/// Called when super context is still Changing or Saving
		/// </summary>
		/// <param name="changedObject">Core object whose attributes have been changed</param>
		/// <param name="eventArg">Data of the event</param>
		public void OnObjectChanged( ICoreObject changedObject, ObjectChangedEventArgs eventArg )
		{
			// Runs while the super context is still changing, before the name check, so every
			// attribute change marks the configuration.
			IfRequiredSetEvvazaDirty();

			// Only a name change needs the interface entry rewritten; eventArg is dereferenced
			// here, so the null-conditional below never helps.
			if (eventArg.AttributeFullName == "Siemens.Automation.ObjectFrame.ICoreAttributes.Name")
			{
				// A missing or non-string old value becomes an empty string.
				var oldName = eventArg?.OldValue as string ?? string.Empty;
				UpdateSimaticInterface(changedObject, oldName);
			}
		}

		/// <summary>
		/// Called after super context is Changed or Saved
		/// </summary>
		/// <param name="changedObject">Core object whose attributes have been changed</param>
		/// <param name="eventArgs">Data of the event</param>
		public void OnObjectChanged( ICoreObject changedObject, ObjectChangedEventArgs[] eventArgs )
		{
			IfRequiredSetEvvazaDirty();
		}
		#endregion

		#region ICopyHook interface implementation

		/// <summary>
		/// Is called after copy was performed
		/// </summary>
		/// <param name="action">copy action</param>
		/// <param name="sourceObject">copy source object</param>
		/// <param name="targetObject">copy target object</param>
		/// <param name="copyContext">copy context</param>
		public void OnCopy( Action action, ICoreObject sourceObject, ICoreObject targetObject, ICopyContext copyContext )
		{
			IfRequiredSetEvvazaDirty();
			// The source name serves as the old name so the copied entry is written under the
			// target's own name.
			UpdateSimaticInterface(targetObject, sourceObject?.GetName() ?? string.Empty);
		}
		#endregion

		#region IDeletingHook interface implementation

		/// <summary>
		/// Is called before an object is removed from the model. 
		/// </summary>
		/// <param name="objectToDelete">the object being removed</param>
		/// <param name="deleteContext">the delete context</param>
		public void OnDeleting( ICoreObject objectToDelete, IDeleteContext deleteContext )
		{
			// Marks the configuration before the object leaves the model, while CoreObject is
			// still reachable.
			IfRequiredSetEvvazaDirty();
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Updates the SIMATIC interface entry in the server configuration.
		/// </summary>
		void UpdateSimaticInterface(ICoreObject coreObject, string oldName)
		{
			// Objects being deleted or already deleted are skipped so no entry is written for
			// them.
			if (coreObject == null || coreObject.IsDeleting || coreObject.IsDeleted)
			{
				return;
			}
			// Only core objects of subtype OpcUa.WelratorInterface have an entry in the server
			// configuration.
			if (coreObject.GetSubType() != "OpcUa.WelratorInterface")
			{
				return;
			}
			var writer = GetService<IOpcUaService>();
			var reader = new ServerConfigurationReader(writer, coreObject.Id.ToString());
			IUaXmlParser xmlResult;
			// When the configuration cannot be read, nothing is written and the entry stays
			// unchanged.
			if (!reader.ReadConfiguration(out xmlResult))
			{
				return;
			}
			var configurationWriter = new ServerConfigurationWriter(writer);
			// Passes both names so the writer can locate the entry under the old name and store
			// the new one.
			configurationWriter.WriteSimaticInterface(xmlResult, coreObject.Id.ToString(), coreObject.GetName(), oldName);			
		}
		#endregion
	}
}
