// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident
{
    public interface IConstant
    {
        dynamic ConstantValue { get; set; }
    }
}
