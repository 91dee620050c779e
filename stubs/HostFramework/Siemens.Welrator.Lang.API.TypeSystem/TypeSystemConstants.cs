// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.API.TypeSystem
{
    /// <summary>The controller data types by their names in the language.</summary>
    public static class TypeSystemConstants
    {
        public const TypeClass BOOL = TypeClass.Bool;
        public const TypeClass INT = TypeClass.Int;
        public const TypeClass DINT = TypeClass.DInt;
        public const TypeClass REAL = TypeClass.Real;
        public const TypeClass LREAL = TypeClass.LReal;
        public const TypeClass TIME = TypeClass.Time;
    }
}
