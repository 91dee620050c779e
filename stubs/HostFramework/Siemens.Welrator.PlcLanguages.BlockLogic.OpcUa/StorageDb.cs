// Part of the stand-in for the host framework.
namespace Siemens.Welrator.PlcLanguages.BlockLogic.OpcUa
{
    /// <summary>The names of the lists of the storage data block of a client interface.</summary>
    public static class StorageDb
    {
        public const string MethodStatusList = "MethodStatusList";

        public const string MethodResultList = "MethodResultList";
    }
}
