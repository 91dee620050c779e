/*
 * Builds two property pages for the OPC UA node-handle-list block. The data-access page has a
 * read-write-list combo box. The block-parameter page has seven inputs, two in-out values
 * (NodeStatusList and NodeHdls) and four outputs. Initialize adds both pages through AddPage,
 * keeps their nodes in the inherited DataAccessNode and BlockParameterNode, fills BlockParameters
 * and sets up both status icons. The layout matches the method-handle-list page, with node
 * parameters in place of method parameters, and the data-access section uses the read-write list
 * instead of the method list.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Welrator.OpcUa.Resources;
using Control = Siemens.Automation.UI.Controls.PropertyViewControl.Ids.Control;
using Label = Siemens.Automation.UI.Controls.Label;
using Section = OmServices.Section;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    /// <summary>
    /// OPC UA NodeGetHandleList settings.
    /// </summary>
    internal class OpcUaNodeGetHandleListPropertyPage : OpcUaBlockPropertyPageBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the  <see cref="OpcUaNodeGetHandleListPropertyPage"/> class.
        /// </summary>
        /// <param name="propertyView">The property view.</param>
        /// <param name="propertyContainer">The property container.</param>
        public OpcUaNodeGetHandleListPropertyPage(PropertyView propertyView, IPropertyContainer propertyContainer)
            : base(propertyView, propertyContainer)
        { }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Base setup must run before the pages are added.
            base.Initialize();

            // The data-access node is kept so that the status icon call can use it.
            DataAccessNode = AddPage(PageId.DataAccess, null, this.AddPageBodyDataAccess);

            // The block-parameter node is kept for its own status icon.
            BlockParameterNode = AddPage(PageId.BlockParameter, null, this.AddPageBodyBlockParameter);

            // Thirteen parameters in the order of the block-parameter controls: seven inputs, then
            // NodeStatusList and NodeHdls, then the four outputs.
            BlockParameters = new List<string>
                                  {
                                      BlockParameter.BlockParameterReq,
                                      BlockParameter.BlockParameterConnectionHdl,
                                      BlockParameter.BlockParameterNodeIDCount,
                                      BlockParameter.BlockParameterNodeIDs,
                                      BlockParameter.BlockParameterTimeout,
                                      BlockParameter.BlockParameterNamespaceIndexCount,
                                      BlockParameter.BlockParameterNamespaceIndexes,
                                      BlockParameter.BlockParameterNodeStatusList,
                                      BlockParameter.BlockParameterNodeHdls,
                                      BlockParameter.BlockParameterDone,
                                      BlockParameter.BlockParameterBusy,
                                      BlockParameter.BlockParameterError,
                                      BlockParameter.BlockParameterStatus
                                  };

            // The status icon for the data-access page, using the node assigned above.
            InitializeDataAccessStatusIcon(DataAccessNode);

            // The status icon for the block-parameter page. It must come after the AddPage call
            // that sets the node.
            this.InitializeBlockParameterStatusIcon(BlockParameterNode);
        }

        /// <summary>
        /// Adds the body of the page <see cref="Siemens.Automation.UI.Controls.PropertyViewControl.PageId.DataAccess" />.
        /// </summary>
        /// <param name="name">Name of the page.</param>
        public override void AddPageBodyDataAccess(string name)
        {
            #region ReadWriteList

            // The data-access section is built from the ReadWriteList ids, not the MethodList ids
            // used on the method pages.
            PropertyView.BeginSection(Section.ReadWriteList, new MultiLanguageString(Section.ReadWriteList, typeof(PropertyPage)));

            // One control unit pairs the read-write-list label with its combo box.
            PropertyView.BeginControlUnit();
            PropertyView.AddControl(ControlType.Label, Label.LabelReadWriteList,
                new ControlInfoParameters
                {
                    MultiLanguageText = new MultiLanguageString(Label.LabelReadWriteList, typeof(PropertyPage))
                });
            // Tagged with the read-write-list block parameter; the shared CreateDataAccessComboBox
            // delegate is passed for retrieving information.
            PropertyView.AddControl(ControlType.DataAccessComboBox, Control.ControlReadWriteList,
                new ControlInfoParameters
                {
                    Tag = BlockParameter.BlockParameterReadWriteList,
                    DelegateToRetrieveInformation = CreateDataAccessComboBox
                });
            PropertyView.EndControlUnit();

            PropertyView.EndSection();

            #endregion
        }

        /// <summary>
        /// Adds the body of the page <see cref="Siemens.Automation.UI.Controls.PropertyViewControl.PageId.BlockParameter" />.
        /// </summary>
        /// <param name="name">Name of the page.</param>
        public override void AddPageBodyBlockParameter(string name)
        {
            #region Inputs

            // Seven inputs. NodeIDCount comes before NodeIDs, and NamespaceIndexCount before
            // NamespaceIndexes. Unlike on the method-handle-list page, no extra text is passed to
            // NodeIDCount.
            PropertyView.BeginSection(Section.Inputs, new MultiLanguageString(PropertyPage.section_Inputs));
            this.AddStandardControl("REQ", controlType: ControlType.TextBox);
            this.AddStandardControl("ConnectionHdl", controlType: ControlType.TextBox);
            this.AddStandardControl("NodeIDCount", controlType: ControlType.TextBox);
            this.AddStandardControl("NodeIDs", controlType: ControlType.TextBox);
            this.AddStandardControl("Timeout", controlType: ControlType.TextBox);
            this.AddStandardControl("NamespaceIndexCount", controlType: ControlType.TextBox);
            this.AddStandardControl("NamespaceIndexes", controlType: ControlType.TextBox);
            PropertyView.EndSection();

            #endregion

            #region InputOutput

            // The in-out section holds NodeStatusList and NodeHdls, in their BlockParameters
            // order.
            PropertyView.BeginSection(Section.InputOutput, new MultiLanguageString(PropertyPage.section_InputOutput));
            this.AddStandardControl("NodeStatusList", controlType: ControlType.TextBox);
            this.AddStandardControl("NodeHdls", controlType: ControlType.TextBox);
            PropertyView.EndSection();

            #endregion

            #region Outputs

            // The four standard status outputs close the page.
            PropertyView.BeginSection(Section.Outputs, new MultiLanguageString(PropertyPage.section_Outputs));
            this.AddStandardControl("Done", controlType: ControlType.TextBox);
            this.AddStandardControl("Busy", controlType: ControlType.TextBox);
            this.AddStandardControl("Error", controlType: ControlType.TextBox);
            this.AddStandardControl("Status", controlType: ControlType.TextBox);
            PropertyView.EndSection();

            #endregion
        }
        #endregion
    }
}
