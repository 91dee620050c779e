/*
 * Builds the property page for the OPC UA namespace-index-list block: a single block-parameter
 * page with five inputs, two in-out values (StatusList and NamespaceIndexes) and four outputs. No
 * data-access page is added, so only BlockParameterNode is set and only the block-parameter status
 * icon is set up. Initialize registers AddPageBodyBlockParameter as the page body, fills the
 * inherited BlockParameters list and then sets up the icon.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Welrator.OpcUa.Resources;
using Section = OmServices.Section;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    /// <summary>
    /// OPC UA NamespaceGetIndexList settings.
    /// </summary>
    internal class OpcUaNamespaceGetIndexListPropertyPage : OpcUaBlockPropertyPageBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the  <see cref="OpcUaNamespaceGetIndexListPropertyPage"/> class.
        /// </summary>
        /// <param name="propertyView">The property view.</param>
        /// <param name="propertyContainer">The property container.</param>
        public OpcUaNamespaceGetIndexListPropertyPage(PropertyView propertyView, IPropertyContainer propertyContainer)
            : base(propertyView, propertyContainer)
        { }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Base setup runs first; the calls after it use inherited members.
            base.Initialize();

            // Only one page is added here, so only this node is stored.
            BlockParameterNode = AddPage(PageId.BlockParameter, null, this.AddPageBodyBlockParameter);

            // Eleven parameters in the same order as the controls: five inputs, then StatusList
            // and NamespaceIndexes, then the four outputs.
            BlockParameters = new List<string>
                              {
                                  BlockParameter.BlockParameterReq,
                                  BlockParameter.BlockParameterConnectionHdl,
                                  BlockParameter.BlockParameterNamespaceUrisCount,
                                  BlockParameter.BlockParameterNamespaceUris,
                                  BlockParameter.BlockParameterTimeout,
                                  BlockParameter.BlockParameterStatusList,
                                  BlockParameter.BlockParameterNamespaceIndexes,
                                  BlockParameter.BlockParameterDone,
                                  BlockParameter.BlockParameterBusy,
                                  BlockParameter.BlockParameterError,
                                  BlockParameter.BlockParameterStatus
                              };

            // Needs BlockParameterNode, so it stays after the AddPage call. There is no
            // data-access status icon because no such page exists on this block.
            this.InitializeBlockParameterStatusIcon(BlockParameterNode);
        }

        /// <summary>
        /// Adds the body of the page <see cref="Siemens.Automation.UI.Controls.PropertyViewControl.PageId.BlockParameter" />
        /// </summary>
        /// <param name="name">Name of the page.</param>
        public override void AddPageBodyBlockParameter(string name)
        {
            #region Inputs

            // NamespaceUrisCount is placed directly before the NamespaceUris list it goes with.
            PropertyView.BeginSection(Section.Inputs, new MultiLanguageString(PropertyPage.section_Inputs));
            this.AddStandardControl("REQ", controlType: ControlType.TextBox);
            this.AddStandardControl("ConnectionHdl", controlType: ControlType.TextBox);
            this.AddStandardControl("NamespaceUrisCount", controlType: ControlType.TextBox);
            this.AddStandardControl("NamespaceUris", controlType: ControlType.TextBox);
            this.AddStandardControl("Timeout", controlType: ControlType.TextBox);
            PropertyView.EndSection();

            #endregion

            #region InputOutput

            // NamespaceIndexes is an in-out value on this page, while the handle-list pages show
            // it as an input.
            PropertyView.BeginSection(Section.InputOutput, new MultiLanguageString(PropertyPage.section_InputOutput));
            this.AddStandardControl("StatusList", controlType: ControlType.TextBox);
            this.AddStandardControl("NamespaceIndexes", controlType: ControlType.TextBox);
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
