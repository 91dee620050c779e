// Part of the stand-in for the host framework.
using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Welrator.Lang.API
{
    /// <summary>The controller data types by the .NET type they hold.</summary>
    public static class Typ
    {
        public const TypeClass Bool = TypeClass.Bool;
        public const TypeClass Int = TypeClass.Int;
        public const TypeClass Float = TypeClass.Real;
        public const TypeClass Double = TypeClass.LReal;
    }
}
