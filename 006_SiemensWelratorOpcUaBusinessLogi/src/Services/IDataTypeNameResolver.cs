/*
 * Maps a data type name to the name used for server interfaces.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    interface IDataTypeNameResolver
    {
        string ServerInterfaceResolve(string dataTypeName);
    }
}
