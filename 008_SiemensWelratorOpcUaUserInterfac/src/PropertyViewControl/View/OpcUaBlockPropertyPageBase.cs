/*
 * Builds the OPC UA block pages of a property view: a tree node with a matching page for each
 * section, combo boxes and text boxes bound by tag to adapters in the property container, and
 * tooltips resolved from resource keys. Initialize adds the client interface page and sets up its
 * status icon; the data access and block parameter page bodies are empty virtual methods. The
 * status icon handlers read adapter values from the container and mark their tree node with index
 * 1 for OK and 2 for not OK. Each handler returns early until the matching node has a Style, so a
 * node's icon setup must run before its handlers can change it. Client interface and data access
 * changes also update the block parameter icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.Basics.FormattedText.Model;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.UI.Controls.PropertyViewControl.Layouts;
using Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters;
using Siemens.Welrator.OpcUa.Resources;
using ComboBox = Siemens.Automation.UI.Controls.ComboBox;
using TextBox = Siemens.Automation.UI.Controls.TextBox;
using TreeNode = Siemens.Automation.UI.Controls.TreeNode;
using TreeView = Siemens.Automation.UI.Controls.TreeView;
using Control = System.Windows.Forms.Control;
using CustomLayoutUserControl = Siemens.Automation.FrameApplication.ViewManager.SubView.CustomLayoutUserControl;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    internal class OpcUaBlockPropertyPageBase : IOpcUaBlockPropertyPage
    {
        #region Private members

        /// <summary>
        /// Holds the tooltip item created by the most recent AddToolTip call; OnToolTipRequest
        /// writes its texts into this field.
        /// </summary>
        protected ToolTipInfo m_ToolTipInfoItem;
        /// <summary>
        /// Collects every tooltip item registered by AddToolTip and resolves help ids into cascaded
        /// tip info for OnToolTipRequest.
        /// </summary>
        protected Siemens.Automation.OnlineHelp.TipInfoProvider m_TipInfoProvider = new Siemens.Automation.OnlineHelp.TipInfoProvider();

        #endregion

        #region Internal members

        /// <summary>
        /// Tree nodes returned by AddPage. Only ClientInterfaceNode is assigned in this class, by
        /// Initialize.
        /// </summary>
        protected TreeNode ClientInterfaceNode { get; set; }
        protected TreeNode DataAccessNode { get; set; }
        protected TreeNode BlockParameterNode { get; set; }
        /// <summary>
        /// Container keys of the operand adapters whose validity sets the block parameter icon. It
        /// must be assigned before either block parameter icon method goes past its early return.
        /// </summary>
        protected List<string> BlockParameters { get; set; }

        public PropertyView PropertyView { get; set; }
        /// <summary>
        /// When true, the combo boxes and text boxes built here are made read-only as they are
        /// created. Later changes do not affect controls that already exist.
        /// </summary>
        public bool IsOnlineOrReadOnly { get; set; }
        /// <summary>
        /// Looked up by tag, such as "tag_SelectClientInterface" or "tag_ReadList", to reach the
        /// property adapters that the status icons check.
        /// </summary>
        public IPropertyContainer PropertyContainer { get; set; }

        #endregion

        #region Constructors

        public OpcUaBlockPropertyPageBase(PropertyView propertyView, IPropertyContainer propertyContainer)
        {
            PropertyView = propertyView;
            PropertyContainer = propertyContainer;
        }

        #endregion

        #region IOpcUaBlockPropertyPage

        public virtual void Initialize()
        {
            // The node has to exist before its icon setup, because
            // InitializeClientInterfaceStatusIcon gives it the Style that the status handlers
            // require.
            ClientInterfaceNode = AddPage("ClientInterface", null, AddPageBodyClientInterface);
            InitializeClientInterfaceStatusIcon(ClientInterfaceNode);
        }

        #endregion

        #region Content creation

        /// <summary>
        /// Called by AddPage with name "ClientInterface", between BeginPage and EndPage. It adds
        /// the section "section_ClientInterface" with a label and a combo box tagged
        /// "tag_SelectClientInterface".
        /// </summary>
        public void AddPageBodyClientInterface(string name)
        {
            PropertyView.BeginSection($"section_{name}",
                new MultiLanguageString($"section_{name}", typeof(PropertyPage)));

            PropertyView.BeginControlUnit(false);
            PropertyView.AddControl(ControlType.Label, "label_ClientOPCUAInterface", new ControlInfoParameters
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_ClientOPCUAInterface)
            });
            // The tag ties this combo box to the same container key that
            // SetClientInterfaceStatusIcon reads.
            PropertyView.AddControl(ControlType.ComboBox, "control_ClientOPCUAInterface", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateClientInterfaceComboBox, Tag = "tag_SelectClientInterface"
            });
            PropertyView.EndControlUnit();
            PropertyView.EndSection();
        }

        public virtual void AddPageBodyDataAccess(string name)
        {
        }

        public virtual void AddPageBodyBlockParameter(string name)
        {
        }

        /// <summary>
        /// For name "DataAccess" with a parent node, this adds the branch node
        /// "treeNode_DataAccess", opens "page_DataAccess" linked to that node, and lets action add
        /// the body. A null parent makes the node a tree root instead of a branch.
        /// </summary>
        protected TreeNode AddPage(string name, TreeNode parent, Action<string> action)
        {
            var newNode = PropertyView.AddNode($"treeNode_{name}", new MultiLanguageString(name, typeof(PropertyPage)),
                parent == null ? TreeViewNodeType.NodeTree : TreeViewNodeType.NodeBranch, parent);

            PropertyView.BeginPage($"page_{name}", new MultiLanguageString($"page_{name}", typeof(PropertyPage)),
                $"treeNode_{name}");

            // The body has to be built between BeginPage and EndPage so its sections land on this
            // page. A null action leaves the page empty.
            action?.Invoke(name);

            PropertyView.EndPage();

            return newNode;
        }

        #endregion

        /// <summary>
        /// Called with the control created for the client interface combo box. Any control that is
        /// not this library's ComboBox is ignored.
        /// </summary>
        protected void CreateClientInterfaceComboBox(Control control)
        {
            if (!(control is ComboBox comboBox))
                return;

            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            // A new selection can change both the client interface and the data access state, so
            // both icons are refreshed. Becoming visible refreshes only the client interface icon.
            comboBox.VisibleChanged += SetClientInterfaceStatusIcon;
            comboBox.SelectedIndexChanged += SetClientInterfaceStatusIcon;
            comboBox.SelectedIndexChanged += SetDataAccessStatusIcon;

            // Removes the same three handlers when the combo box is disposed, so it holds no
            // delegates into this page afterwards.
            comboBox.Disposed += (sender, args) =>
            {
                comboBox.VisibleChanged -= SetClientInterfaceStatusIcon;
                comboBox.SelectedIndexChanged -= SetClientInterfaceStatusIcon;
                comboBox.SelectedIndexChanged -= SetDataAccessStatusIcon;
            };

            if (IsOnlineOrReadOnly)
                comboBox.ReadOnly = true;

            AddToolTip(control);
        }

        /// <summary>
        /// Works like CreateClientInterfaceComboBox but wires only the data access icon, and not on
        /// visibility changes.
        /// </summary>
        protected void CreateDataAccessComboBox(Control control)
        {
            if (!(control is ComboBox comboBox))
                return;

            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            if (IsOnlineOrReadOnly)
                comboBox.ReadOnly = true;

            comboBox.SelectedIndexChanged += SetDataAccessStatusIcon;
            comboBox.Disposed += (sender, args) => { comboBox.SelectedIndexChanged -= SetDataAccessStatusIcon; };

            AddToolTip(control);
        }

        /// <summary>
        /// Adds a label to a custom layout control. The label's resource key is the control's
        /// accessible name with each "control" replaced by "label", and its text is aligned
        /// bottom-left.
        /// </summary>
        protected void CreateDescriptiveLabel(Control control)
        {
            if (control is CustomLayoutUserControl customLayoutControl)
                customLayoutControl.Controls.Add(new Siemens.Automation.UI.Controls.Label
                {
                    MultiLanguageText = new MultiLanguageString(
                        customLayoutControl.AccessibleName.Replace("control", "label"), typeof(PropertyPage)),
                    TextAlign = ContentAlignment.BottomLeft
                });
        }

        #region Element creation

        /// <summary>
        /// For name "Port" with altDescription "x", this adds section "section_Port", an optional
        /// "description_Port_x" unit, label "label_Port" and control "control_Port" tagged
        /// "tag_Port". If labelNotTranslated is set, the label key becomes "NT_label_Port".
        /// </summary>
        protected void AddStandardControl(string name, string altDescription = null, ControlType controlType = ControlType.TextBox,
            bool addDescription = false, bool labelNotTranslated = false)
        {
            // Only the description control's name uses this suffix; the label, control and tag
            // names do not.
            var id = altDescription != null ? "_" + altDescription : string.Empty;

            PropertyView.BeginSection($"section_{name}",
                new MultiLanguageString(new MultiLanguageString($"section_{name}", typeof(PropertyPage)).ToString(),
                    new MultiLanguageString((labelNotTranslated ? "NT_" : string.Empty) + $"label_{name}",
                        typeof(PropertyPage))));


            // The description unit is opened with true and the label/control unit with false;
            // these flags are passed through to the property view as given.
            if (addDescription)
            {
                PropertyView.BeginControlUnit(true);
                PropertyView.AddControl(ControlType.CustomLayout, $"description_{name}{id}", new ControlInfoParameters
                {
                    DelegateToRetrieveInformation = CreateDescriptiveLabel
                });
                PropertyView.EndControlUnit();
            }

            PropertyView.BeginControlUnit(false);
            PropertyView.AddControl(ControlType.Label, $"label_{name}", new ControlInfoParameters
            {
                MultiLanguageText = new MultiLanguageString("{0}:",
                    new MultiLanguageString((labelNotTranslated ? "NT_" : string.Empty) + $"label_{name}",
                        typeof(PropertyPage)))
            });

            PropertyView.AddControl(controlType, $"control_{name}", new ControlInfoParameters
            {
                Tag = $"tag_{name}", DelegateToRetrieveInformation = SetupStandardControl
            });
            PropertyView.EndControlUnit();

            PropertyView.EndSection();
        }

        /// <summary>
        /// Only text boxes are touched; other control types from AddStandardControl keep their
        /// defaults.
        /// </summary>
        protected void SetupStandardControl(Control control)
        {
            if (!(control is TextBox))
                return;

            var textBox = (TextBox) control;

            if (IsOnlineOrReadOnly)
                textBox.ReadOnly = true;
        }

        #endregion

        #region Status icon setting

        /// <summary>
        /// Marks the client interface node as not OK while the selected interface value is null or
        /// empty, and OK otherwise.
        /// </summary>
        protected void SetClientInterfaceStatusIcon(object sender, EventArgs e)
        {
            // Events can still arrive while the view is being torn down; this stops any work on a
            // disposed view.
            if (PropertyView.IsDisposed)
                return;

            // Looked up by the fixed name AddPage builds from "ClientInterface", so the name used
            // in Initialize and this string must match.
            var clientInterfaceNode = PropertyView.GetTreeNode("treeNode_ClientInterface");

            if (clientInterfaceNode?.Style == null)
                return;

            var clientInterfacePropertyAdapter = PropertyContainer["tag_SelectClientInterface"];

            if (clientInterfacePropertyAdapter == null)
                return;

            var clientInterface = clientInterfacePropertyAdapter.PropertyValue?.ToString();
            clientInterfaceNode.Style.StatusIconIndex = clientInterface.IsNullOrEmpty() ? 2 : 1; // NOT OK : OK

            ((PropertyView?.Controls.Find("PVCTree", true)[0] as TreeView))?.Refresh();

            // Passing null for sender and event args is allowed because the handler uses neither.
            // It returns early when no block parameter node with a style exists.
            SetBlockParameterStatusIcon(null, null);
        }

        /// <summary>
        /// Only the first adapter present, in the order read, write, read/write, method list,
        /// decides the icon. For example, if only the method list and method adapters exist, both
        /// values must be non-empty for OK. If none of the four list adapters exists, the icon
        /// keeps its current index.
        /// </summary>
        protected void SetDataAccessStatusIcon(object sender, EventArgs e)
        {
            if (PropertyView.IsDisposed)
                return;

            var dataAccessNode = PropertyView.GetTreeNode("treeNode_DataAccess");

            if (dataAccessNode?.Style == null)
                return;

            var readListPropertyAdapter = PropertyContainer["tag_ReadList"];
            var writeListPropertyAdapter = PropertyContainer["tag_WriteList"];
            var readWriteListPropertyAdapter = PropertyContainer["tag_ReadWriteList"];
            var methodListPropertyAdapter = PropertyContainer["tag_MethodList"];
            var methodPropertyAdapter = PropertyContainer["tag_Method"];

            if (readListPropertyAdapter != null)
            {
                var readList = readListPropertyAdapter.PropertyValue?.ToString();
                dataAccessNode.Style.StatusIconIndex = readList.IsNullOrEmpty() ? 2 : 1;
            }
            else if (writeListPropertyAdapter != null)
            {
                var writerList = writeListPropertyAdapter.PropertyValue?.ToString();
                dataAccessNode.Style.StatusIconIndex = writerList.IsNullOrEmpty() ? 2 : 1;
            }
            else if (readWriteListPropertyAdapter != null)
            {
                var readWriteList = readWriteListPropertyAdapter.PropertyValue?.ToString();
                dataAccessNode.Style.StatusIconIndex = readWriteList.IsNullOrEmpty() ? 2 : 1;
            }
            else if (methodListPropertyAdapter != null)
            {
                var methodList = methodListPropertyAdapter.PropertyValue?.ToString();
                if (methodPropertyAdapter != null)
                {
                    var method = methodPropertyAdapter.PropertyValue?.ToString();
                    dataAccessNode.Style.StatusIconIndex = methodList.IsNullOrEmpty() || method.IsNullOrEmpty() ? 2 : 1;
                }
                else
                    dataAccessNode.Style.StatusIconIndex = methodList.IsNullOrEmpty() ? 2 : 1;
            }

            ((PropertyView?.Controls.Find("PVCTree", true)[0] as TreeView))?.Refresh();

            SetBlockParameterStatusIcon(null, null);
        }

        /// <summary>
        /// Validates each listed operand adapter again and stops at the first invalid one. Keys
        /// whose adapter is missing or is not an OperandPropertyAdapter&lt;string&gt; are skipped.
        /// An empty list therefore gives OK.
        /// </summary>
        protected void SetBlockParameterStatusIcon(object sender, PropertyChangedEventArgs e)
        {
            if (PropertyView.IsDisposed)
                return;

            var blockParameterNode = PropertyView.GetTreeNode("treeNode_BlockParameter");

            if (blockParameterNode?.Style == null)
                return;

            var valid = true;

            foreach (var blockParameter in BlockParameters)
            {
                var propertyAdapter = PropertyContainer[blockParameter] as OperandPropertyAdapter<string>;

                if (propertyAdapter != null)
                {
                    // IsValid is read right after this call, so it reflects the current value and
                    // not an earlier validation.
                    propertyAdapter.ValidateValue(propertyAdapter.PropertyValue, null, null, new RolloutInfo());
                    if (!propertyAdapter.IsValid)
                    {
                        valid = false;
                        break;
                    }
                }
            }

            blockParameterNode.Style.StatusIconIndex = valid ? 1 : 2; // OK : NOT OK

            ((PropertyView?.Controls.Find("PVCTree", true)[0] as TreeView))?.Refresh();
        }

        /// <summary>
        /// Makes the tree show status icons with the helper's image list and gives the node the
        /// helper's style. Without that style, the status handlers return early.
        /// </summary>
        protected void InitializeClientInterfaceStatusIcon(TreeNode node)
        {
            if (node == null)
                return;

            // The property view's controls are searched recursively for "PVCTree", and the first
            // match is used. If it is not this library's TreeView, the style is not set, but the
            // node is still told to show its icon.
            if (PropertyView?.Controls.Find("PVCTree", true)[0] is TreeView treeView)
            {
                treeView.ShowStatusIcon = true;
                treeView.ImageList = NodeStyleHelper.CreateStatusIconList();
                node.Style = NodeStyleHelper.CreateNodeStylesInfo();
            }

            node.ShowStatusIcon = true;
        }

        /// <summary>
        /// Same setup as InitializeClientInterfaceStatusIcon, followed by a first evaluation of the
        /// data access icon.
        /// </summary>
        protected void InitializeDataAccessStatusIcon(TreeNode node)
        {
            if (node == null)
                return;

            if (PropertyView?.Controls.Find("PVCTree", true)[0] is TreeView treeView)
            {
                treeView.ShowStatusIcon = true;
                treeView.ImageList = NodeStyleHelper.CreateStatusIconList();
                node.Style = NodeStyleHelper.CreateNodeStylesInfo();
            }

            node.ShowStatusIcon = true;

            SetDataAccessStatusIcon(null, null);
        }

        /// <summary>
        /// After the usual icon setup, this subscribes to each listed operand adapter's validity
        /// changes and then validates it. Subscribing first lets any validity change raised during
        /// that validation reach the handler. A final explicit call sets the icon even if no event
        /// fires.
        /// </summary>
        protected void InitializeBlockParameterStatusIcon(TreeNode node)
        {
            if (node == null)
                return;

            if (PropertyView?.Controls.Find("PVCTree", true)[0] is TreeView treeView)
            {
                treeView.ShowStatusIcon = true;
                treeView.ImageList = NodeStyleHelper.CreateStatusIconList();
                node.Style = NodeStyleHelper.CreateNodeStylesInfo();
            }

            node.ShowStatusIcon = true;

            foreach (var blockParameter in BlockParameters)
            {
                var adapter = PropertyContainer[blockParameter] as OperandPropertyAdapter<string>;

                if (adapter != null)
                {
                    adapter.ValidChanged += SetBlockParameterStatusIcon;
                    // The adapters come from the container, not the view, so the subscription is
                    // removed when the view is disposed. Then no callbacks reach the page through
                    // a disposed view.
                    PropertyView.Disposed += (sender, args) => { adapter.ValidChanged -= SetBlockParameterStatusIcon; };

                    adapter.ValidateValue(adapter.PropertyValue, null, null, new RolloutInfo());
                }
            }

            SetBlockParameterStatusIcon(null, null);
        }

        #endregion

        /// <summary>
        /// Each call creates a new item and registers it with the shared provider, replacing the
        /// previous value of m_ToolTipInfoItem.
        /// </summary>
        protected void AddToolTip(Control control)
        {
            m_ToolTipInfoItem = new ToolTipInfo();

            m_ToolTipInfoItem.AutoConnect(control);
            m_ToolTipInfoItem.ToolTipInfoRequest += OnToolTipRequest;
            m_TipInfoProvider.Register(m_ToolTipInfoItem);
        }

        /// <summary>
        /// Builds keys from the sender's accessible name. For a name such as "control_Foo", the
        /// tooltip key becomes "toolTip_Foo" and the help key becomes "help_Foo".
        /// </summary>
        protected void OnToolTipRequest(object sender, ToolTipInfoEventArgs e)
        {
            var control = sender as Control;
            if (control == null)
                return;

            var sToolTipName = control.AccessibleName.Replace("control", "toolTip");
            var sHelpName = control.AccessibleName.Replace("control", "help") ?? "";

            var toolTipText = new MultiLanguageString(sToolTipName, typeof(PropertyPage));
            m_ToolTipInfoItem.ToolTipStandardText = toolTipText;

            TipInfo tipInfo;
            // The help key is mapped to an id by HelpIds. The tip info found, or whatever
            // TryResolve leaves in the out variable, becomes the cascaded tip.
            m_TipInfoProvider.TryResolve(HelpIds.GetHelpId(sHelpName), null, out tipInfo);
            m_ToolTipInfoItem.CascadedTipInfo = tipInfo;

            // The event args get the texts just stored on the item, which is what the tooltip
            // shows.
            e.ToolTipText = m_ToolTipInfoItem.ToolTipStandardText;
            e.FixedFormattedTipInfo = m_ToolTipInfoItem.CascadedTipInfo;
        }
    }
}
