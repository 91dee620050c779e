// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public static class MultInstAccessData
    {
        public const string TypeId = "MultInstAccess";
    }
}
