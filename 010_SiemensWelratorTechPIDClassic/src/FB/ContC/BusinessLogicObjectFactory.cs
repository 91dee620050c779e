/*
 * Builds a DomainClass business logic object for each core object of this type and gives every
 * object a default classification. Creation and ML import/export are allowed only from version 1.1
 * onward. GetService returns the factory itself when the classifier interface is requested.
 */
using System;
using Siemens.Automation.Multiuser.Classification;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.Tech.Framework.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Common;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC
{
	/// <summary>
	/// BusinessLogicObjectFactory of the CONT_C technology object.
	/// </summary>
	internal class BusinessLogicObjectFactory : Siemens.Welrator.Tech.Framework.BusinessLogic.BusinessLogicObjectFactory, IObjectClassifier, IServiceProvider
	{
        #region IBusinessLogicObjectFactory Members

        public override IBusinessLogicObject OnCreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie)
		{
            // Create the BLO
			return new DomainClass(coreObject);
		}
		#endregion

		#region IObjectClassifier Members

		/// <summary>
        /// Returns the default classification for the technology object.
		/// </summary>
		public IObjectClassification Classify(ICoreObject coreObject, ICorePersistence persistence)
		{
			// A new classification is created on each call, whatever object or persistence is
			// passed in.
			return new DefaultObjectClassification();
		}

		#endregion

        public override bool CreateIsSupported(ICoreObject folderData, string name, string typename, Version version)
        {
            // For example, 1.0 fails, while 1.1, 1.1.0 and 2.0 pass. Folder, name and type name
            // are not considered.
            return version >= new Version(1, 1); 
        }

        public override bool MLImExportIsSupported(ICoreObject folderData, string name, string typename, Version version)
        {
            // Import/export reuses the creation rule, so the two checks always agree.
            return this.CreateIsSupported(folderData, name, typename, version);
        }

        public virtual object GetService(Type serviceType)
        {
            if (serviceType == typeof(IObjectClassifier))
            {
                return this;
            }
            // The classifier interface is the only service served here; every other type gets
            // null.
            return null;
        }
    }
}
