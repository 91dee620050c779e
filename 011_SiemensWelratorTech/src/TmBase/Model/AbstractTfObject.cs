/*
 * Binds a technology object to a core object. Assigning the core object builds a block wrapper, a
 * service container that creates property services on first request, and an editor feedback
 * context on the block interface. Reassigning the core object or disposing tears all of this down
 * first, so GetService works only while a core object is attached. Subclasses decide which
 * property container is created, whether a technological parameter provider is offered, and which
 * property names it exposes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.Tech.TmBase.Openness;
using Siemens.Welrator.Tech.TmBase.Utilities;
using Siemens.Welrator.Tech.TmBase.Spl;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using BasicsExtensions = Siemens.Automation.Basics.Extensions.BasicsExtensions;

namespace Siemens.Welrator.Tech.TmBase.Model
{
	abstract class AbstractTfObject : IBusinessLogicObject, IServiceProvider, IDisposable
	{
		#region Methods

        public object GetService(Type serviceType)
        {
            // The container exists only while a core object is attached, so CoreObject must be set
            // before any service is requested.
            return m_ServiceContainer.GetService(serviceType);
        }

        #endregion

    	public ICoreObject CoreObject
    	{
    	    get { return m_CoreObject; }
    		set 
			{
                // Assigning the same instance does nothing, so existing services and the feedback
                // context are kept.
                if (m_CoreObject == value)
                {
                    return;
                }
				// Any previous connection is fully released before the new one is built, so
				// assigning null just disconnects.
				DisconnectCoreObject();

                if (value != null)
                {
                    ConnectCoreObject(value);
                }
			}
    	}

        private void ConnectCoreObject(ICoreObject coreObject)
        {
            m_CoreObject = coreObject;
            // The block wrapper goes into the disposables list, so DisconnectCoreObject disposes
            // it together with anything subclasses register.
            TfBlock = new TfBlock(m_CoreObject);
            AddDisposable(TfBlock);
            m_ServiceContainer = new ServiceContainer();
            // ServiceContainer runs each callback on the first request for that service and keeps
            // the result, so property containers are created lazily.
            m_ServiceContainer.AddService(typeof(IPropertyContainer), CreatePropertyContainer);
            if (SupportsOpenness)
            {
                m_ServiceContainer.AddService(typeof(ITechnologicalParameterProvider), CreateTechnologicalParameterProvider);
            }
            AddFeedbackContextToBlockInterface();
        }

        IPropertyContainer OfflineConfigurationProperties
        {
            // Resolves the property container through this object's own GetService and picks the
            // offline-properties sub-container by its path.
            get { return (IPropertyContainer)BasicsExtensions.GetService<IPropertyContainer>(this)["ConfigurationProperties\\OfflineProperties"]; }
        }

        private ITechnologicalParameterProvider CreateTechnologicalParameterProvider(IServiceContainer container, Type servicetype)
        {
            // Maps each public property name to its entry in the offline configuration properties.
            // The Select is lazy, so the lookups happen only when the provider enumerates them.
            var properties = PublicPropertyNames.Select(name => OfflineConfigurationProperties[name]);
            return new TechnologicalParameterProvider(properties, CoreObject.GetWorkingContext());
        }

        private void DisconnectCoreObject()
        {
            // Runs first, while m_CoreObject is still set, because it needs the core object to
            // find the block interface.
            RemoveFeedbackContextFromBlockInterface();
            m_CoreObject = null;
            TfBlock = null;
            if (m_ServiceContainer != null)
            {
                m_ServiceContainer.Dispose();
                m_ServiceContainer = null;
            }
            if (m_Disposables != null)
            {
                // Disposes everything registered through AddDisposable, then drops the list so the
                // next connection starts a fresh one.
                m_Disposables.ForEach(d => d.Dispose());
                m_Disposables.Clear();
                m_Disposables = null;
            }
        }

        protected void AddDisposable(IDisposable disposable)
        {
            if (m_Disposables == null)
            {
                m_Disposables = new List<IDisposable>();
            }
            m_Disposables.Add(disposable);
        }

        private void AddFeedbackContextToBlockInterface()
        {
            var context = CreateFeedbackContext(m_CoreObject);
            if (context == null)
            {
                return;
            }
            var blockInterface = BlockInterfaceUtility.GetBlockInterfaceService<IBLBlockInterface>(m_CoreObject);
            if (blockInterface == null)
            {
                return;
            }
            blockInterface.EditorFeedbackContext = context;
            // Stored only after it has been attached, so the remove step detaches only a context
            // this object actually set. If no feedback service or block interface is found, the
            // field stays null.
            m_FeedbackContext = context;
        }

        private static IFeedbackContext CreateFeedbackContext(ICoreObject coreObject)
        {
            // Loads the feedback service through the DLC manager of the core object's working
            // context. A null result means no context is created.
            var feedbackService = (IFeedbackService)((IDlc)coreObject.Context).WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService");
            if (feedbackService == null)
            {
                return null;
            }
            var name = coreObject.GetName();
            // The context is named after the core object, and its messages are added to the active
            // message list.
            var context = feedbackService.CreateFeedbackContext(name);
            context.Name = name;
            context.InitActiveMessageList();
            context.SetShallAddToMessageList(true);
            return context;
        }

        private void RemoveFeedbackContextFromBlockInterface()
        {
            if (m_FeedbackContext == null)
            {
                return;
            }
            var bli = BlockInterfaceUtility.GetBlockInterfaceService<IBLBlockInterface>(m_CoreObject);
            if (bli != null)
            {
                bli.EditorFeedbackContext = null;
            }
            m_FeedbackContext = null;
        }

        protected abstract bool SupportsOpenness { get; }

        protected abstract IEnumerable<string> PublicPropertyNames { get; }

        protected abstract IPropertyContainer CreatePropertyContainer(IServiceContainer container, Type servicetype);

        ServiceContainer m_ServiceContainer;
        IFeedbackContext m_FeedbackContext;
        List<IDisposable> m_Disposables;

        public virtual void Dispose()
        {
            DisconnectCoreObject();
            GC.SuppressFinalize(this);
        }

        protected TfBlock TfBlock;
        protected ICoreObject m_CoreObject;
    }
}
