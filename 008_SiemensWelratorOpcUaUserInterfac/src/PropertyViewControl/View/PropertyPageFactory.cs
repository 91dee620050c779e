/*
 * Builds the layout of a property view step by step: tree nodes, pages, sections, and
 * label/control pairs. Each control's tag names the property it shows, and an optional delegate
 * supplies its control info. Callers pass a dictionary of ControlInfoProviders keyed by name.
 * "Default" feeds the text boxes and the download checkbox, and "control_NamespacesGrid_Delegate"
 * feeds the namespaces grid; a missing key leaves the delegate null. Calls must nest in matched
 * pairs: BeginPage/EndPage around sections, BeginSection/EndSection around units, and
 * BeginControlUnit/EndControlUnit around each pair. Editability is fixed at build time from the
 * constructor flags, the interface type and the selected node, mainly through a "ro_" tag prefix.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.Basics.FormattedText.Model;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics;
using Siemens.Automation.OnlineHelp;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Automation.UI.Abstraction;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using TreeNode = Siemens.Automation.UI.Controls.TreeNode;

#endregion

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    using System.Drawing;
using Control = System.Windows.Forms.Control;
using ComboBox = Siemens.Automation.UI.Controls.ComboBox;

    /// <summary>
    /// One instance serves both the first build of a view (the Add...Tabs methods) and later
    /// rebuilds of single pages (the Update...Page methods), so the flags and interface type it
    /// holds must match the view being rebuilt.
    /// </summary>
    internal class PropertyPageFactory
    {
       #region private fields
        
        /// <summary>
        /// List order is row order. Each entry yields a "lbl"/"txt" pair whose tag appends the
        /// entry to the core attributes interface path; for example "Author" gives lblAuthor,
        /// txtAuthor and a tag ending in ".Author".
        /// </summary>
        private static readonly List<string> CommonGeneralFields = new List<string> { "Name", "Author", "Comment" , "CreationTime" , "ModifiedTime" };
            
        /// <summary>
        /// List order is row order on the selected-node General section. "AccessLevel" always
        /// becomes a combo box, "NodeId" and "Type" are always tagged "ro_", and the remaining
        /// entries follow the editability test in AddPageBodySelectedNodeGeneral.
        /// </summary>
        public static readonly List<string> SelectedNodeGeneralFields = new List<string> { "BrowseName", "NodeName",  "Type", "AccessLevel", "Description", "NodeId" };

        /// <summary>
        /// The loop over this list only treats an entry named "LocalData" as possibly editable; any
        /// other entry added here lands in the non-editable branch.
        /// </summary>
        public static readonly List<string> SelectedNodeLocaDataMappingFields = new List<string> { "LocalData" };

        /// <summary>
        /// Every entry is rendered as a read-only text box with no data delegate, one control unit
        /// per entry.
        /// </summary>
        public static readonly List<string> OpcUaAttributeFields = new List<string> { "NodeId",  "DataType", "BrowseName", "NodeName",  "Description", "WriteMask", "Type", "ValueRank", "ArrayDimension", "AccessLevelInt", "MinSamplingInterval", "EventNotifier" };

        /// <summary>
        /// Tooltip items are registered here in AddToolTip, and OnToolTipRequest resolves help ids
        /// through it.
        /// </summary>
        private readonly TipInfoProvider m_TipInfoProvider = new TipInfoProvider();

        #region IncrementalPropertyViewPart

        /// <summary>
        /// When true, AddServerConfigurationTabs builds only the General page with the download
        /// checkbox.
        /// </summary>
        private readonly bool m_IsDialogView;
        /// <summary>
        /// When true, every selected-node field, LocalData included, takes the non-editable branch
        /// regardless of the node.
        /// </summary>
        private readonly bool m_IsReadOnly;
        /// <summary>
        /// Editability of LocalData requires this flag in addition to a writable view and a
        /// non-null node.
        /// </summary>
        private readonly bool m_SupportsSubTypes;
        /// <summary>
        /// Read by CreateAccessLevelControl through its "AccessLevel" indexer and also referenced
        /// in SetAccessLevelFacadeTextandBackColor.
        /// </summary>
        private IPropertyContainer m_PropertyContainer;
        private readonly PropertyView m_PropertyView;
        /// <summary>
        /// Compared by exact string match in AddPageBodySelectedNodeGeneral. A null or different
        /// value sends every general field to the read-only branch.
        /// </summary>
        private string m_InterfaceType;
        /// <summary>
        /// Replaced on each AddToolTip call; OnToolTipRequest writes the resolved texts into
        /// whichever item is stored here.
        /// </summary>
        private ToolTipInfo m_ToolTipInfoItem;

        #endregion
        #endregion

        /// <summary>
        /// Stores the arguments without checks. A null interfaceType is kept here, unlike in
        /// SetInterfaceType, and simply fails the editability match later.
        /// </summary>
        public PropertyPageFactory(bool isDialogView, bool isReadOnly, bool supportsSubTypes, PropertyView propertyView, IPropertyContainer propertyContainer, string interfaceType)
        {
            m_IsDialogView = isDialogView;
            m_IsReadOnly = isReadOnly;
            m_SupportsSubTypes = supportsSubTypes;
            m_PropertyContainer = propertyContainer;
            m_PropertyView = propertyView;
            m_InterfaceType = interfaceType;
        }

         #region Internal methods
  
        /// <summary>
        /// Builds a single General page showing the common fields. The tree node is added first
        /// because BeginPage refers to it by the id "treeNodeGeneral", which AddPageTreeNode
        /// derives as "treeNode" + name.
        /// </summary>
        internal void AddClientConfigurationTabs(IIncrementalPropertyView propertyView, Dictionary<string, ControlInfoProvider> args)
        {
            // A null parent makes this a root node of type InternalNode.
            AddPageTreeNode(propertyView, "General", null);
            propertyView.BeginPage("pageGeneral", new MultiLanguageString("General", typeof(Resources.PropertyPage)),
                "treeNodeGeneral");
            AddPageBodyClientInterfaceGeneral(propertyView, "General", args);
            propertyView.EndPage();
        }

        #endregion
        
        #region Internal methods
        
        /// <summary>
        /// In dialog view this builds only a General page with the common fields and the download
        /// checkbox. Otherwise it builds three pages in order: General for the selected node,
        /// Namespaces, and OpcUaAttributes. Each page gets its tree node first, then a
        /// BeginPage/EndPage pair around the body.
        /// </summary>
        internal void AddServerConfigurationTabs(IIncrementalPropertyView propertyView, Dictionary<string, ControlInfoProvider> args, IWorkingContext workingContext)
        {
            AddPageTreeNode(propertyView, "General", null);
            propertyView.BeginPage("pageGeneral", new MultiLanguageString("General", typeof(Resources.PropertyPage)),
                "treeNodeGeneral");
            // The early return follows its own EndPage. Falling through would reach the EndPage
            // after the if/else and close the page a second time.
            if (m_IsDialogView)
            {
                AddPageBodyServerInterfaceGeneral(propertyView, "General", args);
                propertyView.EndPage();
                return;
            }
            else
            {
                // With a null node, the editability test fails for every field, so the first build
                // shows everything non-editable. UpdateGeneralPage later rebuilds this page for
                // the actual node.
                AddPageBodySelectedNodeGeneral(propertyView, args, null);               
            }
            propertyView.EndPage();
            AddPageTreeNode(propertyView, "Namespaces", null);
            propertyView.BeginPage("pageNamespaces", new MultiLanguageString("Namespaces", typeof(Resources.PropertyPage)),
                "treeNodeNamespaces");
            AddPageBodyNamespaces(propertyView, "Namespaces", args,workingContext);
            propertyView.EndPage();

            AddPageTreeNode(propertyView, "OpcUaAttributes", null);
            propertyView.BeginPage("pageOpcUaAttributes", new MultiLanguageString("OpcUaAttributes", typeof(Resources.PropertyPage)),
                "treeNodeOpcUaAttributes");
            // Passing "General" makes the section id "sectionGeneral" and the title key
            // "section_General"; UpdateOpcUaAttributesPage passes the same value so the rebuilt
            // section keeps these ids.
            AddPageBodyOpcUaAttributes(propertyView, "General", args);
            propertyView.EndPage();
            
        }

        #endregion

        #region Private methods


        /// <summary>
        /// The name serves both as the id suffix and as the resource key for the node text, so
        /// "Namespaces" gives id "treeNodeNamespaces" and looks up the "Namespaces" resource.
        /// </summary>
        private TreeNode AddPageTreeNode(IIncrementalPropertyView propertyView, string name, TreeNode parent)
        {
            return propertyView.AddNode("treeNode" + name,
                new MultiLanguageString(name, typeof(Resources.PropertyPage)),
                parent == null ? TreeViewNodeType.InternalNode : TreeViewNodeType.LeafNode, parent);
        }

        /// <summary>
        /// Bundles the node, page and body steps in the order the view expects and returns the new
        /// tree node. A null action produces an empty page that is still properly closed.
        /// </summary>
        private TreeNode AddPage(IIncrementalPropertyView propertyView, string name, TreeNode parent,
            Action<IIncrementalPropertyView,string> action)
        {
            TreeNode result = AddPageTreeNode(propertyView, name, parent);
            propertyView.BeginPage("page" + name, new MultiLanguageString(name, typeof(Resources.PropertyPage)),
                "treeNode" + name);
            action?.Invoke(propertyView, name);
            propertyView.EndPage();
            return result;
        }


        /// <summary>
        /// Returns null when the key is absent, and that null is passed on as the control's
        /// delegate. The dictionary itself must not be null.
        /// </summary>
        private ControlInfoProvider GetControlInfoProvider(string name, Dictionary<string, ControlInfoProvider> args)
        {
            ControlInfoProvider result = null;

            if (args.ContainsKey(name))
            {
                result = args[name];
            }

            return result;
        }


        #region Client configuration data                 
 
        /// <summary>
        /// One section whose id and title key come from name, for example "sectionGeneral" and
        /// "section_General". Each common field gets a label of width 21 and a text box of width
        /// 40, followed by a row break.
        /// </summary>
        private void AddPageBodyClientInterfaceGeneral(IIncrementalPropertyView propertyView, string name, Dictionary<string, ControlInfoProvider> args)
        {       
            propertyView.BeginSection("section" + name, new MultiLanguageString("section_" + name, typeof(Resources.PropertyPage)));
            foreach (var field in CommonGeneralFields)
            {
                propertyView.BeginControlUnit();

                propertyView.AddControl(
                    ControlType.LABEL, "lbl" + field,
                    new ControlInfoParameters()
                    {
                        RowSpan = 1,
                        ControlWidth = 21,
                        MultiLanguageText = new MultiLanguageString("lbl" + field,typeof(Resources.PropertyPage))
                    });
                propertyView.AddControl(
                    ControlType.TEXTBOX, "txt" + field,
                    new ControlInfoParameters()
                    {
                        RowSpan = 1,
                        ControlWidth = 40,
                        DelegateToRetrieveInformation = GetControlInfoProvider("Default", args),
                        Tag = "Siemens.Automation.ObjectFrame.ICoreAttributes." + field
                    });
                propertyView.EndControlUnit();
                propertyView.AddRowBreak();
            }
            propertyView.EndSection();
        }



        /// <summary>
        /// Same rows as the client General body, then a blank row and a unit holding a spacer label
        /// and the IncludeForDownload checkbox.
        /// </summary>
        private void AddPageBodyServerInterfaceGeneral(IIncrementalPropertyView propertyView, string name, Dictionary<string, ControlInfoProvider> args)
        {
            propertyView.BeginSection("section" + name, new MultiLanguageString("section_" + name, typeof(Resources.PropertyPage)));
            foreach (var field in CommonGeneralFields)
            {
                propertyView.BeginControlUnit();

                propertyView.AddControl(
                    ControlType.LABEL, "lbl" + field,
                    new ControlInfoParameters()
                    {
                        RowSpan = 1,
                        ControlWidth = 21,
                        MultiLanguageText = new MultiLanguageString("lbl" + field,typeof(Resources.PropertyPage))
                    });
                propertyView.AddControl(
                    ControlType.TEXTBOX, "txt" + field,
                    new ControlInfoParameters()
                    {
                        RowSpan = 1,
                        ControlWidth = 40,
                        DelegateToRetrieveInformation = GetControlInfoProvider("Default", args),
                        Tag = "Siemens.Automation.ObjectFrame.ICoreAttributes." + field
                    });
                propertyView.EndControlUnit();
                propertyView.AddRowBreak();
            }

            // This extra break, on top of the one after the last field, leaves an empty row before
            // the checkbox.
            propertyView.AddRowBreak();
            propertyView.BeginControlUnit();
            // A label of spaces at the same width 21 as the field labels fills the label column,
            // so the checkbox lines up under the text boxes.
            propertyView.AddControl(
                ControlType.LABEL, @"FixedSpace",
                new ControlInfoParameters()
                {
                    RowSpan = 1,
                    ControlWidth = 21,
                    MultiLanguageText = new MultiLanguageString(@"              ")
                });
            propertyView.AddControl(
               ControlType.CHECKBOX, "label_IncludeForDownload",
               new ControlInfoParameters()
               {
                   RowSpan = 1,
                   ControlWidth = 40,
                   DelegateToRetrieveInformation = GetControlInfoProvider("Default", args),
                   Tag = "Siemens.Welrator.OpcUa.Model.IOpcUaServerConfigurationData.IncludeForDownload",
                   MultiLanguageText = new MultiLanguageString("label_IncludeForDownload",typeof(Resources.PropertyPage))
            }
            );
            propertyView.EndControlUnit();

            propertyView.EndSection();
        }

        #endregion              
        
        /// <summary>
        /// Builds two sections: the General fields of the node, and its LocalData mapping. A field
        /// is editable only when all of the following hold: the interface type matches, the view
        /// isn't read-only, a node is given, and the node is neither an argument nor an editor
        /// node. Editable controls carry the bare field name as tag; non-editable ones carry "ro_"
        /// + field.
        /// </summary>
        private void AddPageBodySelectedNodeGeneral(IIncrementalPropertyView propertyView, Dictionary<string, ControlInfoProvider> args, IDataNode selectedNode)
        {
            propertyView.BeginSection("sectionGeneral", new MultiLanguageString("section_General", typeof(Resources.PropertyPage)));

            foreach (var field in SelectedNodeGeneralFields)
            {
                // Editable interface node that is neither an argument nor an editor node
                if (m_InterfaceType == "OpcUa.WelratorInterface" &&
                    !m_IsReadOnly && 
                    (selectedNode != null && 
                    (!IsArgument(selectedNode) && 
                     !isWelratorEditorNode(selectedNode)))
               )
                {
                    // Editable branch. "AccessLevel" goes through CreateAccessLevelControl,
                    // "NodeId" and "Type" stay "ro_", and every other field is tagged plainly, for
                    // example "BrowseName".
                    switch (field)
                    {
                        case "AccessLevel":
                        {
                            propertyView.BeginControlUnit();

                            propertyView.AddControl(
                                ControlType.LABEL, "label_" + field,
                                new ControlInfoParameters()
                                {
                                    RowSpan = 1,
                                    ControlWidth = 21,
                                    MultiLanguageText = new MultiLanguageString("label_" + field, typeof(Resources.PropertyPage))
                                });

                            // The combo box is tagged editable only for this node type and only
                            // when it is a variable, tag, array or struct. Any other node gets
                            // "ro_AccessLevel" even in the editable branch.
                            if (selectedNode is UaDataSimaticNode welratorNode &&
                                (welratorNode.IsVariable ||
                                 welratorNode.IsTag    ||
                                 welratorNode.IsArray  ||
                                 welratorNode.IsStruct)
                                )
                            {
                                propertyView.AddControl(
                                ControlType.COMBOBOX, "control_" + field,
                                new ControlInfoParameters()
                                {
                                    DelegateToRetrieveInformation = CreateAccessLevelControl,
                                    RowSpan = 1,
                                    ControlWidth = 40,
                                    Tag = field
                                });
                            }
                            else
                            {
                                propertyView.AddControl(
                                ControlType.COMBOBOX, "control_" + field,
                                new ControlInfoParameters()
                                {
                                    DelegateToRetrieveInformation = CreateAccessLevelControl,
                                    RowSpan = 1,
                                    ControlWidth = 40,
                                    Tag = "ro_" + field
                                });
                            }
                            propertyView.EndControlUnit();
                            propertyView.AddRowBreak();
                            break;
                        }
                        // In this branch NodeId and Type are marked only by the "ro_" tag, with no
                        // ReadOnly visualization state.
                        case "NodeId":
                        case "Type":
                            {
                                propertyView.BeginControlUnit();
                                propertyView.AddControl(
                                    ControlType.LABEL, "label_" + field,
                                    new ControlInfoParameters()
                                    {
                                        RowSpan = 1,
                                        ControlWidth = 21,
                                        MultiLanguageText = new MultiLanguageString("label_" + field,typeof(Resources.PropertyPage))
                                    });

                                propertyView.AddControl(
                                    ControlType.TEXTBOX, "control_" + field,
                                    new ControlInfoParameters()
                                    {
                                        RowSpan = 1,
                                        ControlWidth = 40,
                                        DelegateToRetrieveInformation = GetControlInfoProvider("Default", args),
                                        Tag = "ro_" + field
                                    });
                                propertyView.EndControlUnit();
                                propertyView.AddRowBreak();
                                break;
                            }
                        default:
                        {
                            propertyView.BeginControlUnit();
                            propertyView.AddControl(
                                ControlType.LABEL, "label_" + field,
                                new ControlInfoParameters()
                                {
                                    RowSpan = 1,
                                    ControlWidth = 21,
                                    MultiLanguageText = new MultiLanguageString("label_" + field, typeof(Resources.PropertyPage))
                                });

                            propertyView.AddControl(
                                ControlType.TEXTBOX, "control_" + field,
                                new ControlInfoParameters()
                                {
                                    RowSpan = 1,
                                    ControlWidth = 40,
                                    DelegateToRetrieveInformation = GetControlInfoProvider("Default", args),
                                    Tag = field
                                });
                            propertyView.EndControlUnit();
                            propertyView.AddRowBreak();
                            break;
                        }
                    }
                }
                else
                {
                    // Non-editable branch. Every control is tagged "ro_" and also gets
                    // DefaultVisualizationState.ReadOnly; the AccessLevel combo box still uses
                    // CreateAccessLevelControl.
                    switch (field)
                    {
                        case "AccessLevel":
                        {
                            propertyView.BeginControlUnit();

                            propertyView.AddControl(
                                ControlType.LABEL, "label_" + field,
                                new ControlInfoParameters()
                                {
                                    RowSpan = 1,
                                    ControlWidth = 21,
                                    MultiLanguageText = new MultiLanguageString("label_" + field, typeof(Resources.PropertyPage))
                                });

                            propertyView.AddControl(
                                ControlType.COMBOBOX, "control_" + field,
                                new ControlInfoParameters()
                                {
                                    DelegateToRetrieveInformation = CreateAccessLevelControl,
                                    RowSpan = 1,
                                    ControlWidth = 40,
                                    Tag = "ro_" + field,
                                    DefaultVisualizationState = DefaultVisualizationState.ReadOnly
                                });
                            propertyView.EndControlUnit();
                            propertyView.AddRowBreak();
                            break;
                        }
                        case "NodeId":
                        case "Type":
                            {
                                propertyView.BeginControlUnit();
                                propertyView.AddControl(
                                    ControlType.LABEL, "label_" + field,
                                    new ControlInfoParameters()
                                    {
                                        RowSpan = 1,
                                        ControlWidth = 21,
                                        MultiLanguageText = new MultiLanguageString("label_" + field,typeof(Resources.PropertyPage))
                                    });

                                propertyView.AddControl(
                                    ControlType.TEXTBOX, "control_" + field,
                                    new ControlInfoParameters()
                                    {
                                        RowSpan = 1,
                                        ControlWidth = 40,
                                        DelegateToRetrieveInformation = GetControlInfoProvider("Default", args),
                                        Tag = "ro_" + field,
                                        DefaultVisualizationState = DefaultVisualizationState.ReadOnly
                                    });
                                propertyView.EndControlUnit();
                                propertyView.AddRowBreak();
                                break;
                            }

                        default:
                            {
                                propertyView.BeginControlUnit();
                                propertyView.AddControl(
                                    ControlType.LABEL, "label_" + field,
                                    new ControlInfoParameters()
                                    {
                                        RowSpan = 1,
                                        ControlWidth = 21,
                                        MultiLanguageText = new MultiLanguageString("label_" + field,typeof(Resources.PropertyPage))
                                    });

                                propertyView.AddControl(
                                    ControlType.TEXTBOX, "control_" + field,
                                    new ControlInfoParameters()
                                    {
                                        RowSpan = 1,
                                        ControlWidth = 40,
                                        DelegateToRetrieveInformation = GetControlInfoProvider("Default", args),
                                        Tag = "ro_" + field,
                                        DefaultVisualizationState = DefaultVisualizationState.ReadOnly
                                    });
                                propertyView.EndControlUnit();
                                propertyView.AddRowBreak();
                                break;
                            }
                    }
                }
            }
            propertyView.EndSection();

            // The LocalData section follows its own rule, independent of the interface type and
            // node kind checked above.
            propertyView.BeginSection("sectionLocalDataMapping", new MultiLanguageString("section_LocalDataMapping",
                typeof(Resources.PropertyPage)));

            // For example, with a writable view, subtype support and a node whose
            // AllowsSettingLocalData is false, the text box is tagged "ro_LocalData" but gets no
            // ReadOnly visualization state.
            foreach (string field in SelectedNodeLocaDataMappingFields)
            {
                // Typemanager enabled?
                if (field == "LocalData" &&
                    !m_IsReadOnly &&
                    m_SupportsSubTypes &&
                    selectedNode != null
                )

                {
                    propertyView.BeginControlUnit();

                    propertyView.AddControl(
                        ControlType.LABEL, "label_" + field,
                        new ControlInfoParameters()
                        {
                            RowSpan = 1,
                            ControlWidth = 21,
                            MultiLanguageText = new MultiLanguageString("label_" + field, typeof(Resources.PropertyPage))
                        });

                    // The tag depends on the node: "LocalData" when the node allows setting local
                    // data, and "ro_LocalData" otherwise.
                    propertyView.AddControl(
                        ControlType.TEXTBOX, "control_" + field,
                        selectedNode != null
                            ? selectedNode.AllowsSettingLocalData
                                ? new ControlInfoParameters()
                                {
                                    RowSpan = 1,
                                    ControlWidth = 40,
                                    DelegateToRetrieveInformation = GetControlInfoProvider("Default", args),
                                    Tag = field
                                }
                                : new ControlInfoParameters()
                                {
                                    RowSpan = 1,
                                    ControlWidth = 40,
                                    DelegateToRetrieveInformation = GetControlInfoProvider("Default", args),
                                    Tag = "ro_" + field
                                }
                            : new ControlInfoParameters()
                            {
                                RowSpan = 1,
                                ControlWidth = 40,
                                DelegateToRetrieveInformation = GetControlInfoProvider("Default", args),
                                Tag = "ro_" + field
                            }
                        );
                    propertyView.EndControlUnit();
                    propertyView.AddRowBreak();
                }
                else 
                {
                    // all other cases, non-editable
                    propertyView.BeginControlUnit();

                    // Unlike the editable case, this control also receives the ReadOnly
                    // visualization state.
                    propertyView.AddControl(
                        ControlType.LABEL, "label_" + field,
                        new ControlInfoParameters()
                        {
                            RowSpan = 1,
                            ControlWidth = 21,
                            MultiLanguageText = new MultiLanguageString("label_" + field, typeof(Resources.PropertyPage))
                        });

                    propertyView.AddControl(
                        ControlType.TEXTBOX, "control_" + field,
                        new ControlInfoParameters()
                        {
                            RowSpan = 1,
                            ControlWidth = 40,
                            DelegateToRetrieveInformation = GetControlInfoProvider("Default", args),
                            Tag = "ro_" + field,
                            DefaultVisualizationState = DefaultVisualizationState.ReadOnly
                        });
                    propertyView.EndControlUnit();
                    propertyView.AddRowBreak();
                }
            }

            propertyView.EndSection();
        }


        /// <summary>
        /// One section holding a single grid that spans 5 rows; its delegate comes from the
        /// "control_NamespacesGrid_Delegate" entry, or is null when absent.
        /// </summary>
        private void AddPageBodyNamespaces(IIncrementalPropertyView propertyView,
            string name, Dictionary<string, ControlInfoProvider> args, IWorkingContext workingContext)
        {
            propertyView.BeginSection("section" + name, new MultiLanguageString("section_" + name, typeof(Resources.PropertyPage)));                        

            propertyView.BeginControlUnit();

            ControlInfoProvider namespacesGridProvider = null;

            if (args.ContainsKey("control_NamespacesGrid_Delegate"))
            {
                namespacesGridProvider = args["control_NamespacesGrid_Delegate"];
            }

            propertyView.AddControl(
             ControlType.GRID, "control_NamespacesGrid",
             new ControlInfoParameters() { RowSpan = 5, DelegateToRetrieveInformation = namespacesGridProvider});

            propertyView.EndControlUnit();
          
            propertyView.EndSection();
        }

        /// <summary>
        /// Labels here are 40 wide rather than 21, and no text box gets a delegate. Units are added
        /// without row breaks between them.
        /// </summary>
        private void AddPageBodyOpcUaAttributes(IIncrementalPropertyView propertyView,
            string name, Dictionary<string, ControlInfoProvider> args)
        {
            propertyView.BeginSection("section" + name, new MultiLanguageString("section_" + name, typeof(Resources.PropertyPage)));
            foreach (var field in OpcUaAttributeFields)
            {
                propertyView.BeginControlUnit();

                propertyView.AddControl(
                    ControlType.LABEL, "label_" + field,
                    new ControlInfoParameters()
                    {
                        RowSpan = 1,
                        ControlWidth = 40,
                        MultiLanguageText = new MultiLanguageString("label_" + field,typeof(Resources.PropertyPage))
                    });
                propertyView.AddControl(
                    ControlType.TEXTBOX, "control_" + field,
                    new ControlInfoParameters()
                    {
                        RowSpan = 1,
                        ControlWidth = 40,
                        Tag = "ro_" + field,
                        DefaultVisualizationState = DefaultVisualizationState.ReadOnly
                    });
                propertyView.EndControlUnit();
            }

            propertyView.EndSection();
        }

        #endregion


        #region Vendor client control editors
        /// <summary>
        /// Rebuilds only the page body for a given node; no tree node is added. The name should be
        /// the one used at first build, for example "General", so that the "treeNode" + name id
        /// refers to an existing node.
        /// </summary>
        public void UpdateGeneralPage(IIncrementalPropertyView propertyView, string name, Dictionary<string, ControlInfoProvider> args, bool nodeIsSelected, IDataNode selectedNode)
        {
            propertyView.BeginPage("page" + name, new MultiLanguageString(name, typeof(Resources.PropertyPage)),
                "treeNode" + name);


                AddPageBodySelectedNodeGeneral(propertyView, args, selectedNode);

            propertyView.EndPage();
        }


        /// <summary>
        /// Rebuilds the Namespaces body under an existing tree node, with the section named
        /// "Namespaces" as in the first build.
        /// </summary>
        public void UpdateNamespacesPage(IIncrementalPropertyView propertyView, string name, Dictionary<string, ControlInfoProvider> args, IWorkingContext workingContext)
        {
            propertyView.BeginPage("page" + name, new MultiLanguageString(name, typeof(Resources.PropertyPage)), "treeNode" + name);
            AddPageBodyNamespaces(propertyView, "Namespaces", args,workingContext);
            propertyView.EndPage();
        }

        /// <summary>
        /// Rebuilds the OpcUaAttributes body; the section name stays "General" to match
        /// AddServerConfigurationTabs.
        /// </summary>
        public void UpdateOpcUaAttributesPage(IIncrementalPropertyView propertyView, string name, Dictionary<string, ControlInfoProvider> args)
        {
            propertyView.BeginPage("page" + name, new MultiLanguageString(name, typeof(Resources.PropertyPage)), "treeNode" + name);
            AddPageBodyOpcUaAttributes(propertyView, "General", args);
            propertyView.EndPage();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Serves as the DelegateToRetrieveInformation of every AccessLevel combo box. It returns
        /// at once for any control that isn't the aliased UI combo box type.
        /// </summary>
        private void CreateAccessLevelControl(Control control)
        {
            if (!(control is ComboBox comboControl))
            {
                return;
            }

            var projectReadOnlyProperty = m_PropertyContainer["AccessLevel"];

            comboControl.Disposed += (sender, AreaToolTipInfoEventArgs) => { };
        }

        /// <summary>
        /// Has an event-handler signature. It returns early when the property view is disposed or
        /// when no "ContentArea" child with controls is found.
        /// </summary>
        private void SetAccessLevelFacadeTextandBackColor(object sender, EventArgs e)
        {
            if (((Control)m_PropertyView).IsDisposed)
            {
                return;
            }

            // Looking up a child by key yields null when no "ContentArea" exists; the null flows
            // through to the check below.
            var contentArea = ((Control)m_PropertyView)?.Controls["ContentArea"];
            var controls = contentArea?.Controls;

            if (controls == null)
            {
                return;
            }

            // RGB (195, 195, 195) is a mid grey, and (255, 193, 207) is a light pink.
            var readOnlyBackColor = Color.FromArgb(195, 195, 195);
            var invalidBackColor = Color.FromArgb(255, 193, 207);
            var aLProperty = m_PropertyContainer;
        }

        /// <summary>
        /// True when any of the three argument flags is set; a null node counts as not an argument,
        /// so it never blocks editability by itself.
        /// </summary>
        private bool IsArgument(IDataNode node)
        {
            if (node != null)
            {
                if (node.IsInputArgument ||
                    node.IsOutputArgument ||
                    node.IsArgument)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the simple runtime type name. A subclass with another name doesn't match, while
        /// any type of that exact name in any namespace does.
        /// </summary>
        private bool isWelratorEditorNode(IDataNode node)
        {
            if (node == null) return false;
            return ( node.GetType().Name.Equals("UaDataWelratorEditorNode"));
        }

        #endregion

        #region IncrementalPropertyViewPart interface

        /// <summary>
        /// A null value is ignored and the previous type is kept. The value only affects pages
        /// built after this call, since it is read during the build.
        /// </summary>
        public void SetInterfaceType(string interfaceType)
        {
            if(interfaceType == null)
            {
                return;
            }
            m_InterfaceType = interfaceType;
        }

        /// <summary>
        /// Each call creates a fresh item bound to one control, subscribes OnToolTipRequest, and
        /// registers the item with the shared provider.
        /// </summary>
        private void AddToolTip(Control control)
        {
            this.m_ToolTipInfoItem = new ToolTipInfo();
            this.m_ToolTipInfoItem.AutoConnect(control);
            this.m_ToolTipInfoItem.ToolTipInfoRequest += 
                new EventHandler<ToolTipInfoEventArgs>(this.OnToolTipRequest);
            this.m_TipInfoProvider.Register(m_ToolTipInfoItem);
        }

        /// <summary>
        /// Derives resource and help ids from the control's AccessibleName, which must be non-null.
        /// Replace changes every occurrence, so "control_BrowseName" gives the tooltip key
        /// "toolTip_BrowseName" and the help id "help_BrowseName".
        /// </summary>
        private void OnToolTipRequest(object sender, ToolTipInfoEventArgs e)
        {
            if (!(sender is Control control))
                return;

            string toolTipId1 = control.AccessibleName.Replace("control", "toolTip");
            string helpId1 = control.AccessibleName.Replace("control", "help") ?? "";
            MultiLanguageString groupName = new MultiLanguageString(toolTipId1, typeof(Resources.PropertyPage));
            this.m_ToolTipInfoItem.ToolTipStandardText = groupName;

            // The success flag isn't checked; whatever tipInfo comes back, including on a failed
            // lookup, is stored and passed on.
            m_TipInfoProvider.TryResolve(HelpIds.GetHelpId(helpId1), null, out TipInfo tipInfo);

            this.m_ToolTipInfoItem.CascadedTipInfo = tipInfo;

            // The event args receive the same texts just stored in the item, so the request and
            // the item stay in step.
            e.ToolTipText = this.m_ToolTipInfoItem.ToolTipStandardText;
            e.FixedFormattedTipInfo = this.m_ToolTipInfoItem.CascadedTipInfo;
        }
        #endregion

    }
}
