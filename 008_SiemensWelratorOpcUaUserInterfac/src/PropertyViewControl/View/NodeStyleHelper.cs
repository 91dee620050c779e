/*
 * Supplies shared tree-node presentation settings: a node style whose font, background colour and
 * font colour come from the current theme, and a 16x16, 32-bit image list holding three step
 * status icons.
 */
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.OpcUa.Resources;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    internal static class NodeStyleHelper
    {
        internal static StyleInfo CreateNodeStylesInfo()
        {
            var theme = ThemeManager.Instance.GetTheme();
            return new StyleInfo
            {
                FolderOpenedIconIndex = -1,
                DisabledFolderOpenedIconIndex = -1,
                FolderClosedIconIndex = -1,
                DisabledFolderClosedIconIndex = -1,
                ExtraIconIndex = -1,
                DisabledExtraIconIndex = -1,
                FirstOverlayIconIndex = -1,
                DisabledFirstOverlayIconIndex = -1,
                SecondOverlayIconIndex = -1,
                DisabledSecondOverlayIconIndex = -1,
                StatusIconIndex = -1,
                DisabledStatusIconIndex = -1,
                Font = theme.Font.Default,
                BackColor = theme.Color.TreeBody,
                FontColor = theme.Color.Font
            };
        }

        internal static ImageList CreateStatusIconList()
        {
            return new ImageList
            {
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new System.Drawing.Size(16, 16),
                Images = { PropertyPage.ICO_PE_Tree_StepDefault, PropertyPage.ICO_PE_Tree_StepDone, PropertyPage.ICO_PE_Tree_StepOpen }
            };
        }
    }
}
