/*
 * Builds the property page for the OPC UA disconnect block: one block-parameter page with inputs
 * REQ, ConnectionHdl and Timeout and outputs Done, Busy, Error and Status. Initialize creates the
 * page through AddPage and hands it AddPageBodyBlockParameter as the body builder. It then sets
 * the inherited BlockParameters list and the status icon for the page node it got back.
 * ConnectionHdl is an input here, while the connect page shows it as an output.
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
    /// OPC UA Disconnect settings.
    /// </summary>
    internal class OpcUaDisconnectPropertyPage : OpcUaBlockPropertyPageBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the  <see cref="OpcUaDisconnectPropertyPage"/> class.
        /// </summary>
        /// <param name="propertyView">The property view.</param>
        /// <param name="propertyContainer">The property container.</param>
        public OpcUaDisconnectPropertyPage(PropertyView propertyView, IPropertyContainer propertyContainer)
            : base(propertyView, propertyContainer)
        { }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The base setup has to run first, because the steps below rely on base members.
            base.Initialize();

            // The returned node is kept in BlockParameterNode and passed on to the status icon
            // call at the end of Initialize.
            BlockParameterNode = AddPage(PageId.BlockParameter, null, this.AddPageBodyBlockParameter);

            // Seven parameters are listed, matching the three inputs and four outputs added by
            // AddPageBodyBlockParameter, in the same order.
            BlockParameters = new List<string>
                                  {
                                      BlockParameter.BlockParameterReq, BlockParameter.BlockParameterConnectionHdl,
                                      BlockParameter.BlockParameterTimeout,
                                      BlockParameter.BlockParameterDone,
                                      BlockParameter.BlockParameterBusy,
                                      BlockParameter.BlockParameterError,
                                      BlockParameter.BlockParameterStatus
                                  };

            // This depends on BlockParameterNode, which AddPage assigned above.
            this.InitializeBlockParameterStatusIcon(BlockParameterNode);
        }

        /// <summary>
        /// Adds the body of the page <see cref="Siemens.Automation.UI.Controls.PropertyViewControl.PageId.BlockParameter" />.
        /// </summary>
        /// <param name="name">Name of the page.</param>
        public override void AddPageBodyBlockParameter(string name)
        {
            // Passed as extra text to the REQ control only.
            const string identTextDisconnect = "Disconnect";

            #region Inputs

            // Opens the inputs section. The three controls added before EndSection belong to it.
            PropertyView.BeginSection(Section.Inputs, new MultiLanguageString(PropertyPage.section_Inputs));
            this.AddStandardControl("REQ", identTextDisconnect, controlType: ControlType.TextBox);
            this.AddStandardControl("ConnectionHdl", controlType: ControlType.TextBox);
            this.AddStandardControl("Timeout", controlType: ControlType.TextBox);
            PropertyView.EndSection();

            #endregion

            #region Outputs

            // Same four outputs as the connect page, but without ConnectionHdl.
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
