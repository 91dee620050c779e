/*
 * Gets the file service from FileServiceFacade on the first FileService access and caches it; a
 * null result is fetched again on the next access.
 */
using Siemens.Automation.Basics.FileService;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
     class WizardFileService
    {
        private IFileService m_PEFileService;
         
        internal IFileService FileService
        {
            get
            {
                return m_PEFileService ?? (m_PEFileService = FileServiceFacade.FileService);
            }
        }
    }
}
