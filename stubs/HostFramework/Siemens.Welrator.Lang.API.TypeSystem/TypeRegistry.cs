// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.API.TypeSystem
{
    /// <summary>The elementary data types by name.</summary>
    public static class TypeRegistry
    {
        public static readonly TypeClass Int16 = TypeClass.Int;

        public static readonly TypeClass Int32 = TypeClass.DInt;

        public static readonly TypeClass Real = TypeClass.Real;
    }
}
