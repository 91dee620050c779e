/*
 * Resolves the local id of a block interface member. It returns 0xFFFFFFFF as the fallback
 * whenever the member, the service, either string or the lookup result is missing.
 */
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic._Helper
{
    internal class LocalId
    {
        public static uint Evaluate(IMember member)
        {
            // A null member gives the fallback 0xFFFFFFFF, which is uint.MaxValue.
            return member?.LocalId ?? 0xFFFFFFFF;
        }

        public static uint Evaluate(string configurationObjectId, string localPath,
                                    IStructureItemParserService service)
        {
            if (service == null)
            {
                return 0xFFFFFFFF;
            }
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return 0xFFFFFFFF;
            }
            if (string.IsNullOrEmpty(localPath))
            {
                return 0xFFFFFFFF;
            }
            IStructureItem structureItem = null;
            // The return value of the Try method is ignored; success is judged only by whether
            // structureItem was set through the ref argument.
            service.TryFindStructuredItemByService(configurationObjectId, localPath, ref structureItem);
            // A structure item that offers no IMember service also leads to the fallback.
            var member = structureItem?.GetService<IMember>();
            if (member == null)
            {
                return 0xFFFFFFFF;
            }
            return member.LocalId;
        }
    }
}
