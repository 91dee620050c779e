// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.IdentManager.DOL.Ident
{
    public interface IGlobalAccess
    {
        dynamic AccessObjects { get; set; }
        dynamic Display(params object[] args);

        dynamic GetBlock();
    }
}
