// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IIECPLSystemfolderService
    {
        dynamic GetSystemfolder(object target, object folderKind);

    }
}
