/*
 * Wraps each core object in a DomainClass, gives every object a default classification, and allows
 * creation and ML import/export only for type versions 1.1 and later. GetService returns the
 * factory itself when asked for an IObjectClassifier.
 */
using Siemens.Automation.Multiuser.Classification;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using System;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS
{
    internal class BusinessLogicObjectFactory : Framework.BusinessLogic.BusinessLogicObjectFactory, IObjectClassifier, IServiceProvider
    {
        public override IBusinessLogicObject OnCreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie)
        {
            return new DomainClass(coreObject);
        }

        public IObjectClassification Classify(ICoreObject coreObject, ICorePersistence persistence)
        {
            return new Framework.Common.DefaultObjectClassification();
        }

        public override bool CreateIsSupported(ICoreObject folderData, string name, string typename, Version version)
        {
            // The comparison is on the full Version: 1.0 gives false, while 1.1 and 2.0 give true.
            return version >= new Version(1, 1);
        }

        public override bool MLImExportIsSupported(ICoreObject folderData, string name, string typename, Version version)
        {
            // Import/export support follows the creation rule, so changing CreateIsSupported
            // changes both.
            return this.CreateIsSupported(folderData, name, typename, version);
        }

        public virtual object GetService(Type serviceType)
        {
            // Only classifier requests are answered; every other service type gets null.
            if (serviceType == typeof(IObjectClassifier))
            {
                return this;
            }

            return null;
        }
    }
}
