/*
 * Builds two property pages for the OPC UA method-handle release block. The data-access page has a
 * method-list combo box. The block-parameter page has five inputs, a StatusList in-out value and
 * four outputs. Initialize adds both pages with AddPage, keeps their nodes in the inherited node
 * members, fills BlockParameters and then sets up the status icons. The layout follows the
 * method-handle-list page, but MethodHdls moves from the in-out section to the inputs, and
 * MethodHdlCount is added as an input.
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
    /// OPC UA MethodReleaseHandleList settings.
    /// </summary>
    internal class OpcUaMethodReleaseHandleListPropertyPage : OpcUaBlockPropertyPageBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the  <see cref="OpcUaMethodReleaseHandleListPropertyPage"/> class.
        /// </summary>
        /// <param name="propertyView">The property view.</param>
        /// <param name="propertyContainer">The property container.</param>
        public OpcUaMethodReleaseHandleListPropertyPage(PropertyView propertyView, IPropertyContainer propertyContainer)
            : base(propertyView, propertyContainer)
        { }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Base setup runs first, because everything below uses base members.
            base.Initialize();

            // Stores the data-access page node. InitializeDataAccessStatusIcon needs it later.
            DataAccessNode = AddPage(PageId.DataAccess, null, this.AddPageBodyDataAccess);

            // Stores the block-parameter page node for InitializeBlockParameterStatusIcon.
            BlockParameterNode = AddPage(PageId.BlockParameter, null, this.AddPageBodyBlockParameter);

            // Ten parameters, matching the controls added by AddPageBodyBlockParameter in the same
            // order: five inputs, StatusList, then the four outputs.
            BlockParameters = new List<string>()
                                  {
                                      BlockParameter.BlockParameterReq, BlockParameter.BlockParameterConnectionHdl, BlockParameter.BlockParameterMethodHdlCount,
                                      BlockParameter.BlockParameterMethodHdls, BlockParameter.BlockParameterTimeout,
                                      BlockParameter.BlockParameterStatusList, BlockParameter.BlockParameterDone,
                                      BlockParameter.BlockParameterBusy, BlockParameter.BlockParameterError,
                                      BlockParameter.BlockParameterStatus
                                  };

            // Runs after both AddPage calls so that the node it is given has already been set.
            this.InitializeDataAccessStatusIcon(DataAccessNode);

            this.InitializeBlockParameterStatusIcon(BlockParameterNode);            
        }

        /// <summary>
        /// Adds the body of the page <see cref="Siemens.Automation.UI.Controls.PropertyViewControl.PageId.DataAccess"/>.
        /// </summary>
        /// <param name="name">Name of the page.</param>
        public override void AddPageBodyDataAccess(string name)
        {
            #region MethodList

            // Same method-list section as on the other method pages: the heading comes from the
            // section id and the PropertyPage resource type.
            PropertyView.BeginSection(Section.MethodList, new MultiLanguageString(Section.MethodList, typeof(PropertyPage)));

            // The control unit groups the label with the combo box that follows it.
            PropertyView.BeginControlUnit();
            PropertyView.AddControl(ControlType.Label, Label.LabelMethodList,
                new ControlInfoParameters
                    {
                        MultiLanguageText = new MultiLanguageString(Label.LabelMethodList, typeof(PropertyPage))
                    });
            // Tagged with the method-list parameter; the base's CreateDataAccessComboBox is given
            // as the delegate for its information.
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
        /// Adds the body of the page <see cref="Siemens.Automation.UI.Controls.PropertyViewControl.PageId.BlockParameter"/>.
        /// </summary>
        /// <param name="name">The name of the page.</param>
        public override void AddPageBodyBlockParameter(string name)
        {
            #region Inputs
            // Five inputs: REQ, ConnectionHdl, MethodHdlCount, MethodHdls and Timeout.
            PropertyView.BeginSection(Section.Inputs, new MultiLanguageString(PropertyPage.section_Inputs));
            this.AddStandardControl("REQ", controlType: ControlType.TextBox);
            this.AddStandardControl("ConnectionHdl", controlType: ControlType.TextBox);
            // Only this control gets the extra text, "Release".
            this.AddStandardControl("MethodHdlCount", "Release", controlType: ControlType.TextBox);
            this.AddStandardControl("MethodHdls", controlType: ControlType.TextBox);
            this.AddStandardControl("Timeout", controlType: ControlType.TextBox);
            PropertyView.EndSection();

            #endregion

            #region InputOutput
            // StatusList is the only in-out value on this page.
            PropertyView.BeginSection(Section.InputOutput, new MultiLanguageString(PropertyPage.section_InputOutput));
            this.AddStandardControl("StatusList", controlType: ControlType.TextBox);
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
