/*
 * Checks whether a data node refers to a user-defined type. IsUdtValid and IsUdt both reach the
 * IMember through the node's StructureItemElementNode and its IStructureItem, and return false as
 * soon as any link in that chain is missing. DoesUdtExist searches the UDT folder of the node's
 * configuration for an object whose name equals the node's DataBlockDataType.
 */
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.Public.Extensions;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class UdtHelper
    {
        public static bool IsUdtValid(IDataNode node)
        {
            var elementNode = (node as UaDataWelratorElementNode)?.ElementNode as StructureItemElementNode;
            var member = elementNode?.GetService<IStructureItem>()?.GetService<IMember>();
            if (member == null)
            {
                return false;
            }

            // True only when the member's own type is user-defined.
            return member.TypeData.Kind == TypeDataKind.UserDefined;
        }

        public static bool IsUdt(IDataNode node)
        {
            var elementNode = (node as UaDataWelratorElementNode)?.ElementNode as StructureItemElementNode;
            var member = elementNode?.GetService<IStructureItem>()?.GetService<IMember>();
            if (member == null)
            {
                return false;
            }

            var typeData = member.TypeData;
            // True only when the member lies inside an external UDT and its operand type is
            // struct, array of struct or unknown.
            var isPartOfUdt = member.InsideExternal == TypeDataKind.Udt;
            var isStructInArrayOfStructs = typeData.OperandType == TypeClass.ARRAY_OF_STRUCT || typeData.OperandType == TypeClass.STRUCT;
            var isStructOrArrayInFB = typeData.OperandType == TypeClass.UNKNOWN;

            return isPartOfUdt && (isStructInArrayOfStructs || isStructOrArrayInFB);
        }

        public static bool DoesUdtExist(IDataNode node)
        {
            var uaNode = node as UaDataWelratorElementNode;
            if (uaNode == null)
            {
                return false;
            }

            var serviceFactory = node.GetService<IServiceFactory>();
            if (serviceFactory == null)
            {
                return false;
            }

            // The configuration id is read from the node as a string service.
            var configId = node.GetService<string>();
            if (string.IsNullOrEmpty(configId))
            {
                return false;
            }

            // A missing parser service or an empty result yields false.
            var allCoreObjectsFromUdtFolder = serviceFactory.GetService<IStructureItemParserService>()?.FindAllChildrenFromUdtFolder(configId);
            if (allCoreObjectsFromUdtFolder == null)
            {
                return false;
            }

            foreach (ICoreObject coreObject in allCoreObjectsFromUdtFolder)
            {
                // The name is compared case-sensitively, and the first match returns true.
                if (coreObject.GetName().Equals(uaNode.DataBlockDataType))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
