using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.OnlineHelp;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Basics.Actions;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.EditPasswordControl;
using CheckBox = Siemens.Automation.UI.Controls.CheckBox;
using Control = System.Windows.Forms.Control;
using Panel = Siemens.Automation.UI.Controls.Panel;
using TextBox = Siemens.Automation.UI.Controls.TextBox;
using TreeNode = Siemens.Automation.UI.Controls.TreeNode;
using TreeView = Siemens.Automation.UI.Controls.TreeView;
using UserControl = Siemens.Automation.UI.Controls.UserControl;
using CustomLayoutUserControl = Siemens.Automation.FrameApplication.ViewManager.SubView.CustomLayoutUserControl;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    /// <summary>
    /// This class represents the OPC UA Client Configuration property page in the arrangement described here:
    ///
    /// Configuration
    /// |- Connection parameter
    /// |- Security
    ///    |- General
    ///    |- Certificates
    ///    |- Authentication
    /// |- Languages
    /// </summary>
    internal class OpcUaClientConfigurationPropertyPage
    {
        /// <summary>
        /// PropertyView control
        /// </summary>
        private readonly PropertyView m_PropertyView;

        /// <summary>
        /// This contains the ObjectName and the UID of the CoreObject and thus refers to a CoreObject or Block
        /// </summary>
        private readonly ObjectId m_CoreObjectId;

        /// <summary>
        /// WorkingContext allows access to resources and the like
        /// </summary>
        private readonly IWorkingContext m_WorkingContext;

        /// <summary>
        /// Indicates whether the object refers to a block
        /// </summary>
        public bool IsBlock;

        /// <summary>
        /// Indicates whether user is in online/ offline comparison or if object is in read-only mode
        /// </summary>
        public bool IsOnlineOrReadOnly;

        /// <summary>
        /// Indicates if AddClientInterfacePropertyPages is called at least once, that the drop down menu for global security can register to changes
        /// </summary>
        private bool m_RegisteredForSecurityChanges;

        /// <summary>
        /// Notification from the notification system. Identifies a subscription and also serves as the base for unsubscription.
        /// </summary>
        private NotificationId m_GlobalSecuritySet;

        /// <summary>
        /// Notification from the notification system. Identifies a subscription and also serves as the base for unsubscription.
        /// </summary>
        private NotificationId m_GlobalSecurityUndoRedo;

        /// <summary>
        /// Name of the global setting attribute
        /// </summary>
        private const string GlobalSecurityAttributeName = "UseGlobalSecuritySettings";

        /// <summary>
        /// Holds tooltip and help information for a given property page control
        /// </summary>
        private ToolTipInfo m_ToolTipInfoItem;

        /// <summary>
        /// PropertyContainer of the Block
        /// </summary>
        public IPropertyContainer PropertyContainer { get; set; }

        /// <summary>
        /// This class makes Online Help available
        /// </summary>
        private readonly TipInfoProvider m_TipInfoProvider = new TipInfoProvider();

        /// <summary>
        /// Constructor of OpcUaClientConfigurationPropertyPage passes information on WorkingContext,
        /// PropertyGrid and the ObjectId
        /// </summary>
        /// <param name="propertyView">PropertyView control</param>
        /// <param name="propertyContainer">PropertyContainer</param>
        /// <param name="coreObjectId">This contains the ObjectName and the UID of the CoreObject and thus refers to a CoreObject or Block</param>
        /// <param name="workingContext">WorkingContext allows access to resources and the like</param>
        public OpcUaClientConfigurationPropertyPage(PropertyView propertyView, IPropertyContainer propertyContainer,
            ObjectId coreObjectId, IWorkingContext workingContext)
        {
            m_PropertyView = propertyView;
            PropertyContainer = propertyContainer;
            m_CoreObjectId = coreObjectId;
            m_WorkingContext = workingContext;
        }

        /// <summary>
        /// Creates property pages on client interface
        /// </summary>
        internal void AddClientInterfacePropertyPages()
        {
            // This flag must be set before AddPage runs, because the body builders read IsBlock.
            // It controls which controls are enabled and whether icons are used.
            IsBlock = false;

            var connectionParametersNode = AddPage("ConnectionParameter", null, AddPageBodyConnectionParameter);
            var securityPage = AddPage("Security", null, AddPageBodySecurity);
            var languagePage = AddPage("Languages", null, AddPageBodyLanguages);

            // Status icons need the tree's image list and a style on every node. The
            // Set*StatusIcon methods return early when a node has no Style.
            var treeView = ((Control)m_PropertyView)?.Controls.Find("PVCTree", true)[0]
                as TreeView;
            if (treeView != null)
            {
                treeView.ShowStatusIcon = true;
                treeView.ImageList = NodeStyleHelper.CreateStatusIconList();
                connectionParametersNode.Style = NodeStyleHelper.CreateNodeStylesInfo();
                securityPage.Style = NodeStyleHelper.CreateNodeStylesInfo();
                languagePage.Style = NodeStyleHelper.CreateNodeStylesInfo();
            }

            // As connection parameters and security have no default value, we show them as empty when opening the property page.
            connectionParametersNode.ShowStatusIcon = true;
            // These handlers are called directly with null arguments to set the first icon state.
            // They do not use sender or e.
            SetConnectionParametersStatusIcon(null, null);

            securityPage.ShowStatusIcon = true;
            SetSecurityStatusIcon(null, null);

            // The language configuration has been changed to an empty value as default.
            languagePage.ShowStatusIcon = true;
            SetLanguagesStatusIcon(null, null);
        }

        /// <summary>
        /// Creates property pages structure for connection configuration
        /// </summary>
        /// <param name="name">Not used</param>
        internal void AddConnectionConfiguration(string name = null)
        {
            IsBlock = true;

            // In block mode the three pages are children of a ConnectionConfiguration root. In
            // client mode they are roots, which is why nodes are looked up by the plain
            // "treeNode_" + name.
            var parent = AddPage("ConnectionConfiguration", null, null);
            AddPage("ConnectionParameter", parent, AddPageBodyConnectionParameter);
            AddPage("Security", parent, AddPageBodySecurity);
            AddPage("Languages", parent, AddPageBodyLanguages);
        }

        /// <summary>
        /// Adds a page to the PropertyView
        /// </summary>
        /// <param name="name">Name of the page</param>
        /// <param name="parent">Parent node of the page</param>
        /// <param name="action">Action to perform while adding the page's content</param>
        /// <returns>Returns newly created tree node</returns>
        private TreeNode AddPage(string name, TreeNode parent, Action<string> action)
        {
            // Node, page and section ids are built from the name: "treeNode_X", "page_X",
            // "section_X". The lookups by name elsewhere in this class depend on these prefixes.
            var node = m_PropertyView.AddNode("treeNode_" + name, new MultiLanguageString(name, typeof(PropertyPage)),
                parent == null ? TreeViewNodeType.Root : TreeViewNodeType.Node, parent);

            // BeginPage and EndPage must stay paired around the body callback. A null action gives
            // an empty page, used for the block root.
            m_PropertyView.BeginPage("page_" + name, new MultiLanguageString("page_" + name, typeof(PropertyPage)),
                "treeNode_" + name);
            if (action != null)
            {
                action(name);
            }
            m_PropertyView.EndPage();

            return node;
        }

        /// <summary>
        /// Creates content of the Connection Parameters page
        /// </summary>
        /// <param name="name">Name of the page, used for the section name</param>
        internal void AddPageBodyConnectionParameter(string name)
        {
            m_PropertyView.BeginSection("section_" + name, new MultiLanguageString("section_" + name, typeof(PropertyPage)));

            m_PropertyView.BeginControlUnit(resizeHandling: false);
            m_PropertyView.AddSpace();
            // "Client" label
            m_PropertyView.AddControl(ControlType.Label, "label_Client", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateDescriptiveLabel
            });
            m_PropertyView.AddFixedPadding(4);
            // "Server" label
            m_PropertyView.AddControl(ControlType.Label, "label_Server", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateDescriptiveLabel
            });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(resizeHandling: false);
            // "Name" label
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_ConnectionName", new ControlInfoParameters
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_ConnectionName)
            });
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_ConnectionName", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = AddToolTip,
                Tag = "tag_ConnectionName"
            });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(resizeHandling: false);
            // "Device" Label
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_Device", new ControlInfoParameters
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_Device)
            });
            // Name of the S7 device
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_ClientDevice", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateReadOnlyTextBox,
                Tag = "tag_ClientDevice"
            });
            m_PropertyView.AddFixedPadding(4);
            // Name of the foreign device
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_ServerDevice", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateReadOnlyTextBox,
                Tag = "tag_ServerDevice"
            });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(resizeHandling: false);
            m_PropertyView.AddSpace();
            // Client device image
            m_PropertyView.AddControl(ControlType.Label, "control_ClientDeviceImg", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateClientDeviceImageHolder,
                RowSpan = 3,
                Tag = "tag_ClientDeviceImg"
            });
            m_PropertyView.AddFixedPadding(4);
            // Remote device image
            m_PropertyView.AddControl(ControlType.Label, "control_ServerDeviceImg", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateServerDeviceImageHolder,
                RowSpan = 3
            });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(resizeHandling: false);
            // "Address" label
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_Address", new ControlInfoParameters
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_Address)
            });
            // IP address of S7 device
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_ClientIpAddress", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateReadOnlyTextBox
            });
            m_PropertyView.AddFixedPadding(4);
            // IP address of foreign device
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_ServerIpAddress", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateAddressTextBox,
                Tag = "tag_ServerIpAddress"
            });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(resizeHandling: false);
            // "Port" label
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_Port", new ControlInfoParameters
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_Port)
            });
            // Socket port of S7 device
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_ClientPort", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateReadOnlyTextBox
            });
            m_PropertyView.AddFixedPadding(4);
            // Socket port of foreign device
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_ServerPort", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreatePortTextBox,
                Tag = "tag_ServerPort"
            });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(resizeHandling: false);
            // "Path" lable
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_Path", new ControlInfoParameters
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_Path)
            });
            // Path of S7 device
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_ClientPath", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateReadOnlyTextBox
            });
            m_PropertyView.AddFixedPadding(4);
            // Path of foreign device
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_ServerPath", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreatePathTextBox,
                Tag = "tag_ServerPath"
            });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(resizeHandling: false);
            // "Server URI" label
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_ServerUri", new ControlInfoParameters
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_ServerUri)
            });
            // S7 device URI
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_ClientServerAddress", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateReadOnlyTextBox
            });
            m_PropertyView.AddFixedPadding(4);
            // foreign device URI
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_ServerUri", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateReadOnlyTextBox,
                Tag = "tag_ServerUri"
            });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(resizeHandling: false);
            // Label "Send timeout"
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_CommTimeout", new ControlInfoParameters
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_CommTimeout)
            });
            // Control: "Send timeout"
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_CommTimeout", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateTextBoxWithUnit,
                Tag = "tag_CommTimeout"
            });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(resizeHandling: false);
            // Label "Connection monitoring interval"
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_MonitorTime", new ControlInfoParameters
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_MonitorTime)
            });
            // Control: "Connection monitoring interval"
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_MonitorTime",
                new ControlInfoParameters
                {
                    DelegateToRetrieveInformation = CreateTextBoxWithUnit,
                    Tag = "tag_MonitorTime"
                });
            m_PropertyView.EndControlUnit();

            m_PropertyView.EndSection();
        }

        /// <summary>
        /// Creates content of the Security connection parameters page
        /// </summary>
        /// <param name="name">Not used</param>
        internal void AddPageBodySecurity(string name)
        {
            // The General, Certificates and Authentication sections are nested inside
            // section_Security, which is only closed on the last line. The control lookups rely on
            // this nesting.
            m_PropertyView.BeginSection("section_Security",
                new MultiLanguageString(PropertyPage.section_Security));
            m_PropertyView.BeginControlUnit(true);
            m_PropertyView.AddControl(ControlType.Label, "control_UseGlobalSettings", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateUseGlobalSecuritySettingsControl,
                RowSpan = 2
            });
            m_PropertyView.EndControlUnit();
            m_PropertyView.BeginControlUnit(true);
            m_PropertyView.AddControl(ControlType.Label, "control_GlobalSecurityInfo_1", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateGlobalSettingsInfoControl,
                RowSpan = 2
            });

            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginSection("section_General",
                new MultiLanguageString(PropertyPage.section_General));
            m_PropertyView.BeginControlUnit(false);
            // "Security message mode" label
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_SecurityMsgMode",
                new ControlInfoParameters
                {
                    MultiLanguageText = new MultiLanguageString(PropertyPage.label_SecurityMsgMode)
                });

            m_PropertyView.AddControl(ControlType.ComboBox, "control_SecurityMsgMode", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateSecurityMessageModeControl,
                Tag = "tag_SecurityMsgMode"
            });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(false);
            // "Security policy" label
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_SecurityPolicy",
                new ControlInfoParameters
                {
                    MultiLanguageText = new MultiLanguageString(PropertyPage.label_SecurityPolicy)
                });
            m_PropertyView.AddControl(ControlType.ComboBox, "control_SecurityPolicy", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = AddToolTip,
                Tag = "tag_SecurityPolicy"
            });
            m_PropertyView.EndControlUnit();
            m_PropertyView.EndSection();

            m_PropertyView.BeginSection("section_Certificates",
                new MultiLanguageString(PropertyPage.section_Certificates));
            m_PropertyView.BeginControlUnit(false);
            // "Client certificate" label
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_ClientCertificate",
                new ControlInfoParameters
                {
                    MultiLanguageText = new MultiLanguageString(PropertyPage.label_ClientCertificate)
                });
            // Picks the client certificate
            m_PropertyView.AddControl(ControlType.Label, "control_ClientCertificate",
                new ControlInfoParameters
                {
                    DelegateToRetrieveInformation = CreateCertificateObjectPicker,
                    Tag = "OpcUaServerCertificate"
                });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(false);
            m_PropertyView.AddSpace();
            // "Check server certificate" checkbox
            m_PropertyView.AddControl(ControlType.CheckBox, "control_CheckServerCertificate",
                new ControlInfoParameters
                {
                    MultiLanguageText = new MultiLanguageString(PropertyPage.label_CheckServerCertificate),
                    DelegateToRetrieveInformation = AddToolTip,
                    Tag = "tag_CheckServerCertificate"
                });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(false);
            m_PropertyView.AddSpace();
            m_PropertyView.AddFixedPadding(3);
            // Trusted certificate icon
            m_PropertyView.AddControl(ControlType.GraphicsContainer, "control_CertificateImg", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateCertificateIconHolder,
                ControlWidth = 4
            });
            // "Trusted partner certificates" label
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_TrustedPartnerCertificates", new ControlInfoParameters()
            {
                DelegateToRetrieveInformation = CreateCertificateLabel,
                ControlWidth = 26
            });
            // "Go to" icon
            m_PropertyView.AddControl(ControlType.GraphicsContainer, "control_GotoTrustedPartnerCertificates",
                new ControlInfoParameters
                {
                    DelegateToRetrieveInformation = CreateGotoIconHolder,
                    ControlWidth = 4
                });
            m_PropertyView.EndControlUnit();

            m_PropertyView.EndSection();

            m_PropertyView.BeginSection("section_Authentication",
                new MultiLanguageString(PropertyPage.section_Authentication));
            m_PropertyView.BeginControlUnit(false);
            // "Type" label
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_UserIdentityTokenType",
                new ControlInfoParameters
                {
                    MultiLanguageText = new MultiLanguageString(PropertyPage.label_UserIdentityTokenType)
                });
            m_PropertyView.AddControl(ControlType.ComboBox, "control_UserIdentityTokenType",
                new ControlInfoParameters
                {
                    DelegateToRetrieveInformation = CreateAuthenticationTypeControl,
                    Tag = "tag_UserIdentityTokenType"
                });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(false);
            // "Username" label
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_UserName", new ControlInfoParameters
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_UserName)
            });
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_UserName", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateUsernameTextBox,
                Tag = "tag_UserName"
            });
            m_PropertyView.EndControlUnit();

            m_PropertyView.BeginControlUnit(false);
            m_PropertyView.AddControl(ControlType.DescriptiveLabel, "label_Password",
                new ControlInfoParameters
                {
                    MultiLanguageText = new MultiLanguageString(PropertyPage.label_Password)
                });
            m_PropertyView.AddControl(ControlType.ControlFacade, "control_Password",
                new ControlInfoParameters
                {
                    DelegateToRetrieveInformation = CreatePasswordEntryPanel,
                    RowSpan = 1
                });
            m_PropertyView.EndControlUnit();

            m_PropertyView.EndSection();

            m_PropertyView.EndSection();
        }

        /// <summary>
        /// Creates content of the languages property page
        /// </summary>
        /// <param name="name">Not used</param>
        internal void AddPageBodyLanguages(string name)
        {
            m_PropertyView.BeginSection("section_Languages",
                new MultiLanguageString(PropertyPage.section_Languages));

            m_PropertyView.BeginControlUnit(true);
            m_PropertyView.AddFixedPadding(10);
            // Label "Language"
            m_PropertyView.AddControl(ControlType.Label, "label_Languages", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateDescriptiveLabel
            });
            // Label "LocaleId"
            m_PropertyView.AddControl(ControlType.Label, "label_LocaleIds", new ControlInfoParameters
            {
                DelegateToRetrieveInformation = CreateDescriptiveLabel
            });
            m_PropertyView.AddStretchablePadding();
            m_PropertyView.EndControlUnit();

            // Five language rows are built, indexes 0 to 4, and each is named with its index.
            // CreateLanguageComboBox and the status icon map names to tags by this suffix.
            for (int i = 0; i <= 4; i++)
            {
                m_PropertyView.BeginControlUnit(true);
                m_PropertyView.AddFixedPadding(10);
                // Control "Language"
                m_PropertyView.AddControl(ControlType.ComboBox, $"control_Language_{i}", new ControlInfoParameters
                {
                    DelegateToRetrieveInformation = CreateLanguageComboBox
                });
                // Control "LocaleId"
                m_PropertyView.AddControl(ControlType.ControlFacade, $"control_LocaleId_{i}",
                    new ControlInfoParameters
                    {
                        DelegateToRetrieveInformation = CreateLocaleIdTextBox,
                        Tag = $"tag_LocaleId_{i}"
                    });
                m_PropertyView.AddStretchablePadding();
                m_PropertyView.EndControlUnit();
            }

            m_PropertyView.EndSection();
        }

        /// <summary>
        /// Adds a simple label to a specific control
        /// </summary>
        /// <param name="control">Control that the label will be added to</param>
        private void CreateDescriptiveLabel(Control control)
        {
            ((control as CustomLayoutUserControl)?
                .Controls)?.Add(new Automation.UI.Controls.Label
                {
                    MultiLanguageText =
                        new MultiLanguageString(((CustomLayoutUserControl)control).AccessibleName
                            .Replace("control", "label"), typeof(PropertyPage)),
                    TextAlign = ContentAlignment.BottomLeft
                });
        }

        /// <summary>
        /// Adds the client device image to the holder panel
        /// </summary>
        /// <param name="control">Control that the button will be added to</param>
        private void CreateClientDeviceImageHolder(Control control)
        {
            ((control as CustomLayoutUserControl)?
                .Controls)?.Add(
                    new GraphicsContainer
                    {
                        CanDrawFocusLine = false,
                        Image = PropertyContainer["tag_ClientDeviceImg"].PropertyValue as System.Drawing.Image,
                        ResizeMode = GraphicsContainerResizeModes.SizeToFit,
                        TabStop = false
                    });
        }

        /// <summary>
        /// Adds the server device image to the holder panel
        /// </summary>
        /// <param name="control">Control that the button will be added to</param>
        private void CreateServerDeviceImageHolder(Control control)
        {
            ((control as CustomLayoutUserControl)?
                .Controls)?.Add(
                    new GraphicsContainer
                    {
                        CanDrawFocusLine = false,
                        Image = PropertyPage.ICO_PE_Device_Unknown.ToBitmap(),
                        ResizeMode = GraphicsContainerResizeModes.AutoSize,
                        TabStop = false
                    });
        }

        /// <summary>
        /// Makes the given control into a read only box
        /// </summary>
        /// <param name="control">Control to make into a read only box</param>
        private void CreateReadOnlyTextBox(Control control)
        {
            if (!(control is TextBox tb))
            {
                return;
            }

            tb.ReadOnly = true;
            tb.TabStop = false;
            AddToolTip(control);
        }

        /// <summary>
        /// Makes the given control into an editable textbox for a server IP address
        /// The control will be connected to the model
        /// </summary>
        /// <param name="control">Control to make into an editable box</param>
        private void CreateAddressTextBox(Control control)
        {
            if (!(control is TextBox tb))
            {
                return;
            }

            IPropertyAdapter serverIpAddressAdapter = PropertyContainer["tag_ServerIpAddress"];

            // Update ServerIpAddress value
            // OnSelectionChangeCommited or OnValidated is not a valid switch, because the ControlFacadeBase prevents their application
            // A change in ServerIpAddress changes ServerUri
            serverIpAddressAdapter.PropertyChanged += UpdateServerUriTextBox;
            // A change in ServerIpAddress changes the opc connection parameter status icon
            serverIpAddressAdapter.PropertyChanged += SetConnectionParametersStatusIcon;
            tb.Disposed += (sender, args) =>
            {
                serverIpAddressAdapter.PropertyChanged -= UpdateServerUriTextBox;
                serverIpAddressAdapter.PropertyChanged -= SetConnectionParametersStatusIcon;
            };

            AddToolTip(control);
        }
        
        /// <summary>
        /// Makes the given control into an editable textbox for a server export path
        /// The control will be connected to the model
        /// </summary>
        /// <param name="control">Control to make into an editable box</param>
        private void CreatePathTextBox(Control control)
        {
            if (!(control is TextBox tb))
            {
                return;
            }

            IPropertyAdapter serverIpAddressAdapter = PropertyContainer["tag_ServerPath"];

            // Update ServerPath value
            // OnSelectionChangeCommited or OnValidated is not a valid switch, because the ControlFacadeBase prevents their application
            // A change in ServerPath changes ServerUri
            serverIpAddressAdapter.PropertyChanged += UpdateServerUriTextBox;
            tb.Disposed += (sender, args) =>
            {
                serverIpAddressAdapter.PropertyChanged -= UpdateServerUriTextBox;
            };

            AddToolTip(control);
        }
        
        /// <summary>
        /// Makes the given control into an editable textbox for a server port
        /// The control will be connected to the model
        /// </summary>
        /// <param name="control">Control to make into an editable box</param>
        private void CreatePortTextBox(Control control)
        {
            if (!(control is TextBox tb))
            {
                return;
            }

            IPropertyAdapter serverIpAddressAdapter = PropertyContainer["tag_ServerPort"];

            // Update ServerPort value
            // OnSelectionChangeCommited or OnValidated is not a valid switch, because the ControlFacadeBase prevents their application
            // A change in ServerPort changes ServerUri
            serverIpAddressAdapter.PropertyChanged += UpdateServerUriTextBox;
            tb.Disposed += (sender, args) =>
            {
                serverIpAddressAdapter.PropertyChanged -= UpdateServerUriTextBox;
            };

            AddToolTip(control);
        }

        /// <summary>
        /// Adds a unit of mesaure to a numeric edit field
        /// </summary>
        /// <param name="control">Control to add the the label to</param>
        private void CreateTextBoxWithUnit(Control control)
        {
            if (!(control is TextBox etb))
            {
                return;
            }

            etb.UnitText = "s";
            etb.ShowUnitText = true;
            AddToolTip(control);
        }

        /// <summary>
        /// Creates a control that allows the user to access the global security settings page or switch to this page
        /// </summary>
        /// <param name="control">Parent control</param>
        private void CreateUseGlobalSecuritySettingsControl(Control control)
        {
            // The creator can run again when the content area is rebuilt, so any earlier
            // subscription is dropped first. This avoids duplicate notifications.
            if (m_RegisteredForSecurityChanges)
            {
                DeregisterForGlobalSecurityChanges(null, null);
            }

            if (control is not CustomLayoutUserControl customControl)
            {
                return;
            }

            var useGlobalSettingsControlFactory =
                m_WorkingContext?.DlcManager?.Load("Siemens.Welrator.HwConfiguration.XddBusinessLogic.OpcUaServerCertificate.OpcUaServerCertificateFactory") as IUserControlFactory;

            var configObject = ObjectHelper.GetConfigObject(m_WorkingContext, m_CoreObjectId);
            if (configObject == null)
            {
                return;
            }

            var useGlobalSecurityControl =
                useGlobalSettingsControlFactory?.CreateUserControl("CertificateManagement") as IUserControlInit;

            var commonCpuCoreObject = ObjectHelper.GetCpuCommonCoreObject(m_WorkingContext, m_CoreObjectId);
            var initParams = new NameObjectCollection
            {
                {"WorkingContext", m_WorkingContext},
                {
                    "ConfigObject", ObjectHelper.CpuIsFailsafe(commonCpuCoreObject)
                        ? ObjectHelper.GetCpuCommonConfigObject(m_WorkingContext, commonCpuCoreObject)
                        : configObject
                }
            };

            useGlobalSecurityControl?.Initialize(
                new List<IPropertyAdapter>
                {
                    new GlobalSecurityPropertyAdapter(GlobalSecurityAttributeName, commonCpuCoreObject,
                        m_WorkingContext)
                }, initParams);

            var useGlobalSecurity = useGlobalSecurityControl as UserControl;
            // The factory control's own checkbox is hidden. The control is not added, and no
            // subscription is made, when that checkbox is missing or the factory gives no
            // UserControl.
            if (useGlobalSecurity?.Controls["m_UseGlobalSecuritySettings"] is not CheckBox c)
            {
                return;
            }

            c.Visible = false;
            c.Size = Size.Empty;

            customControl.Controls.Add(useGlobalSecurity);
            RegisterForGlobalSecurityChanges(commonCpuCoreObject);
            // This handler is attached each time the control is created, so after several rebuilds
            // it runs more than once on dispose. The extra calls only unsubscribe the stored ids
            // again.
            m_PropertyView.Disposed += DeregisterForGlobalSecurityChanges;
        }

        /// <summary>
        /// Registers to the notification service to be informed about changes of the global security settings of the CPU
        /// </summary>
        /// <param name="commonCpuCoreObject">CPU core object whose attribute changes are observed</param>
        private void RegisterForGlobalSecurityChanges(ICoreObject commonCpuCoreObject)
        {
            var notificationService =
                (m_WorkingContext?.DlcManager?
                    .Load("Siemens.Automation.ObjectFrame.CorePersistence") as IServiceProvider)?
                .GetService(typeof(INotificationService)) as INotificationService;

            if (notificationService == null)
            {
                return;
            }

            // Both Set and Undo notifications for attributes are observed. This lets an undo of
            // the global security flag refresh the page too.
            m_GlobalSecuritySet = notificationService.SubscribeNotification(NotificationType.Set,
                ModelChangeTypes.Attribute, commonCpuCoreObject, UpdateSecurityContentArea);
            m_GlobalSecurityUndoRedo = notificationService.SubscribeNotification(NotificationType.Undo,
                ModelChangeTypes.Attribute,
                commonCpuCoreObject, UpdateSecurityContentArea);

            m_RegisteredForSecurityChanges = true;
        }

        /// <summary>
        /// Deregisters from the notification service in order to prevent callbacks after the view element has already been deleted
        /// </summary>
        /// <remarks>
        ///  Deregistration prevents callback of deleted controls.
        /// </remarks>
        private void DeregisterForGlobalSecurityChanges(object sender, EventArgs e)
        {
            var notificationService =
                (m_WorkingContext?.DlcManager?
                    .Load("Siemens.Automation.ObjectFrame.CorePersistence") as IServiceProvider)?
                .GetService(typeof(INotificationService)) as INotificationService;

            notificationService?.UnsubscribeNotification(m_GlobalSecuritySet);
            notificationService?.UnsubscribeNotification(m_GlobalSecurityUndoRedo);

            m_RegisteredForSecurityChanges = false;
        }

        /// <summary>
        /// This method reacts to changes induced by the drop down menu for global security. It checks if UseGlobalSecuritySettings of the CPU has changed.
        /// If so, the Security page content area is updated. 
        /// </summary>
        /// <param name="notificationType">Type of the notification</param>
        /// <param name="modelChangeTypes">Type of the model change</param>
        /// <param name="modelChanges">Changes of the model</param>
        private void UpdateSecurityContentArea(NotificationType notificationType, ModelChangeTypes modelChangeTypes,
            IModelChanges modelChanges)
        {
            // Check to see if Security page is visible before updating content area.
            var pageId = "treeNode_Security";

            var commonCpuCoreObject = ObjectHelper.GetCpuCommonCoreObject(m_WorkingContext, m_CoreObjectId);
            if (commonCpuCoreObject == null)
            {
                return;
            }

            // The page is only refreshed when UseGlobalSecuritySettings itself changed and the
            // Security node is selected. This keeps updates of other CPU attributes from
            // rebuilding the content area.
            var changes = modelChanges.GetObjectChanges(commonCpuCoreObject.Id);
            if (changes is {IsAttributesChanged: true})
            {
                var changedAttributeList = changes.GetChangedAttributes().ToList();
                if (changedAttributeList.Count > 0)
                {
                    if (changedAttributeList.FirstOrDefault(x => x.AttributeName == GlobalSecurityAttributeName) !=
                        null)
                    {
                        if (!((Control)m_PropertyView).IsDisposed &&
                            m_PropertyView.GetTreeNodeId(m_PropertyView.TreeSelectedNode) == pageId)
                        {
                            m_PropertyView?.FireUpdateContentArea(pageId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the goto/info for when global security is active.
        /// </summary>
        /// <param name="control">The parent control</param>
        private void CreateGlobalSettingsInfoControl(Control control)
        {
            if (!(control is CustomLayoutUserControl customControl))
            {
                return;
            }

            var globalSettingInformation = new Panel()
            {
                Size = new Size(800, 31), AutoSizeMode = AutoSizeMode.GrowOnly
            };

            globalSettingInformation.Controls.Add(new Automation.UI.Controls.Label()
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_GlobalSecurityInfo_1),
                Location = new Point(30, 0),
                Width = 800
            });

            globalSettingInformation.Controls.Add(new Automation.UI.Controls.Label()
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_GlobalSecurityInfo_2),
                Location = new Point(30, 16),
                Width = 250
            });

            var goToPage = new GraphicsContainer
            {
                AccessibleName = "control_GoToCertificateManager",
                CanDrawFocusLine = false, Image = PropertyPage.ICO_PE_Goto.ToBitmap(),
                ResizeMode = GraphicsContainerResizeModes.SizeToFit, TabStop = true, Size = new Size(16, 16),
                Location = new Point(280, 16), Enabled = !IsBlock && !IsOnlineOrReadOnly
            };
            goToPage.Click += GoToTrustedCertificates;
            goToPage.Disposed += (sender, args) => { goToPage.Click -= GoToTrustedCertificates; };
            AddToolTip(goToPage);
            globalSettingInformation.Controls.Add(goToPage);

            customControl.Controls.Add(globalSettingInformation);
        }

        /// <summary>
        /// Creates a combo box for the client security policy selection
        /// </summary>
        /// <param name="control">Control to make into a combo box</param>
        private void CreateSecurityMessageModeControl(Control control)
        {
            // Update status icon
            // OnSelectionChangeCommited or OnValidated are not valid switches, because the ControlFacadeBase prevents their application
            // A change in ClientMsgMode changes the security status icon. 
            IPropertyAdapter msgModeAdapter = PropertyContainer["tag_SecurityMsgMode"];
            msgModeAdapter.PropertyChanged += SetSecurityStatusIcon;

            control.Disposed += (sender, args) => { msgModeAdapter.PropertyChanged -= SetSecurityStatusIcon; };

            AddToolTip(control);
        }

        /// <summary>
        /// Adds the client certificate picker
        /// </summary>
        /// <param name="control">Control that the picker will be added to</param>
        private void CreateCertificateObjectPicker(Control control)
        {
            if (control is not CustomLayoutUserControl objectPickerControl)
            {
                return;
            }

            var serverCertificateControlFactory =
                m_WorkingContext?.DlcManager?.Load("Siemens.Welrator.HwConfiguration.XddBusinessLogic.OpcUaServerCertificate.OpcUaServerCertificateFactory") as IUserControlFactory;

            var configObject = ObjectHelper.GetConfigObject(m_WorkingContext, m_CoreObjectId);
            if (configObject == null)
            {
                return;
            }

            var opcUaServerCertificateForClientControl =
                serverCertificateControlFactory?.CreateUserControl("OpcUaServerCertificate") as
                    IUserControlInit;

            var initParams = new NameObjectCollection
                {
                    {"ConfigObject", configObject},
                    {"WorkingContext", m_WorkingContext},
                    {"INITDATA", "CertificateUsage_OpcUA_Client"}
                };

            var adapter = PropertyContainer["OpcUaServerCertificate"];
            adapter.PropertyChanged += SetSecurityStatusIcon;

            opcUaServerCertificateForClientControl?.Initialize(
                new List<IPropertyAdapter>
                {
                    adapter
                }, initParams);

            var realControl = opcUaServerCertificateForClientControl as UserControl;

            if (realControl == null)
            {
                return;
            }

            // This placeholder is used if no child is named m_OpcUaServerCertificateTextbox. The
            // resize handler and the colour and tooltip below then act on an unparented control.
            var certificateTextBox = new System.Windows.Forms.Control();
            // Every child of the certificate control except its text box is hidden and shrunk to
            // zero size. The text box moves to the origin, so the picker shows only the
            // certificate name.
            foreach (Control controlToProcess in realControl.Controls)
            {
                if (controlToProcess.Name != "m_OpcUaServerCertificateTextbox")
                {
                    controlToProcess.Visible = false;
                    controlToProcess.Size = Size.Empty;
                }
                else
                {
                    controlToProcess.Location = new Point(0, 0);
                    certificateTextBox = controlToProcess;
                }
            }

            realControl.Refresh();

            if (IsBlock)
            {
                realControl.Enabled = false;
            }

            objectPickerControl.Controls.Add(realControl);
            // The text box follows the width of the host panel. Disposal is checked because
            // SizeChanged can still fire while the page is being torn down.
            objectPickerControl.SizeChanged += (sender, args) =>
            {
                if (realControl.IsDisposed || objectPickerControl.IsDisposed)
                {
                    return;
                }

                certificateTextBox.Width = objectPickerControl.Width;
            };

            objectPickerControl.Disposed += (sender, args) =>
            {
                adapter.PropertyChanged -= SetSecurityStatusIcon;
            };

            var certificateValue = adapter.PropertyValue?.ToString();
            // The message mode is cast to a nullable, as in SetSecurityStatusIcon, so a null
            // value counts as not None.
            var securityMsgMode = (UASecurityMsgMode?)PropertyContainer["tag_SecurityMsgMode"].PropertyValue;
            // This is the same missing-certificate rule as in SetSecurityStatusIcon: empty or "0"
            // only counts when the message mode is not None. Only the initial colour is set here.
            // Later changes go through ToggleCertificateControl.
            if (certificateValue.IsNullOrEmpty() || certificateValue == "0")
            {
                if (securityMsgMode != UASecurityMsgMode.None)
                {
                    certificateTextBox.BackColor = Color.FromArgb(255, 193, 207);
                }
            }

            AddClientCertificateToolTip(certificateTextBox);
        }

        /// <summary>
        /// Adds the certificate icon to the holder panel
        /// </summary>
        /// <param name="control">Control that the icon will be added to</param>
        private void CreateCertificateIconHolder(Control control)
        {
            if (!(control is GraphicsContainer gc))
            {
                return;
            }

            gc.CanDrawFocusLine = false;
            gc.Image = PropertyPage.ICO_EVVAZA_TabTrustedRootCertification.ToBitmap();
            gc.ResizeMode = GraphicsContainerResizeModes.SizeToFit;
            gc.TabStop = false;
        }

        /// <summary>
        /// Adds the certificate label to the holder panel
        /// </summary>
        /// <param name="control">Parent control</param>
        private void CreateCertificateLabel(Control control)
        {
            (control as Automation.UI.Controls.Label)?.Controls.Add(new Automation.UI.Controls.Label
            {
                MultiLanguageText = new MultiLanguageString(PropertyPage.label_TrustedPartnerCertificates),
                TextAlign = ContentAlignment.BottomLeft,
                Width = 156,
                TabStop = false
            });
        }

        /// <summary>
        /// Adds the go to symbol to the holder panel
        /// </summary>
        /// <param name="control">Control that the icon will be added to</param>
        private void CreateGotoIconHolder(Control control)
        {
            if (!(control is GraphicsContainer customControl))
            {
                return;
            }

            customControl.CanDrawFocusLine = false;
            customControl.Image = PropertyPage.ICO_PE_Goto.ToBitmap();
            customControl.ResizeMode = GraphicsContainerResizeModes.SizeToFit;
            customControl.TabStop = true;
            customControl.Enabled = !IsBlock && !IsOnlineOrReadOnly;
            customControl.Click += GoToTrustedCertificates;
            customControl.Disposed += (sender, args) => { customControl.Click -= GoToTrustedCertificates; };
            AddToolTip(control);
        }

        /// <summary>
        /// Creates a combo box for the authentication type selection
        /// </summary>
        /// <param name="control">Control to make into a combo box</param>
        private void CreateAuthenticationTypeControl(Control control)
        {
            if (!(control is Automation.UI.Controls.ComboBox c))
            {
                return;
            }

            // When the authentification type is changed, the username-/ password controls states have to be updated 
            // and the opcconnectionparameter status icon has to be changed. 
            // Even otherwise, communication with the OPC UA server might not be possible. 
            IPropertyAdapter userIdentityTokenTypeAdapter = PropertyContainer["tag_UserIdentityTokenType"];
            userIdentityTokenTypeAdapter.PropertyChanged += ToggleUsernameAndPasswordControls;
            userIdentityTokenTypeAdapter.PropertyChanged += SetSecurityStatusIcon;

            c.Disposed += (sender, args) =>
            {
                userIdentityTokenTypeAdapter.PropertyChanged -= ToggleUsernameAndPasswordControls;
                userIdentityTokenTypeAdapter.PropertyChanged -= SetSecurityStatusIcon;
            };

            AddToolTip(control);
        }

        /// <summary>
        /// Adds a username box to the security settings page
        /// </summary>
        /// <param name="control">Text box control to display username</param>
        private void CreateUsernameTextBox(Control control)
        {
            if (!(control is TextBox tb))
            {
                return;
            }

            // The security status icon is updated, depending on the username value
            IPropertyAdapter userNameTextBoxAdapter = PropertyContainer["tag_UserName"];
            userNameTextBoxAdapter.PropertyChanged += SetSecurityStatusIcon;

            tb.Disposed += (sender, args) => { userNameTextBoxAdapter.PropertyChanged -= SetSecurityStatusIcon; };
            AddToolTip(control);
        }

        /// <summary>
        ///  Adds password box to the security settings page       
        /// </summary>
        /// <param name="control">Adds a text box control to capture a password</param>
        private void CreatePasswordEntryPanel(Control control)
        {
            if (control is not TextBox passwordControl)
            {
                return;
            }

            passwordControl.PasswordChar = '*';
            passwordControl.TypeEditorStyle = TextBoxEditorStyle.None;
            var commandAdapter = PropertyContainer["tag_Password"];
            // The password is bound through a PasswordPropertyAdapter wrapped around the tag
            // adapter. The raw adapter is still used for change notifications.
            var adapter = new PasswordPropertyAdapter(commandAdapter);

            var passwordFacade = new TextBoxFacade(passwordControl)
            {
                Adapter = adapter, Tag = "tag_Password"
            };

            // Sets the correct enabled states of the username and password fields when switching between authentication modes
            passwordControl.VisibleChanged += InitializeUsernameAndPasswordControls;

            // Updates the password text box value using the adapter, so that the correct data is displayed
            commandAdapter.PropertyChanged += SetPasswordFacadeTextAndBackColor;

            // Changes have to be registered by the security status icon as well
            commandAdapter.PropertyChanged += SetSecurityStatusIcon;

            passwordControl.Disposed += (sender, args) =>
            {
                passwordControl.VisibleChanged -= InitializeUsernameAndPasswordControls;
                commandAdapter.PropertyChanged -= SetPasswordFacadeTextAndBackColor;
                commandAdapter.PropertyChanged -= SetSecurityStatusIcon;
            };

            AddToolTip(passwordControl);
        }

        /// <summary>
        /// Adds custom tool tip and help information for given control
        /// </summary>
        /// <param name="control">Control for which tool tip and help information is set</param>
        private void AddToolTip(Control control)
        {
            // The field keeps only the last ToolTipInfo created. Every registered control's
            // request handler writes to that same instance in OnToolTipRequest.
            m_ToolTipInfoItem = new ToolTipInfo();
            m_ToolTipInfoItem.AutoConnect(control);
            m_ToolTipInfoItem.ToolTipInfoRequest += OnToolTipRequest;
            m_TipInfoProvider.Register(m_ToolTipInfoItem);
        }
        
        
        /// <summary>
        /// Adds custom tool tip and help information for given control ClientCertificateToolTip because help id does not follow convention
        /// </summary>
        /// <param name="control">Control for which tool tip and help information is set</param>
        private void AddClientCertificateToolTip(Control control)
        {
            // The client certificate text box comes from another control, so its name doesn't
            // follow the "control_" pattern. Its keys are therefore fixed here.
            var toolTipResourceKey = "toolTip_ClientCertificate";
            var helpResourceKey = "help_ClientCertificate";
            var toolTip = new ToolTipInfo(new MultiLanguageString(toolTipResourceKey, typeof(PropertyPage)));
            var helpId = HelpIds.GetHelpId(helpResourceKey);
            toolTip.HelpID = helpId;
            toolTip.SetToolTip(control);
        }

        /// <summary>
        /// Show tool tip and help information
        /// </summary>
        /// <param name="sender">Control for which tool tip and help information is shown</param>
        /// <param name="e">Event arguments</param>
        private void OnToolTipRequest(object sender, ToolTipInfoEventArgs e)
        {
            if (!(sender is Control control))
            {
                return;
            }

            // Tooltip and help keys come from AccessibleName with "control" replaced by "toolTip"
            // or "help". A control whose name doesn't follow this pattern gets a key with no
            // matching resource.
            string toolTipResourceKey = control.AccessibleName.Replace("control", "toolTip");
            string helpResourceKey = control.AccessibleName.Replace("control", "help") ?? "";
            var multiLangString =
                new MultiLanguageString(toolTipResourceKey, typeof(PropertyPage));
            m_ToolTipInfoItem.ToolTipStandardText = multiLangString;
            m_TipInfoProvider.TryResolve(HelpIds.GetHelpId(helpResourceKey), null, out var tipInfo);
            m_ToolTipInfoItem.CascadedTipInfo = tipInfo;
            e.ToolTipText = m_ToolTipInfoItem.ToolTipStandardText;
            e.FixedFormattedTipInfo = m_ToolTipInfoItem.CascadedTipInfo;
        }

        /// <summary>
        /// Sets the connection parameter status icon depending on the connection value
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event arguments</param>
        private void SetConnectionParametersStatusIcon(object sender, EventArgs e)
        {
            // Block pages (built by AddConnectionConfiguration) get no status icons, so all three
            // status handlers return here.
            if (IsBlock)
            {
                return;
            }

            if (m_PropertyView.IsDisposed)
            {
                return;
            }

            var treeNodeConnectionParameter = m_PropertyView.GetTreeNode("treeNode_ConnectionParameter");
            if (treeNodeConnectionParameter?.Style == null)
            {
                return;
            }

            // This always sets index 1, whatever the values are. The icon only marks that the
            // handler ran.
            treeNodeConnectionParameter.Style.StatusIconIndex = 1;
            ((((Control)m_PropertyView)?.Controls.Find("PVCTree", true)[0] as TreeView))
                ?.Refresh();
        }
        
        /// <summary>
        /// Sets the security status icon depending on client security policy value
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event arguments</param>
        private void SetSecurityStatusIcon(object sender, EventArgs e)
        {
            if (IsBlock)
            {
                return;
            }

            if (m_PropertyView.IsDisposed)
            {
                return;
            }

            var treeNodeSecurityPage = m_PropertyView.GetTreeNode("treeNode_Security");
            if (treeNodeSecurityPage?.Style == null)
            {
                return;
            }

            var treeView =
                ((Control)m_PropertyView)?.Controls.Find(
                    "PVCTree",
                    true)[0] as TreeView;

            // Without an authentication type the method stops here. It then also skips the
            // message-mode and certificate check further down, so neither the icon nor the
            // certificate box colour changes.
            var userType = PropertyContainer["tag_UserIdentityTokenType"]?.PropertyValue;
            if (userType == null)
            {
                return;
            }

            // The value is parsed through its string form, so it must be a member name or number
            // of UAUserIdentyTokenType. Any other text makes Enum.Parse throw.
            var userAuthenticationMode =
                (UAUserIdentyTokenType)Enum.Parse(typeof(UAUserIdentyTokenType), userType.ToString());

            var userNameText = PropertyContainer["tag_UserName"]?.PropertyValue?.ToString();
            var passwordText = PropertyContainer["tag_Password"]?.PropertyValue?.ToString();

            // If the token type matches none of these cases, the icon keeps its previous index.
            // The certificate check below still runs.
            switch (userAuthenticationMode)
            {
                case UAUserIdentyTokenType.Anonymous:
                    treeNodeSecurityPage.Style.StatusIconIndex = 0;
                    treeView?.Refresh();
                    break;
                case UAUserIdentyTokenType.Username:
                    treeNodeSecurityPage.Style.StatusIconIndex =
                        (!userNameText.IsNullOrEmpty() && !passwordText.IsNullOrEmpty()) ? 1 : 2;
                    treeView?.Refresh();
                    break;
                case UAUserIdentyTokenType.WelratorUserFederation:
                    treeNodeSecurityPage.Style.StatusIconIndex = 1;
                    treeView?.Refresh();
                    break;
            }

            // If "None" is selected in the drop-down list, then the certificate is not needed 
            var msgMode =
                (UASecurityMsgMode?)PropertyContainer["tag_SecurityMsgMode"]?.PropertyValue;
            var serverCertificate = PropertyContainer["OpcUaServerCertificate"]?.PropertyValue?.ToString();
            // A certificate value of "0" counts as missing, just like null or empty. If the
            // message mode itself is null, it is not None, so the certificate is required.
            if (msgMode != UASecurityMsgMode.None && (serverCertificate == "0" ||
                string.IsNullOrEmpty(serverCertificate)))
            {
                treeNodeSecurityPage.Style.StatusIconIndex = 2;
                ToggleCertificateControl(false);
                treeView?.Refresh();
            }
            else
            {
                ToggleCertificateControl(true);
            }
        }
        
        /// <summary>
        /// Sets the language tree blade status icon depending on the language and locale id value
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event arguments</param>
        private void SetLanguagesStatusIcon(object sender, EventArgs e)
        {
            if (IsBlock)
            {
                return;
            }

            if (m_PropertyView.IsDisposed)
            {
                return;
            }

            var treeNodeLanguages = m_PropertyView.GetTreeNode("treeNode_Languages");
            if (treeNodeLanguages?.Style == null)
            {
                return;
            }

            // Only tags 1 to 4 are checked. Row 0 does not count toward the Languages status icon,
            // even though five rows are built in AddPageBodyLanguages.
            var adapterLang0 = PropertyContainer["tag_LocaleId_1"];
            var adapterLang1 = PropertyContainer["tag_LocaleId_2"];
            var adapterLang2 = PropertyContainer["tag_LocaleId_3"];
            var adapterLang3 = PropertyContainer["tag_LocaleId_4"];

            // Index 0 is shown when all four of rows 1 to 4 are empty, and index 1 when at least
            // one has a value.
            if (String.IsNullOrEmpty(adapterLang0.PropertyValue?.ToString()) &&
                String.IsNullOrEmpty(adapterLang1.PropertyValue?.ToString()) &&
                String.IsNullOrEmpty(adapterLang2.PropertyValue?.ToString()) &&
                String.IsNullOrEmpty(adapterLang3.PropertyValue?.ToString()))
            {
                treeNodeLanguages.Style.StatusIconIndex = 0;
            }
            else
            {
                treeNodeLanguages.Style.StatusIconIndex = 1;
            }
            
            ((((Control)m_PropertyView)?.Controls.Find("PVCTree", true)[0] as TreeView))
                ?.Refresh();
        }

        /// <summary>
        /// Updates the text in the ServerUri box
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments of the calling object</param>
        private void UpdateServerUriTextBox(object sender, EventArgs e)
        {
            if (m_PropertyView.IsDisposed)
            {
                return;
            }

            // This is the path the page builder produces: ContentArea, then
            // page_ConnectionParameter, then section_ConnectionParameter. The URI box is only
            // updated while that page exists.
            var container = ((Control)m_PropertyView)?.Controls["ContentArea"]?.Controls["page_ConnectionParameter"]
                ?.Controls["section_ConnectionParameter"];
            
            if (container?.Controls["control_ServerUri"] is not TextBox serverUriTextBox)
            {
                return;
            }

            var serverUriAdapter = PropertyContainer["tag_ServerUri"];
            serverUriTextBox.Text = serverUriAdapter?.PropertyValue?.ToString();
        }

        /// <summary>
        /// Jumps to the Trusted certificate configuration the security page is located in the devices section of EVVAZA
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments of the calling object</param>
        private void GoToTrustedCertificates(object sender, EventArgs e)
        {
            var commandProcessor =
                (ICommandProcessor)m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor", false);
            // This opens the target object in the graphical device view with certificate
            // management preselected. Both arguments are passed by name to the command.
            var goToCertificateManager = commandProcessor.CreateCommand(@"Application.EditObject");
            var initParams = new NameObjectCollection();

            goToCertificateManager.CommandObjects = new List<ICoreObject>
                {ObjectHelper.GetTargetCoreObject(m_WorkingContext, m_CoreObjectId)};
            initParams.Add("PreferredEditor", "Siemens.Welrator.HwConfiguration.Application.GraphicalDeviceViewId");
            initParams.Add("DetailInfo", "CertificateManagementMenu");

            goToCertificateManager.Arguments = initParams;
            commandProcessor.Execute(goToCertificateManager);
        }

        /// <summary>
        /// Marks the background of the client certificate text box if the current value is invalid
        /// </summary>
        /// <param name="valid">Indicates whether the value assigned is valid</param>
        private void ToggleCertificateControl(bool valid)
        {
            if (m_PropertyView.IsDisposed)
            {
                return;
            }

            // This path depends on the section nesting built in AddPageBodySecurity: Certificates
            // sits inside Security, and the factory control is the first child of the picker.
            // Renaming or reordering any of these silently disables the colouring.
            var userCertificateHolder =
                ((Control)m_PropertyView)?.Controls["ContentArea"]
                ?.Controls["page_Security"]?.Controls["section_Security"]?.Controls["section_Certificates"]
                ?.Controls["control_ClientCertificate"]?.Controls[0]?.Controls["m_OpcUaServerCertificateTextbox"];
            if (userCertificateHolder == null)
            {
                return;
            }

            // 255,193,207 is the colour this page uses for missing input, and the same value is
            // used in ToggleUsernameAndPasswordControls and SetPasswordFacadeTextAndBackColor.
            userCertificateHolder.BackColor = valid ? Color.White : Color.FromArgb(255, 193, 207);
        }

        /// <summary>
        /// Initializes the enabled/read only states of the username/password fields when the security page is visited
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments of the calling object</param>
        private void InitializeUsernameAndPasswordControls(object sender, EventArgs e)
        {
            if (m_PropertyView.IsDisposed)
            {
                return;
            }

            var securityPanel = ((Control)m_PropertyView)?.Controls["ContentArea"]
                ?.Controls["page_Security"]?.Controls["section_Security"]?.Controls["section_Authentication"];
            if (securityPanel?.Controls["control_Username"] is not TextBox usernameTextBox)
            {
                return;
            }

            if (securityPanel.Controls["control_Password"] is not TextBox passwordTextBox)
            {
                return;
            }

            if (IsUserAuthenticationAnonymous())
            {
                usernameTextBox.Enabled = false;
                passwordTextBox.Enabled = false;
            }
            else if (IsUserAuthenticationWelrator())
            {
                usernameTextBox.Enabled = true;
                passwordTextBox.Enabled = false;
            }
            else
            {
                usernameTextBox.Enabled = true;
                passwordTextBox.Enabled = true;
            }
        }

        /// <summary>
        ///  Configures the security page view according to the authentication setup
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event arguments</param>
        private void ToggleUsernameAndPasswordControls(object sender, EventArgs e)
        {
            if (m_PropertyView.IsDisposed)
            {
                return;
            }

            var securityPanel = ((Control)m_PropertyView)?.Controls["ContentArea"]
                ?.Controls["page_Security"]?.Controls["section_Security"]?.Controls["section_Authentication"];
            if (securityPanel?.Controls["control_Username"] is not TextBox userNameTextBox)
            {
                return;
            }

            if (securityPanel.Controls["control_Password"] is not TextBox passwordTextBox)
            {
                return;
            }

            // Default color of disabled/ read only text boxes in PV
            Color colorReadOnly = Color.FromArgb(195, 195, 195);
            // Color indicates missing input in enabled text boxes. Could also reference "ControlDefaults.InputFieldErrorBackColor"
            Color colorMissingInput = Color.FromArgb(255, 193, 207);

            var userName = PropertyContainer["tag_UserName"]?.PropertyValue?.ToString();
            var password = PropertyContainer["tag_Password"]?.PropertyValue?.ToString();

            if (IsUserAuthenticationAnonymous())
            {
                userNameTextBox.BackColor = colorReadOnly;
                passwordTextBox.BackColor = colorReadOnly;
                userNameTextBox.Enabled = false;
                passwordTextBox.Enabled = false;
            }
            else if (IsUserAuthenticationWelrator())
            {
                userNameTextBox.Enabled = true;
                userNameTextBox.BackColor = Color.White;
                passwordTextBox.BackColor = colorReadOnly;
                passwordTextBox.Enabled = false;
            }
            else
            {
                userNameTextBox.Enabled = true;
                passwordTextBox.Enabled = true;
                // Only Username mode shows missing-input colour. The other modes use the read-only
                // grey or white.
                userNameTextBox.BackColor = !string.IsNullOrEmpty(userName) ? Color.White : colorMissingInput;
                passwordTextBox.BackColor = !string.IsNullOrEmpty(password) ? Color.White : colorMissingInput;
            }
        }

        /// <summary>
        /// Updates the password text box value using the adapter, so that the correct data is displayed
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event arguments</param>
        private void SetPasswordFacadeTextAndBackColor(object sender, EventArgs e)
        {
            if (m_PropertyView.IsDisposed)
            {
                return;
            }

            var securityPanel = ((Control)m_PropertyView)?.Controls["ContentArea"]
                ?.Controls["page_Security"]?.Controls["section_Security"]?.Controls["section_Authentication"];
            if (securityPanel?.Controls["control_Password"] is not TextBox textBox)
            {
                return;
            }

            var commandAdapter = PropertyContainer["tag_Password"];
            if (commandAdapter == null)
            {
                return;
            }

            var passwordValue = commandAdapter.PropertyValue?.ToString();
            textBox.Text = passwordValue;

            // The error colour is only set while the box is editable, so disabled boxes keep the
            // grey from ToggleUsernameAndPasswordControls.
            if (textBox.Enabled && !commandAdapter.ReadOnly)
            {
                textBox.BackColor = passwordValue.IsNullOrEmpty()
                    ? Color.FromArgb(255, 193, 207)
                    : Color.White;
            }
        }

        /// <summary>
        /// Returns if the user authentication is set to anonymous
        /// </summary>
        /// <returns>User authentication in anonymous status</returns>
        private bool IsUserAuthenticationAnonymous()
        {
            // A null or non-enum tag value makes this comparison false, so an unset type is
            // treated like Username in the callers.
            return (UAUserIdentyTokenType)(UAUserIdentyTokenType.Anonymous) ==
                (UAUserIdentyTokenType?)PropertyContainer["tag_UserIdentityTokenType"]?.PropertyValue;
        }

        /// <summary>
        /// Returns if the user authentication is set to Welrator only
        /// </summary>
        /// <returns>User authentication in Welrator only status</returns>
        private bool IsUserAuthenticationWelrator()
        {
            return UAUserIdentyTokenType.WelratorUserFederation ==
                (UAUserIdentyTokenType?)PropertyContainer["tag_UserIdentityTokenType"]?.PropertyValue;
        }

        /// <summary>
        /// Sets the locale id combo-box control with default languages
        /// </summary>
        /// <param name="control">Combo box control to update</param>
        private void CreateLanguageComboBox(Control control)
        {
            if (!(control is Automation.UI.Controls.ComboBox comboBox))
            {
                return;
            }

            comboBox.PromptText = PropertyPage.prompt_AddNew;
            comboBox.ShowPromptText = true;
            comboBox.DisplayMember = nameof(LanguageAndLocaleId.Language);
            comboBox.ValueMember = nameof(LanguageAndLocaleId.LocaleId);
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.SelectionChangeCommitted += SetLocaleIdTextBoxValue;

            control.Disposed += (sender, args) => { comboBox.SelectionChangeCommitted -= SetLocaleIdTextBoxValue; };

            var languages = LanguageAndLocaleId.GetLanguagesList(ObjectHelper.GetConfigObject(m_WorkingContext, m_CoreObjectId));
            // After purging, only the first language entry should not be removed, otherwise no row is dispayed in the PV
            if (comboBox.AccessibleName == "control_Language_0" && !IsBlock)
                languages.RemoveAt(0);
            comboBox.Items.AddRange(languages.ToObjectArray());

            // This maps a control name to its tag, for example "control_Language_2" to
            // "tag_LocaleId_2".
            var textBoxAdapter = PropertyContainer[comboBox.Name.Replace("control", "tag").Replace("Language", "LocaleId")];
            if (textBoxAdapter == null)
            {
                return;
            }

            var indexOfComboBoxSelectedItem =
                languages.FindIndex(x => x.LocaleId == textBoxAdapter.PropertyValue?.ToString());

            // A stored locale id that is in no list entry is shown as the user-defined option. If
            // that option is also missing, the index stays -1 and nothing is selected.
            if (indexOfComboBoxSelectedItem == -1 && !String.IsNullOrEmpty(textBoxAdapter.PropertyValue?.ToString()))
            {
                indexOfComboBoxSelectedItem =
                    languages.FindIndex(x => x.Language == PropertyPage.option_AddUserDefined);
            }

            comboBox.SelectedIndex = indexOfComboBoxSelectedItem;

            if (IsBlock || IsOnlineOrReadOnly)
            {
                comboBox.ReadOnly = true;
            }

            var localeIdAdapterName = comboBox.Name.Replace("control_Language", "tag_LocaleId");
            var localeIdAdapter = PropertyContainer[localeIdAdapterName];

            localeIdAdapter.PropertyChanged += SetLanguageComboBoxValue;
            localeIdAdapter.PropertyChanged += SetLanguagesStatusIcon;
          
            control.Disposed += (sender, args) =>
            {
                localeIdAdapter.PropertyChanged -= SetLanguageComboBoxValue;
                localeIdAdapter.PropertyChanged -= SetLanguagesStatusIcon;
            };

            AddToolTip(control);
        }

        /// <summary>
        /// Sets the hold panel control with a text box control to capture user defined language locale Ids
        /// </summary>
        /// <param name="control">Text box control to add under LocaleId heading</param>
        private void CreateLocaleIdTextBox(Control control)
        {
            if (!(control is TextBox textBox))
            {
                return;
            }

            textBox.Width = 100;
            textBox.ReadOnly = true;
            if (!IsBlock)
            {
                // The locale text box starts read-only. It becomes editable on focus only when the
                // user-defined option is selected, and never on block pages.
                textBox.GotFocus += EnableLocaleIdEditing;
            }

            textBox.Disposed += (sender, args) => { textBox.GotFocus -= EnableLocaleIdEditing; };
            AddToolTip(control);
        }

        /// <summary>
        /// Method to enable editing of the text box for the LocaleId control on the given page
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments of the calling object</param>
        private void EnableLocaleIdEditing(object sender, EventArgs e)
        {
            if (m_PropertyView.IsDisposed)
            {
                return;
            }

            if (!(sender is Automation.UI.Controls.TextBox textBox))
            {
                return;
            }

            var holderPanel = textBox.Parent;
            if (textBox.Text == null)
            {
                return;
            }

            if (holderPanel?.Controls[textBox.Name.Replace("LocaleId", "Language")] is not Automation
                .UI.Controls.ComboBox comboBox)
            {
                return;
            }

            if ((comboBox.SelectedItem as LanguageAndLocaleId)?.Language == PropertyPage.option_AddUserDefined)
            {
                textBox.ReadOnly = false;
            }
        }

        /// <summary>
        /// Sets the linked text box with the value obtained from the language combo box
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments of the calling object</param>
        private void SetLocaleIdTextBoxValue(object sender, EventArgs e)
        {
            if (m_PropertyView.IsDisposed)
            {
                return;
            }

            // When one of the five language comboboxes is changed, 
            // the according LocaleId is displayed in the matching LocaleId textbox using the model.
            if (!(sender is Automation.UI.Controls.ComboBox comboBox))
            {
                return;
            }

            var selectedItem = comboBox.SelectedItem as LanguageAndLocaleId;
            var linkedTextBox =
                comboBox.Parent?.Controls[comboBox.Name.Replace("Language", "LocaleId")] as Automation.UI.Controls.TextBox;
            if (linkedTextBox == null)
            {
                return;
            }

            // When the user-defined option is chosen, the box is cleared and unlocked, but the
            // model is not written. The user's typed value is stored through the facade binding.
            if (selectedItem?.Language == PropertyPage.option_AddUserDefined)
            {
                linkedTextBox.ReadOnly = false;
                linkedTextBox.ResetText();
                return;
            }

            var linkedTextBoxAdapter = PropertyContainer[linkedTextBox.Name.Replace("control", "tag")];
            if (linkedTextBoxAdapter == null)
            {
                return;
            }

            if (String.IsNullOrEmpty(selectedItem?.Language))
            {
                comboBox.ResetText();
                linkedTextBox.Text = string.Empty;
                linkedTextBox.ReadOnly = true;
                linkedTextBoxAdapter.PropertyValue = string.Empty;
            }
            else if (selectedItem != null && selectedItem.LocaleId.Length <= 6)
            {
                linkedTextBoxAdapter.PropertyValue = selectedItem.LocaleId;
                linkedTextBox.Text = linkedTextBoxAdapter.PropertyValue?.ToString();
                linkedTextBox.ReadOnly = selectedItem.Language != PropertyPage.option_AddUserDefined;
            }
            else
            {
                var linkedTextBoxFacade = new TextBoxFacade(linkedTextBox)
                {
                    Adapter = linkedTextBoxAdapter
                };
                linkedTextBoxFacade.UpdateValue(selectedItem?.LocaleId);
                linkedTextBox.Text = selectedItem?.LocaleId;
            }
        }

        /// <summary>
        /// Sets the language combo-box with the new obtained value from the model
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments of the calling object</param>
        private void SetLanguageComboBoxValue(object sender, EventArgs e)
        {
            if (m_PropertyView.IsDisposed)
            {
                return;
            }

            if (!(sender is IPropertyAdapter textBoxAdapter))
            {
                return;
            }
            
            // The value is not null-checked, so a null locale id makes ToString throw here.
            var value = textBoxAdapter.PropertyValue.ToString();

            var panel = ((Control)m_PropertyView)?.Controls["ContentArea"]?.Controls["page_Languages"]?.Controls["section_Languages"];
            
            if (panel?.Controls[textBoxAdapter.PropertyName.Replace("tag_LocaleId", "control_Language")] is not Automation.UI.Controls.ComboBox comboBox)
            {
                return;
            }

            if (string.IsNullOrEmpty(value.Trim()))
            {
                comboBox.SelectedIndex = -1;
                return;
            }

            var indexOfComboBoxSelectedItem = (comboBox.SelectedItem as LanguageAndLocaleId)?.LocaleId;
            if (indexOfComboBoxSelectedItem == value)
            {
                return;
            }

            var languageListItem = LanguageAndLocaleId.GetLanguagesList(ObjectHelper.GetConfigObject(m_WorkingContext, m_CoreObjectId)).Where(x => x.LocaleId == value).ToList();
            if (!languageListItem.Any())
            {
                // A locale id not in the language list selects the last item. This assumes the
                // user-defined option comes last in the list.
                comboBox.SelectedIndex = comboBox.Items.Count - 1;
                return;
            }
            
            var addedItemIndex = -1;
            comboBox.Items.ForEach<LanguageAndLocaleId>(l =>
            {
                if (l.LocaleId == value)
                {
                    addedItemIndex = comboBox.Items.IndexOf(l);
                }
            });

            // When a known locale id is not among this box's items, for example the entry removed
            // from row 0, the last item is selected as well.
            if (addedItemIndex == -1)
            {
                addedItemIndex = comboBox.Items.Count - 1;
            }
            
            comboBox.SelectedIndex = addedItemIndex;
        }
    }
}
