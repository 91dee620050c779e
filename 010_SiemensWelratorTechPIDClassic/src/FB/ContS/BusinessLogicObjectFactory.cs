/*
 * The object framework uses this factory to build business logic for this type: each core object
 * is wrapped in a new DomainClass, and one version rule controls both creation and ML
 * import/export. The factory also serves as its own object classifier.
 */
using System;
using Siemens.Automation.Multiuser.Classification;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Common;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS
{
	class BusinessLogicObjectFactory : Siemens.Welrator.Tech.Framework.BusinessLogic.BusinessLogicObjectFactory, IObjectClassifier, IServiceProvider
	{
		public override IBusinessLogicObject OnCreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie)
        {
			return new DomainClass(coreObject);
        }

		public IObjectClassification Classify(ICoreObject coreObject, ICorePersistence persistence)
        {
			return new DefaultObjectClassification();
        }

		public override bool CreateIsSupported(ICoreObject folderData, string name, string typename, Version version)
		{
			// Version compares component by component, and an unset build ranks below zero. So 1.0
			// and 1.0.5 are refused, while 1.1, 1.1.0 and 2.0 are accepted.
			return version >= new Version(1, 1);
		}

		public override bool MLImExportIsSupported(ICoreObject folderData, string name, string typename, Version version)
		{
			return CreateIsSupported(folderData, name, typename, version);
		}

		public virtual object GetService(Type serviceType)
		{
			// Only the classifier service is answered; every other request gets null.
			if (serviceType == typeof(IObjectClassifier))
			{
				return this;
			}
			return null;
		}
	}
}
