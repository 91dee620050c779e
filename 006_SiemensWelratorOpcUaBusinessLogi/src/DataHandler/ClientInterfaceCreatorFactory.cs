/*
 * Returns a NodeListHandler built from the given name and core object id for the keys Interface,
 * Write, Read and Method, and null for any other key.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal static class ClientInterfaceCreatorFactory
    {
        public static IInterfaceListHandler Create(string key, string name, string coreObjectId)
        {
            if (key == "Interface" ||
                key == "Write" ||
                key == "Read" ||
                key == "Method")
            {
                return new NodeListHandler(name, coreObjectId);
            }
            return null;
        }
    }
}
