/*
 * Builds the property page for the WRITE_LIST block as a data access page and a block parameter
 * page. It follows the READ_LIST layout but uses its own write list keys and tag, passes "Write"
 * instead of "Read", and has no TimeStamps parameter. Initialize adds both pages through the base
 * class with this class's body methods as delegates. It then stores the parameter tags and
 * initializes a status icon on each returned node.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    using System.Collections.Generic;

    using Siemens.Automation.UI.Controls;
    using Siemens.Automation.UI.Controls.PropertyViewControl;

    /// <summary>
    /// PropertyPage for WRITE_LIST block
    /// </summary>
    internal class OpcUaWriteListPropertyPage : OpcUaBlockPropertyPageBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcUaWriteListPropertyPage"/> class.
        /// </summary>
        /// <param name="propertyView">The hosting <see cref="PropertyView"/>.</param>
        public OpcUaWriteListPropertyPage(Automation.UI.Controls.PropertyViewControl.PropertyView propertyView, Automation.Basics.DataBinding.IPropertyContainer propertyContainer)
            : base(propertyView, propertyContainer)
        {
        }

        #endregion

        #region Override methods
        /// <summary>
        /// Initializes PropertyPage
        /// </summary>
        public override void Initialize()
        {
            // The base class is initialized before this class's pages are added.
            base.Initialize();

            // Both nodes are stored because the status icon calls at the end of Initialize take
            // them as arguments.
            this.DataAccessNode = AddPage("DataAccess", null, this.AddPageBodyDataAccess);
            this.BlockParameterNode = AddPage("BlockParameter", null, this.AddPageBodyBlockParameter);

            // There are twelve tags, one per parameter control on the block parameter page, in the
            // same order. It is the READ_LIST list without "tag_TimeStamps".
            this.BlockParameters = new List<string>
            {
                "tag_REQ",
                "tag_ConnectionHdl",
                "tag_NodeHdlCount",
                "tag_NodeHdls",                
                "tag_NodeAddInfos",
                "tag_Timeout",
                "tag_NodeStatusList",
                "tag_Variable",
                "tag_Done",
                "tag_Busy",
                "tag_Error",
                "tag_Status"
            };

            // Initializes the status icons.
            this.InitializeDataAccessStatusIcon(this.DataAccessNode);
            // This call must stay after the AddPage calls that assign BlockParameterNode, or it
            // would receive the earlier property value.
            this.InitializeBlockParameterStatusIcon(this.BlockParameterNode);
        }

        /// <summary>
        /// Adds the body of the data access
        /// </summary>
        /// <param name="name">Name of the page</param>
        public override void AddPageBodyDataAccess(string name)
        {
            // The section and label captions come from resource keys resolved against the
            // PropertyPage resource type. The control unit and section opened here are closed in
            // reverse order at the end.
            this.PropertyView.BeginSection("section_WriteList", new Automation.Basics.MultiLanguageString("section_WriteList", typeof(Siemens.Welrator.OpcUa.Resources.PropertyPage)));
            this.PropertyView.BeginControlUnit(false);
            this.PropertyView.AddControl(ControlType.Label, "label_WriteList", new ControlInfoParameters() { MultiLanguageText = new Automation.Basics.MultiLanguageString("label_WriteList", typeof(Siemens.Welrator.OpcUa.Resources.PropertyPage)) });
            // The combo box dialog takes its contents from the base class's
            // CreateDataAccessComboBox and binds under "tag_WriteList", which is not among the
            // block parameter tags.
            this.PropertyView.AddControl(ControlType.ComboBoxDialog, "control_WriteList", new ControlInfoParameters() { Tag = "tag_WriteList", DelegateToRetrieveInformation = this.CreateDataAccessComboBox});
            this.PropertyView.EndControlUnit();
            this.PropertyView.EndSection();
        }

        /// <summary>
        /// Adds PageBodyBlockParameter
        /// </summary>
        /// <param name="name">Name of the page</param>
        public override void AddPageBodyBlockParameter(string name)
        {
            // Add Inputs section          
            this.PropertyView.BeginSection("section_Inputs", new Automation.Basics.MultiLanguageString(Siemens.Welrator.OpcUa.Resources.PropertyPage.section_Inputs));
            // All parameters are text boxes added with identical flags. Only NodeHdlCount and
            // Variable pass the extra argument, "Write" here.
            this.AddStandardControl("REQ", null, ControlType.TextBox, true, true);
            this.AddStandardControl("ConnectionHdl", null, ControlType.TextBox, true, true);
            this.AddStandardControl("NodeHdlCount", "Write", ControlType.TextBox, true, true);
            this.AddStandardControl("NodeHdls", null, ControlType.TextBox, true, true);
            this.AddStandardControl("NodeAddInfos", null, ControlType.TextBox, true, true);
            this.AddStandardControl("Timeout", null, ControlType.TextBox, true, true);
            this.PropertyView.EndSection();

            // Add Inputs / Outputs section
            this.PropertyView.BeginSection("section_InputOutput", new Automation.Basics.MultiLanguageString(Siemens.Welrator.OpcUa.Resources.PropertyPage.section_InputOutput));
            // This section holds just NodeStatusList and Variable, because the write block has no
            // TimeStamps parameter.
            this.AddStandardControl("NodeStatusList", null, ControlType.TextBox, true, true);
            this.AddStandardControl("Variable", "Write", ControlType.TextBox, true, true);
            this.PropertyView.EndSection();

            // Add Outputs section
            this.PropertyView.BeginSection("section_Outputs", new Automation.Basics.MultiLanguageString(Siemens.Welrator.OpcUa.Resources.PropertyPage.section_Outputs));
            // The four status outputs close the page, matching the last four entries of
            // BlockParameters.
            this.AddStandardControl("Done", null, ControlType.TextBox, true, true);
            this.AddStandardControl("Busy", null, ControlType.TextBox, true, true);
            this.AddStandardControl("Error", null, ControlType.TextBox, true, true);
            this.AddStandardControl("Status", null, ControlType.TextBox, true, true);
            this.PropertyView.EndSection();
        }
        #endregion
    }
}
