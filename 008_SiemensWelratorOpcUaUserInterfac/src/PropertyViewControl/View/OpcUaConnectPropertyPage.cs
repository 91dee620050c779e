/*
 * Builds the property pages for the OPC UA connect block: one block-parameter page whose inputs
 * are REQ, ServerEndpointUrl, SessionConnectInfo and Timeout, and whose outputs are Done, Busy,
 * Error, Status and ConnectionHdl. Initialize registers the page with AddPage, passing
 * AddPageBodyBlockParameter as the delegate that fills it. It then fills the inherited
 * BlockParameters list and sets up the page's status icon. The page node and the parameter list
 * are stored in members of OpcUaBlockPropertyPageBase, and the control helpers used here come from
 * that base class.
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
    /// OPC UA Connect settings.
    /// </summary>
    internal class OpcUaConnectPropertyPage : OpcUaBlockPropertyPageBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the  <see cref="OpcUaConnectPropertyPage"/> class.
        /// </summary>
        /// <param name="propertyView">The property view.</param>
        /// <param name="propertyContainer">The property container.</param>
        public OpcUaConnectPropertyPage(PropertyView propertyView, IPropertyContainer propertyContainer)
            : base(propertyView, propertyContainer)
        { }

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Runs the base setup first; every later step uses base members such as AddPage,
            // BlockParameterNode and BlockParameters.
            base.Initialize();
            
            // AddPage receives the page id, a null second argument and this page's body method as
            // a delegate. The node it returns is stored so the status icon step can use it.
            BlockParameterNode = AddPage(PageId.BlockParameter, null, this.AddPageBodyBlockParameter);

            // Lists the nine parameters in the same order as the controls in
            // AddPageBodyBlockParameter: the four inputs, then Done, Busy, Error, Status and
            // finally ConnectionHdl.
            BlockParameters = new List<string>
                                  {
                                      BlockParameter.BlockParameterReq,
                                      BlockParameter.BlockParameterServerEndpointUrl,
                                      BlockParameter.BlockParameterSessionConnectInfo,
                                      BlockParameter.BlockParameterTimeout,
                                      BlockParameter.BlockParameterDone,
                                      BlockParameter.BlockParameterBusy,
                                      BlockParameter.BlockParameterError,
                                      BlockParameter.BlockParameterStatus,
                                      BlockParameter.BlockParameterConnectionHdl
                                  };

            // Takes the node assigned above, so this call has to come after AddPage.
            this.InitializeBlockParameterStatusIcon(BlockParameterNode);
        }

        /// <summary>
        /// Adds the body of the page <see cref="Siemens.Automation.UI.Controls.PropertyViewControl.PageId.BlockParameter" />.
        /// </summary>
        /// <param name="name">Name of the page.</param>
        public override void AddPageBodyBlockParameter(string name)
        {
            // This extra text is passed only to the REQ and ConnectionHdl controls; the other
            // seven controls are added without it.
            const string identTextConnect = "Connect";

            #region Inputs

            // Each BeginSection is closed by EndSection before the next section opens, and the
            // controls added in between belong to it. Here that is the four input text boxes.
            PropertyView.BeginSection(Section.Inputs, new MultiLanguageString(PropertyPage.section_Inputs));
            this.AddStandardControl("REQ", identTextConnect, controlType: ControlType.TextBox);
            this.AddStandardControl("ServerEndpointUrl", controlType: ControlType.TextBox);
            this.AddStandardControl("SessionConnectInfo", controlType: ControlType.TextBox);
            this.AddStandardControl("Timeout", controlType: ControlType.TextBox);
            PropertyView.EndSection();

            #endregion

            #region Outputs

            // In this section ConnectionHdl comes after the four status outputs, which is also its
            // position in BlockParameters.
            PropertyView.BeginSection(Section.Outputs, new MultiLanguageString(PropertyPage.section_Outputs));
            this.AddStandardControl("Done", controlType: ControlType.TextBox);
            this.AddStandardControl("Busy", controlType: ControlType.TextBox);
            this.AddStandardControl("Error", controlType: ControlType.TextBox);
            this.AddStandardControl("Status", controlType: ControlType.TextBox);
            this.AddStandardControl("ConnectionHdl", identTextConnect, controlType: ControlType.TextBox);
            PropertyView.EndSection();

            #endregion
        }
        #endregion
    }
}
