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

        /// <summary>The pages declared through BeginPage (shown from the first one on), each built and shown when its node is selected.</summary>
        private readonly Panel m_Content = new Panel { Dock = DockStyle.Bottom, Height = 300, AutoScroll = true, Name = "ContentArea" };

        /// <summary>Each page's node id and the steps that build it (page, sections, controls), as declared.</summary>
        private readonly Dictionary<string, KeyValuePair<string, List<Action>>> m_Pages = new Dictionary<string, KeyValuePair<string, List<Action>>>();

        /// <summary>The steps of the page being declared (null outside BeginPage ... EndPage).</summary>
        private List<Action> m_Declaring;

        /// <summary>The page and the sections being built: controls go into the innermost.</summary>
        private readonly Stack<Control> m_Building = new Stack<Control>();

        public PropertyView()
        {
            m_Properties.Columns.Add("Property", 260);
            m_Properties.Columns.Add("Value", 300);
            Controls.Add(m_Properties);
            Controls.Add(m_Tree);
            ControlRemoved += (sender, e) => PVCChildControlRemoved?.Invoke(this, e);
            m_Tree.AfterSelect += (sender, e) => FireUpdateContentArea(e.Node.Name);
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

        /// <summary>The node of the tree with the id.</summary>
        public dynamic GetTreeNode(params object[] args) => m_Tree.Nodes.Find(args?.FirstOrDefault() as string ?? string.Empty, true).FirstOrDefault();

        /// <summary>
        /// Updates the content area of a node (by its id): the view is asked to declare the node's page again
        /// (UpdateContentAreaForNode), the page is built as declared and shown, the others hidden.
        /// </summary>
        public dynamic FireUpdateContentArea(params object[] args)
        {
            string nodeId = args?.FirstOrDefault() as string ?? string.Empty;
            UpdateContentAreaForNode?.Invoke(this, new UpdateContentAreaEventArgs { TreeNodeIds = new[] { nodeId } });
            foreach (var page in m_Pages.Where(p => p.Value.Key == nodeId && m_Content.Controls[p.Key] == null).ToList())
            {
                page.Value.Value.ForEach(step => step());
                m_Building.Clear();
            }
            foreach (Control page in m_Content.Controls)
            {
                page.Visible = nodeId.Equals(page.Tag);
            }
            ShowPage(nodeId);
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

        /// <summary>
        /// Begins declaring the page (id, title, node id): it is built when its node is selected. A page built before
        /// under the id is dropped.
        /// </summary>
        public dynamic BeginPage(params object[] args)
        {
            string id = args.FirstOrDefault() as string ?? string.Empty;
            object nodeId = args.Length > 2 ? args[2] : null;
            if (m_Content.Parent == null)
            {
                Controls.Add(m_Content);
            }
            m_Content.Controls[id]?.Dispose();
            m_Declaring = new List<Action>();
            m_Pages[id] = new KeyValuePair<string, List<Action>>(nodeId as string, m_Declaring);
            Declare(() => m_Building.Push(Add(new Panel { Name = id, Tag = nodeId, Dock = DockStyle.Top, AutoSize = true, Visible = false })));
            return null;
        }

        public dynamic EndPage(params object[] args)
        {
            m_Declaring = null;
            return null;
        }

        /// <summary>A step of the page being declared; outside a page nothing is built.</summary>
        private void Declare(Action step) => m_Declaring?.Add(step);

        /// <summary>Adds a control to the page or section being built.</summary>
        private Control Add(Control control)
        {
            (m_Building.Count > 0 ? m_Building.Peek() : m_Content).Controls.Add(control);
            return control;
        }

        /// <summary>Begins a section (id, title) in the page or section being declared.</summary>
        public dynamic BeginSection(params object[] args)
        {
            string id = args.FirstOrDefault() as string;
            Declare(() => m_Building.Push(Add(new Panel { Name = id, Dock = DockStyle.Top, AutoSize = true })));
            return null;
        }

        public void BeginControlUnit(bool resizeHandling = false) { }

        /// <summary>
        /// Adds a control (type, id, parameters) to the page or section being declared: when the page is built, the control
        /// is made after its type, named (and accessibly named) by its id and handed to the parameters' delegate, which fills it.
        /// </summary>
        public dynamic AddControl(params object[] args)
        {
            Declare(() => MakeControl(args));
            return null;
        }

        private void MakeControl(object[] args)
        {
            ControlType type = args.Length > 0 && args[0] is ControlType given ? given : ControlType.None;
            Control control;
            switch (type)
            {
                case ControlType.Label:
                case ControlType.CustomLayout:
                    control = new Siemens.Automation.FrameApplication.ViewManager.SubView.CustomLayoutUserControl();
                    break;
                case ControlType.DescriptiveLabel:
                case ControlType.LABEL:
                    control = new Siemens.Automation.UI.Controls.Label();
                    break;
                case ControlType.ComboBox:
                case ControlType.COMBOBOX:
                    control = new Siemens.Automation.UI.Controls.ComboBox();
                    break;
                case ControlType.CheckBox:
                case ControlType.CHECKBOX:
                    control = new Siemens.Automation.UI.Controls.CheckBox();
                    break;
                case ControlType.GraphicsContainer:
                    control = new GraphicsContainer();
                    break;
                case ControlType.ControlFacade:
                case ControlType.TextBox:
                case ControlType.TEXTBOX:
                    control = new Siemens.Automation.UI.Controls.TextBox();
                    break;
                default:
                    control = new Control();
                    break;
            }
            control.Name = control.AccessibleName = args.Length > 1 ? args[1] as string : null;
            var parameters = args.Length > 2 ? args[2] as ControlInfoParameters : null;
            control.Tag = parameters?.Tag;
            Add(control);
            parameters?.DelegateToRetrieveInformation?.Invoke(control);
        }

        public dynamic EndControlUnit(params object[] args) { return null; }

        public dynamic EndSection(params object[] args)
        {
            Declare(() => m_Building.Pop());
            return null;
        }

        public dynamic AddSpace(params object[] args) { return null; }

        public dynamic AddFixedPadding(params object[] args) { return null; }

        public dynamic AddStretchablePadding(params object[] args) { return null; }

        public dynamic GoToSection(params object[] args) { return null; }

        public dynamic BringControlToVisibleArea(params object[] args) { return null; }

        public dynamic AddRowBreak(params object[] args) { return default; }
    }
}
