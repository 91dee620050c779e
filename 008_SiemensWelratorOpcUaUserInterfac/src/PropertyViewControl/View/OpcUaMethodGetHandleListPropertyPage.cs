/*
 * Builds two property pages for the OPC UA method-handle-list block. The data-access page has a
 * single method-list combo box. The block-parameter page has eight inputs, two in-out values
 * (StatusList and MethodHdls) and four outputs. Initialize adds both pages with AddPage and stores
 * their nodes in the inherited DataAccessNode and BlockParameterNode. It then fills
 * BlockParameters and sets up one status icon per node. The combo box is tagged with the
 * method-list parameter and gets CreateDataAccessComboBox as its information delegate.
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
    /// OPC UA MethodGetHandleList settings.
    /// </summary>
    internal class OpcUaMethodGetHandleListPropertyPage : OpcUaBlockPropertyPageBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the  <see cref="OpcUaMethodGetHandleListPropertyPage"/> class.
        /// </summary>
        /// <param name="propertyView">The property view.</param>
        /// <param name="propertyContainer">The property container.</param>
        public OpcUaMethodGetHandleListPropertyPage(PropertyView propertyView, IPropertyContainer propertyContainer)
            : base(propertyView, propertyContainer)
        { }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Runs the base setup before any page is added.
            base.Initialize();

            // The data-access page is created first, and its node is kept for
            // InitializeDataAccessStatusIcon.
            DataAccessNode = AddPage(PageId.DataAccess, null, this.AddPageBodyDataAccess);

            // The block-parameter page node is kept in BlockParameterNode for its own status icon.
            BlockParameterNode = AddPage(PageId.BlockParameter, null, this.AddPageBodyBlockParameter);

            // Fourteen parameters in the order of the controls on the block-parameter page: eight
            // inputs, then StatusList and MethodHdls, then Done, Busy, Error and Status.
            BlockParameters = new List<string>
                                  {
                                      BlockParameter.BlockParameterReq,
                                      BlockParameter.BlockParameterConnectionHdl,
                                      BlockParameter.BlockParameterNodeIDCount,
                                      BlockParameter.BlockParameterObjectNodeIDs,
                                      BlockParameter.BlockParameterMethodNodeIDs,
                                      BlockParameter.BlockParameterTimeout,
                                      BlockParameter.BlockParameterNamespaceIndexCount,
                                      BlockParameter.BlockParameterNamespaceIndexes,
                                      BlockParameter.BlockParameterStatusList,
                                      BlockParameter.BlockParameterMethodHdls,
                                      BlockParameter.BlockParameterDone,
                                      BlockParameter.BlockParameterBusy,
                                      BlockParameter.BlockParameterError,
                                      BlockParameter.BlockParameterStatus
                                  };

            // Uses DataAccessNode, which was assigned by the AddPage call above.
            this.InitializeDataAccessStatusIcon(DataAccessNode);

            // Same order rule for the block-parameter node: it has to be set before this call.
            this.InitializeBlockParameterStatusIcon(BlockParameterNode);
        }

        /// <summary>
        /// Adds the body of the page <see cref="Siemens.Automation.UI.Controls.PropertyViewControl.PageId.DataAccess" />.
        /// </summary>
        /// <param name="name">Name of the page.</param>
        public override void AddPageBodyDataAccess(string name)
        {
            #region MethodList

            // This page has only the method-list section; the method-call page adds a second
            // section for a single method.
            PropertyView.BeginSection(Section.MethodList, new MultiLanguageString(Section.MethodList, typeof(PropertyPage)));
            
            // The label and its combo box share one control unit, and that unit is closed before
            // the section ends.
            PropertyView.BeginControlUnit();
            PropertyView.AddControl(ControlType.Label, Label.LabelMethodList,
                new ControlInfoParameters
                {
                    MultiLanguageText = new MultiLanguageString(Label.LabelMethodList, typeof(PropertyPage))
                });
            // The Tag holds the method-list block parameter, and the information delegate is the
            // base member CreateDataAccessComboBox.
            PropertyView.AddControl(ControlType.DataAccessComboBox, Control.ControlMethodList,
                new ControlInfoParameters
                {
                    Tag = BlockParameter.BlockParameterMethodList,
                    DelegateToRetrieveInformation = CreateDataAccessComboBox
                });
            PropertyView.EndControlUnit();

            PropertyView.EndSection();

            #endregion
        }

        /// <summary>
        /// Adds the body of the page <see cref="Siemens.Automation.UI.Controls.PropertyViewControl.PageId.BlockParameter" />
        /// </summary>
        /// <param name="name">Name of the page.</param>
        public override void AddPageBodyBlockParameter(string name)
        {
            #region Inputs

            // Eight inputs, two of which are count fields: NodeIDCount and NamespaceIndexCount.
            // Each is placed just before the list it goes with.
            PropertyView.BeginSection(Section.Inputs, new MultiLanguageString(PropertyPage.section_Inputs));
            this.AddStandardControl("REQ", controlType: ControlType.TextBox);
            this.AddStandardControl("ConnectionHdl", controlType: ControlType.TextBox);
            // The only control on this page that gets an extra text argument, here "Methods".
            this.AddStandardControl("NodeIDCount", "Methods", controlType: ControlType.TextBox);
            this.AddStandardControl("ObjectNodeIDs", controlType: ControlType.TextBox);
            this.AddStandardControl("MethodNodeIDs", controlType: ControlType.TextBox);
            this.AddStandardControl("Timeout", controlType: ControlType.TextBox);
            this.AddStandardControl("NamespaceIndexCount", controlType: ControlType.TextBox);
            this.AddStandardControl("NamespaceIndexes", controlType: ControlType.TextBox);
            PropertyView.EndSection();

            #endregion

            #region InputOutput

            // The in-out section holds StatusList and MethodHdls, the last two entries before Done
            // in BlockParameters.
            PropertyView.BeginSection(Section.InputOutput, new MultiLanguageString(PropertyPage.section_InputOutput));
            this.AddStandardControl("StatusList", controlType: ControlType.TextBox);
            this.AddStandardControl("MethodHdls", controlType: ControlType.TextBox);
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
