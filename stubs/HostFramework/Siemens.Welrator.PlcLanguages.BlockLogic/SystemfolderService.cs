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
            if ((folderKind as string)?.EndsWith("DataTypeFolder", System.StringComparison.Ordinal) == true && target is CoreObject controller)
            {
                return DataTypeFolder(controller, (string)folderKind);
            }
            return (target as CoreObject)?.Children.FirstOrDefault(c => c.IsTypeOf("Folder"));
        }

        public dynamic GetSystemfolder(params object[] args) => default;

        /// <summary>The controller's folder of data types of the kind (the folder whose subtype is the kind), made on first request as the host's controller always has it.</summary>
        private static CoreObject DataTypeFolder(CoreObject controller, string folderKind)
        {
            CoreObject folder = controller.Children.FirstOrDefault(c => (c.IsTypeOf("Folder") || c.IsTypeOf("FolderData")) && c.GetAttribute("Subtype") as string == folderKind);
            if (folder == null)
            {
                folder = new CoreObject("FolderData", "PLC data types");
                folder.SetAttribute("Subtype", folderKind);
                controller.AddChild(folder);
            }
            return folder;
        }
    }
}
