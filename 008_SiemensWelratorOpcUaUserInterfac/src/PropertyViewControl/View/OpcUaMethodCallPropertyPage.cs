/*
 * Builds two property pages for the OPC UA method-call block. The first is a data-access page with
 * two combo boxes, one for the method list and one for the method. The second is a block-parameter
 * page split into inputs, in-out values and outputs. Initialize adds both pages through AddPage,
 * passing each body method as a delegate, and keeps the returned nodes in the inherited
 * DataAccessNode and BlockParameterNode members. It then fills BlockParameters and sets up a
 * status icon for each node. Both combo boxes get CreateDataAccessComboBox as their information
 * delegate, and each is tagged with the block parameter it belongs to.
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
    /// OPC UA MethodCall settings.
    /// </summary>
    internal class OpcUaMethodCallPropertyPage : OpcUaBlockPropertyPageBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the  <see cref="OpcUaMethodCallPropertyPage"/> class.
        /// </summary>
        /// <param name="propertyView">The property view.</param>
        /// <param name="propertyContainer">The property container.</param>
        public OpcUaMethodCallPropertyPage(PropertyView propertyView, IPropertyContainer propertyContainer)
            : base(propertyView, propertyContainer)
        { }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Base setup runs before any page is added, since the rest of this method uses base
            // members.
            base.Initialize();

            // The data-access page is added before the block-parameter page. Its node goes into
            // DataAccessNode, which the status icon call further down uses.
            DataAccessNode = AddPage(PageId.DataAccess, null, this.AddPageBodyDataAccess);

            // Adds the second page, which is filled by AddPageBodyBlockParameter. Its node is kept
            // for the block-parameter status icon.
            BlockParameterNode = AddPage(PageId.BlockParameter, null, this.AddPageBodyBlockParameter);

            // Eleven parameters, in the order of the controls on the block-parameter page: four
            // inputs, then MethodResult, InputArguments and OutputArguments, then the four
            // outputs. The method-list and method parameters used as tags on the data-access page
            // are not part of this list.
            BlockParameters = new List<string>
                                  {
                                      BlockParameter.BlockParameterReq,
                                      BlockParameter.BlockParameterConnectionHdl,
                                      BlockParameter.BlockParameterMethodHdl,
                                      BlockParameter.BlockParameterTimeout,
                                      BlockParameter.BlockParameterMethodResult,
                                      BlockParameter.BlockParameterInputArguments,
                                      BlockParameter.BlockParameterOutputArguments,
                                      BlockParameter.BlockParameterDone,
                                      BlockParameter.BlockParameterBusy,
                                      BlockParameter.BlockParameterError,
                                      BlockParameter.BlockParameterStatus
                                  };

            // Each status icon call takes the node of its own page, so both calls have to follow
            // the AddPage calls that set those nodes.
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

            // The heading text is built from the section id and the PropertyPage resource type,
            // not from a resource property as the block-parameter sections are.
            PropertyView.BeginSection(Section.MethodList, new MultiLanguageString(Section.MethodList, typeof(PropertyPage)));

            // A label and a combo box are placed inside one control unit; EndControlUnit closes
            // the unit before EndSection closes the section.
            PropertyView.BeginControlUnit();
            PropertyView.AddControl(ControlType.Label, Label.LabelMethodList,
                new ControlInfoParameters
                    {
                        MultiLanguageText = new MultiLanguageString(Label.LabelMethodList, typeof(PropertyPage))
                    });
            // The Tag ties this combo box to the method-list block parameter. The shared
            // CreateDataAccessComboBox delegate is what the control gets for retrieving its
            // information.
            PropertyView.AddControl(ControlType.DataAccessComboBox, Control.ControlMethodList,
                new ControlInfoParameters
                    {
                        Tag = BlockParameter.BlockParameterMethodList,
                        DelegateToRetrieveInformation = CreateDataAccessComboBox
                    });
            PropertyView.EndControlUnit();

            PropertyView.EndSection();

            #endregion
            
            #region Method

            // A second section follows the same label-plus-combo-box pattern, this time for a
            // single method.
            PropertyView.BeginSection(Section.Method, new MultiLanguageString(Section.Method, typeof(PropertyPage)));

            PropertyView.BeginControlUnit();
            PropertyView.AddControl(ControlType.Label, Label.LabelMethod,
                new ControlInfoParameters
                    {
                        MultiLanguageText = new MultiLanguageString(Label.LabelMethod, typeof(PropertyPage))
                    });
            // Differs from the method-list combo box only in its control id and its Tag, which
            // here is BlockParameterMethod.
            PropertyView.AddControl(ControlType.DataAccessComboBox, Control.ControlMethod,
                new ControlInfoParameters
                    {
                        Tag = BlockParameter.BlockParameterMethod,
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

            // Unlike the connect and disconnect pages, no extra text is passed to REQ here.
            PropertyView.BeginSection(Section.Inputs, new MultiLanguageString(PropertyPage.section_Inputs));
            this.AddStandardControl("REQ", controlType: ControlType.TextBox);
            this.AddStandardControl("ConnectionHdl", controlType: ControlType.TextBox);
            this.AddStandardControl("MethodHdl", controlType: ControlType.TextBox);
            this.AddStandardControl("Timeout", controlType: ControlType.TextBox);
            PropertyView.EndSection();

            #endregion

            #region InputOutput

            // The in-out section holds MethodResult, InputArguments and OutputArguments, in the
            // same order they have in BlockParameters.
            PropertyView.BeginSection(Section.InputOutput, new MultiLanguageString(PropertyPage.section_InputOutput));
            this.AddStandardControl("MethodResult", controlType: ControlType.TextBox);
            this.AddStandardControl("InputArguments", controlType: ControlType.TextBox);
            this.AddStandardControl("OutputArguments", controlType: ControlType.TextBox);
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
