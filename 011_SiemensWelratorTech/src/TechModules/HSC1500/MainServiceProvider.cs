/*
 * Entry point for the counter technology module. It wraps core objects in OfflineDomainObject
 * instances, hands out the module's services by type, and states which block versions support
 * creation and ML import and export through openness. GetService builds a new instance on every
 * call for the five service types it knows and returns null for any other type.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.TechModules.HSC1500.Editor;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TmBase.Editor;
using Siemens.Welrator.Tech.TmBase.GlobalSearch;
using Siemens.Welrator.Tech.TmBase.MultiUser;
using System;
using Siemens.Automation.Multiuser.Classification;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    class MainServiceProvider : AbstractDlc, IBusinessLogicObjectFactory, IServiceProvider, ITechnologicalObjectOpennessSupport
    {
        #region IBusinessLogicObjectFactory Members

        public IBusinessLogicObject CreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie)
        {
            return new OfflineDomainObject { CoreObject = coreObject };
        }

        #endregion

        #region IServiceProvider Members

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IUnitProvider))
            {
                return new UnitProvider();
            }
            if (serviceType == typeof(IEditorInfoProvider))
            {
                return new EditorInfoProvider();
            }
            if (serviceType == typeof(IObjectClassification))
            {
                return new ObjectClassification();
            }
            if (serviceType == typeof(IParameterDisplayInfosProvider))
            {
                return new ParameterDisplayInfosProvider();
            }
            if (serviceType == typeof(ITechConsistencyCheck))
            {
                return new ConsistencyCheck();
            }
            return null;
        }

        #endregion

        #region ITechnologicalObjectOpennessSupport Members

        public bool CreateIsSupported(ICoreObject folderData, string name, string typename, Version version)
        {
            // Only the major number counts, so 3.0 and any later version can be created, while 2.x
            // cannot.
            return version.Major >= 3;
        }

        public bool MLImExportIsSupported(ICoreObject folderData, string name, string typename, Version version)
        {
            // Compared as a whole Version: 4.0 is below 4.1 and rejected, while 4.1 and 4.1.0
            // pass. A 3.x block can therefore be created but not imported or exported through ML.
            return version >= new Version("4.1");
        }

        #endregion
    }
}
