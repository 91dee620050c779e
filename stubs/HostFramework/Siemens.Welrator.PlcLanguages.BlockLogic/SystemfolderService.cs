// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// The system folders of a controller: its first folder (the program blocks) stands for every
    /// system folder. The host registers it under the DLC id PlcLanguages.Blocklogic.SystemfolderService.
    /// </summary>
    public class SystemfolderService : ServiceDlc, IIECPLSystemfolderService
    {
        public dynamic GetSystemfolder(object target, object folderKind)
        {
            return (target as CoreObject)?.Children.FirstOrDefault(c => c.IsTypeOf("Folder"));
        }

        public dynamic GetSystemfolder(params object[] args) => default;
    }
}
