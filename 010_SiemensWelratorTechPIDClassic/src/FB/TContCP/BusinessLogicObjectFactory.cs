/*
 * Creates the business-logic object for TContCP core objects and allows creation and ML
 * import/export only from version 1.1 on. It also acts as its own object classifier, returned
 * through GetService, and gives every object a default classification.
 */
using System;
using Siemens.Automation.Multiuser.Classification;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Common;
using Siemens.Welrator.Tech.Framework.BusinessLogic;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP
{
    internal class BusinessLogicObjectFactory : Siemens.Welrator.Tech.Framework.BusinessLogic.BusinessLogicObjectFactory, IObjectClassifier, IServiceProvider
    {
        public override IBusinessLogicObject OnCreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie)
        {
            return new DomainClass(coreObject);
        }

        public IObjectClassification Classify(
            ICoreObject coreObject,
            ICorePersistence persistence)
        {
            return new DefaultObjectClassification();
        }

        public override bool CreateIsSupported(
            ICoreObject folderData,
            string name,
            string typename,
            Version version)
        {
            // Version compares component by component, so 1.1, 1.1.5 and 2.0 pass while 1.0 fails.
            return version >= new Version(1, 1);
        }

        public override bool MLImExportIsSupported(
            ICoreObject folderData,
            string name,
            string typename,
            Version version)
        {
            // ML import/export uses the same version check as creation, so changing that check
            // changes both.
            return CreateIsSupported(folderData, name, typename, version);
        }

        public virtual object GetService(Type serviceType)
        {
            if (serviceType == typeof(IObjectClassifier))
            {
                return this;
            }

            return null;
        }
    }
}
