// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// The system folders of a controller: its first folder (the program blocks) stands for every
    /// system folder but those of data types; a folder the project file lacks is made on first request,
    /// as the host's controller always has its system folders. The host registers it under the DLC id
    /// PlcLanguages.Blocklogic.SystemfolderService.
    /// </summary>
    public class SystemfolderService : ServiceDlc, IIECPLSystemfolderService
    {
        public dynamic GetSystemfolder(object target, object folderKind)
        {
            if (!(target is CoreObject controller))
            {
                return null;
            }
            if ((folderKind as string)?.EndsWith("DataTypeFolder", System.StringComparison.Ordinal) == true)
            {
                return DataTypeFolder(controller, (string)folderKind);
            }
            return controller.Children.FirstOrDefault(c => c.IsTypeOf("Folder")) ?? Added(controller, new CoreObject("Folder", "Program blocks"));
        }

        public dynamic GetSystemfolder(params object[] args) => default;

        /// <summary>The controller's folder of data types of the kind (the folder whose subtype is the kind), made on first request as the host's controller always has it.</summary>
        private static CoreObject DataTypeFolder(CoreObject controller, string folderKind)
        {
            CoreObject folder = controller.Children.FirstOrDefault(c => (c.IsTypeOf("Folder") || c.IsTypeOf("FolderData")) && c.GetAttribute("Subtype") as string == folderKind);
            if (folder == null)
            {
                folder = Added(controller, new CoreObject("FolderData", "PLC data types"));
                folder.SetAttribute("Subtype", folderKind);
            }
            return folder;
        }

        private static CoreObject Added(CoreObject controller, CoreObject folder)
        {
            controller.AddChild(folder);
            return folder;
        }
    }
}
