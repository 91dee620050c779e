// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public class PropertyView : System.Windows.Forms.UserControl, IIncrementalPropertyView
    {
        public bool AllowTreeViewRunTimeDatabinding { get; set; }
        public dynamic InitializePropertyContainer(params object[] args) { return null; }
        public bool ShowTree { get; set; }
        public dynamic BeginInit(params object[] args) { return null; }
        public event EventHandler<UpdateContentAreaEventArgs> UpdateContentAreaForNode;
        public dynamic EndInit(params object[] args) { return null; }
        public dynamic GetTreeNodeId(params object[] args) { return null; }
        public dynamic TreeSelectedNode { get; set; }
        public dynamic GetTreeNode(params object[] args) { return null; }
        public dynamic FireUpdateContentArea(params object[] args) { return null; }
        public dynamic PropertyTreeBeginUpdate(params object[] args) { return null; }
        public dynamic PropertyTreeEndUpdate(params object[] args) { return null; }
        public dynamic AddNode(params object[] args) { return null; }
        public dynamic BeginPage(params object[] args) { return null; }
        public dynamic EndPage(params object[] args) { return null; }
        public dynamic BeginSection(params object[] args) { return null; }
        public void BeginControlUnit(bool resizeHandling = false) { }
        public dynamic AddControl(params object[] args) { return null; }
        public dynamic EndControlUnit(params object[] args) { return null; }
        public dynamic EndSection(params object[] args) { return null; }
        public dynamic AddSpace(params object[] args) { return null; }
        public dynamic AddFixedPadding(params object[] args) { return null; }
        public dynamic AddStretchablePadding(params object[] args) { return null; }
        public dynamic GoToSection(params object[] args) { return null; }
        public dynamic BringControlToVisibleArea(params object[] args) { return null; }
        public dynamic AddRowBreak(params object[] args) { return default; }
    }
}
