// Part of the stand-in for the host framework.
using System.Xml.Linq;
using System.Windows.Forms;
using System.Linq;
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public class PropertyView : System.Windows.Forms.UserControl, IToolTipNotifications<ToolTipInfoEventArgs>, IIncrementalPropertyView
    {
        public event EventHandler<ControlEventArgs> PVCChildControlRemoved;
        public virtual void SetVisible(object p0, object p1) { }

        public string GetTreeNodeId(object node) => (node as TreeNode)?.Name;
        public virtual void RemoveNode(object p0) { }

        public int NodesCount => m_Tree.GetNodeCount(true);

        public bool AllowTreeViewRunTimeDatabinding { get; set; }
        public virtual void InitializePropertyContainer(object p0) { }

        public event EventHandler<TreeViewDataBindingEventArgs> RetrievePropertyAdapters;

        public void BeginInit()
        {
            m_Properties.BeginUpdate();
        }
        public virtual void AddXml(object p0, object p1) { }

        public bool ShowTree
        {
            get { return m_Tree.Visible; }
            set { m_Tree.Visible = value; }
        }

        /// <summary>Shows the properties of the container with their current values.</summary>
        public void EndInit()
        {
            m_Properties.Items.Clear();
            foreach (string name in m_Container?.Properties ?? new List<string>())
            {
                object value;
                try
                {
                    value = m_Container[name]?.PropertyValue;
                }
                catch (Exception e)
                {
                    value = e.GetType().Name;
                }
                m_Properties.Items.Add(new ListViewItem(new[] { name, Convert.ToString(value) }) { Name = name });
            }
            m_Properties.EndUpdate();
        }

        public event EventHandler<ToolTipInfoEventArgs> ToolTipInfoRequest;

        private readonly TreeView m_Tree = new Siemens.Automation.UI.Controls.TreeView { Dock = DockStyle.Left, Width = 220, Name = "PVCTree" };

        private readonly ListView m_Properties = new ListView { Dock = DockStyle.Fill, View = View.Details, Name = "PropertyList" };

        private IPropertyContainer m_Container;

        public PropertyView()
        {
            m_Properties.Columns.Add("Property", 260);
            m_Properties.Columns.Add("Value", 300);
            Controls.Add(m_Properties);
            Controls.Add(m_Tree);
            ControlRemoved += (sender, e) => PVCChildControlRemoved?.Invoke(this, e);
        }

        public void InitializePropertyContainer(IPropertyContainer container)
        {
            m_Container = container;
        }

        /// <summary>
        /// Adds the nodes of a layout (its TreeNode elements with a nodeID attribute) and keeps the custom controls and buttons
        /// each node's page holds, with the callbacks (objects by name) that fill them when the page is shown or that a button
        /// calls when it is pressed.
        /// </summary>
        public void AddXml(System.Xml.XmlDocument layout, object callbacks)
        {
            if (layout?.DocumentElement == null)
            {
                return;
            }
            if (m_Callbacks == null)
            {
                m_Tree.AfterSelect += (sender, e) => ShowPage(e.Node.Name);
            }
            m_Callbacks = callbacks as IDictionary<string, object> ?? new Dictionary<string, object>();
            foreach (XElement node in XDocument.Parse(layout.OuterXml).Descendants().Where(e => e.Name.LocalName == "TreeNode"))
            {
                string id = (string)node.Attribute("nodeID") ?? string.Empty;
                m_Tree.Nodes.Add(id, id);
                m_PageControls[id] = node.Elements().Where(e => e.Name.LocalName == "CustomLayoutUserControl" || e.Name.LocalName == "Button").ToList();
            }
        }

        private IDictionary<string, object> m_Callbacks;

        private readonly Dictionary<string, List<XElement>> m_PageControls = new Dictionary<string, List<XElement>>();

        private readonly List<Control> m_PageShown = new List<Control>();

        /// <summary>
        /// The page of a selected node: the custom controls of the page shown before are removed; each custom control the
        /// node's layout names is made and handed to its callback, the method (callbackMethod) of the object registered under
        /// the callback's name (callbackObject); a button hands itself to its callback when it is pressed.
        /// </summary>
        private void ShowPage(string nodeId)
        {
            foreach (Control shown in m_PageShown)
            {
                Controls.Remove(shown);
            }
            m_PageShown.Clear();
            List<XElement> pageControls;
            m_PageControls.TryGetValue(nodeId, out pageControls);
            foreach (XElement element in pageControls ?? new List<XElement>())
            {
                Control control = element.Name.LocalName == "Button"
                    ? new Button { AccessibleName = (string)element.Attribute("accessibleName"), Text = (string)element.Attribute("text"), Dock = DockStyle.Top }
                    : (Control)new Siemens.Automation.FrameApplication.ViewManager.SubView.CustomLayoutUserControl { AccessibleName = (string)element.Attribute("accessibleName"), Dock = DockStyle.Top, Height = 200 };
                m_PageShown.Add(control);
                Controls.Add(control);
                control.BringToFront();
                object target;
                m_Callbacks.TryGetValue((string)element.Attribute("callbackObject") ?? string.Empty, out target);
                var callback = target?.GetType().GetMethod((string)element.Attribute("callbackMethod") ?? string.Empty, new[] { typeof(Control) });
                if (control is Button)
                {
                    control.Click += (sender, e) => callback?.Invoke(target, new object[] { control });
                }
                else
                {
                    callback?.Invoke(target, new object[] { control });
                }
            }
        }

        public void RemoveNode(string nodeId)
        {
            m_Tree.Nodes.RemoveByKey(nodeId);
        }

        /// <summary>Shows or hides a node of the tree.</summary>
        public void SetVisible(bool visible, string nodeId)
        {
            if (!visible)
            {
                RemoveNode(nodeId);
            }
        }



        public event EventHandler<UpdateContentAreaEventArgs> UpdateContentAreaForNode;



        public dynamic TreeSelectedNode { get; set; }

        public dynamic GetTreeNode(params object[] args) { return null; }

        /// <summary>Updates the content area of a node (by its id): its page is shown.</summary>
        public dynamic FireUpdateContentArea(params object[] args)
        {
            ShowPage(args.FirstOrDefault() as string ?? string.Empty);
            return null;
        }

        public dynamic PropertyTreeBeginUpdate(params object[] args) { return null; }

        public dynamic PropertyTreeEndUpdate(params object[] args) { return null; }

        /// <summary>Adds a node (id, text, node type, parent node) to the tree, under the parent or at the top.</summary>
        public dynamic AddNode(params object[] args)
        {
            string id = args.Length > 0 ? args[0] as string : null;
            var node = new Siemens.Automation.UI.Controls.TreeNode { Name = id, Text = args.Length > 1 ? Convert.ToString(args[1]) : id };
            ((args.Length > 3 ? args[3] as TreeNode : null)?.Nodes ?? m_Tree.Nodes).Add(node);
            return node;
        }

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
