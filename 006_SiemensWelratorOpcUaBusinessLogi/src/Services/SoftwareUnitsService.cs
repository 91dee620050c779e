/*
 * Finds the software units folder that a given object belongs to. A units folder is returned as it
 * is. A program unit leads to the configuration's units folder, which is looked up through the
 * parser service from the factory. Any other object gives null.
 */
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal class SoftwareUnitsService
    {
        private readonly string m_ConfigurationObjectId;
        private readonly IServiceProvider m_ViewServiceProvider;
        private readonly IServiceFactory m_ServiceFactory;

        public SoftwareUnitsService(string configurationObjectId, IServiceProvider viewServiceProvider, IOpcUaService opcUaService)
        {
            m_ViewServiceProvider = viewServiceProvider;
            m_ConfigurationObjectId = configurationObjectId;
            m_ServiceFactory = opcUaService.ServiceFactory;
        }

        public ICoreObject FindUnitsRoot(ICoreObject coreObject)
        {
            return FindUnitsRootImpl(coreObject);
        }

        /// <summary>
        /// For example, a program unit object yields the folder found for m_ConfigurationObjectId,
        /// not the unit itself.
        /// </summary>
        private ICoreObject FindUnitsRootImpl(ICoreObject coreObject)
        {
            if (coreObject.IsProgramUnitFolder())
                return coreObject;


            if (coreObject.IsProgramUnit())
            {
                return FindSoftwareUnitsFolder();
            }

            return null;
        }


        private ICoreObject FindSoftwareUnitsFolder( )
        {
            // Null if the factory has no parser service or the parser finds no folder; the null
            // then passes through to the caller.
            var folderBrowsable = m_ServiceFactory.GetService<IStructureItemParserService>()?.FindSoftwareUnitsFolder(m_ConfigurationObjectId);
            return folderBrowsable?.GetService<ICoreObject>();
        }
    }
}
