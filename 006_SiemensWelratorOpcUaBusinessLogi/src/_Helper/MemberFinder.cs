/*
 * Finds a block interface member by configuration object id and local path, using the same lookup
 * as LocalId.Evaluate. It returns null for a missing service, empty arguments or a failed lookup.
 */
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic._Helper
{
    internal class MemberFinder
    {
        public static IMember Find(string configurationObjectId, string localPath, IStructureItemParserService service)
        {
            if (service == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return null;
            }
            if (string.IsNullOrEmpty(localPath))
            {
                return null;
            }
            IStructureItem structureItem = null;
            // The Try method's result is ignored; a lookup that fails leaves structureItem null,
            // so the method returns null.
            service.TryFindStructuredItemByService(configurationObjectId, localPath, ref structureItem);
            return structureItem?.GetService<IMember>();
        }
    }
}
