/*
 * Builds two property pages for the OPC UA node-handle release block. The data-access page has a
 * read-write-list combo box. The block-parameter page has five inputs, a NodeStatusList in-out
 * value and four outputs. Initialize adds both pages with AddPage, keeps their nodes in the
 * inherited node members, fills BlockParameters and sets up a status icon for each page. The
 * structure mirrors the method-handle release page, with NodeHdlCount, NodeHdls and NodeStatusList
 * in place of MethodHdlCount, MethodHdls and StatusList.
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
    /// OPC UA NodeReleaseHandleList settings.
    /// </summary>
    internal class OpcUaNodeReleaseHandleListPropertyPage : OpcUaBlockPropertyPageBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the  <see cref="OpcUaNodeReleaseHandleListPropertyPage"/> class.
        /// </summary>
        /// <param name="propertyView">The property view.</param>
        /// <param name="propertyContainer">The property container.</param>
        public OpcUaNodeReleaseHandleListPropertyPage(PropertyView propertyView, IPropertyContainer propertyContainer)
            : base(propertyView, propertyContainer)
        { }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Runs the base setup first, since the rest of the method uses inherited members.
            base.Initialize();

            // The data-access node is stored for the status icon call below.
            DataAccessNode = AddPage(PageId.DataAccess, null, this.AddPageBodyDataAccess);

            // The block-parameter node is stored for its own status icon.
            BlockParameterNode = AddPage(PageId.BlockParameter, null, this.AddPageBodyBlockParameter);

            // Ten parameters, matching the block-parameter controls in order: five inputs,
            // NodeStatusList, then the four outputs.
            BlockParameters = new List<string>()
                                  {
                                      BlockParameter.BlockParameterReq, BlockParameter.BlockParameterConnectionHdl, BlockParameter.BlockParameterNodeHdlCount,
                                      BlockParameter.BlockParameterNodeHdls, BlockParameter.BlockParameterTimeout,
                                      BlockParameter.BlockParameterNodeStatusList, BlockParameter.BlockParameterDone,
                                      BlockParameter.BlockParameterBusy, BlockParameter.BlockParameterError,
                                      BlockParameter.BlockParameterStatus
                                  };

            // Uses DataAccessNode, so it must follow the AddPage call that sets it.
            InitializeDataAccessStatusIcon(DataAccessNode);

            // The last step of Initialize; it needs BlockParameterNode to be set already.
            this.InitializeBlockParameterStatusIcon(BlockParameterNode);
        }

        /// <summary>
        /// Adds the body of the page <see cref="Siemens.Automation.UI.Controls.PropertyViewControl.PageId.DataAccess" />.
        /// </summary>
        /// <param name="name">Name of the page.</param>
        public override void AddPageBodyDataAccess(string name)
        {
            #region ReadWriteList

            // Same read-write-list section as on the node-handle-list page; the heading comes from
            // the section id and the PropertyPage resource type.
            PropertyView.BeginSection(Section.ReadWriteList, new MultiLanguageString(Section.ReadWriteList, typeof(PropertyPage)));

            // The label and the combo box are grouped in one control unit, which is closed before
            // the section ends.
            PropertyView.BeginControlUnit();
            PropertyView.AddControl(ControlType.Label, Label.LabelReadWriteList,
                new ControlInfoParameters
                {
                    MultiLanguageText = new MultiLanguageString(Label.LabelReadWriteList, typeof(PropertyPage))
                });
            // Tagged with the read-write-list parameter and given CreateDataAccessComboBox as its
            // information delegate.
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

            // Five inputs: REQ, ConnectionHdl, NodeHdlCount, NodeHdls and Timeout.
            PropertyView.BeginSection(Section.Inputs, new MultiLanguageString(PropertyPage.section_Inputs));
            this.AddStandardControl("REQ", controlType: ControlType.TextBox);
            this.AddStandardControl("ConnectionHdl", controlType: ControlType.TextBox);
            // Only this control gets the extra text "Release", just as MethodHdlCount does on the
            // method release page.
            this.AddStandardControl("NodeHdlCount", "Release", controlType: ControlType.TextBox);
            this.AddStandardControl("NodeHdls", controlType: ControlType.TextBox);
            this.AddStandardControl("Timeout", controlType: ControlType.TextBox);
            PropertyView.EndSection();

            #endregion

            #region InputOutput

            // NodeStatusList is the only in-out value on this page.
            PropertyView.BeginSection(Section.InputOutput, new MultiLanguageString(PropertyPage.section_InputOutput));
            this.AddStandardControl("NodeStatusList", controlType: ControlType.TextBox);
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
