/*
 * Builds the property page for the READ_LIST block as two pages: a data access page and a block
 * parameter page. Initialize registers both pages with the base class, handing each one of this
 * class's body methods as a delegate. It then records the block parameter tags and sets up a
 * status icon on each page node. The data access body shows a label and a combo box dialog filled
 * by the base class's CreateDataAccessComboBox. The block parameter body lays out the block's
 * parameters as text boxes, grouped into inputs, in/out and outputs.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    using System.Collections.Generic;

    using Siemens.Automation.UI.Controls;
    using Siemens.Automation.UI.Controls.PropertyViewControl;

    /// <summary>
    /// PropertyPage for READ_LIST block
    /// </summary>
    internal class OpcUaReadListPropertyPage : OpcUaBlockPropertyPageBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcUaReadListPropertyPage"/> class.
        /// </summary>
        /// <param name="propertyView">The hosting <see cref="PropertyView"/>.</param>
        public OpcUaReadListPropertyPage(Automation.UI.Controls.PropertyViewControl.PropertyView propertyView, Automation.Basics.DataBinding.IPropertyContainer propertyContainer)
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
            // The base initialization runs first, before this class adds any page.
            base.Initialize();

            // The returned nodes are kept in properties because the status icon setup at the end
            // of this method receives them, so these calls must come before it.
            this.DataAccessNode = AddPage("DataAccess", null, this.AddPageBodyDataAccess);
            this.BlockParameterNode = AddPage("BlockParameter", null, this.AddPageBodyBlockParameter);

            // There are thirteen entries, each a parameter from the block parameter page with a
            // "tag_" prefix, in the same order as its controls. TimeStamps is here but not in the
            // WRITE_LIST list, and the combo box tag "tag_ReadList" is not part of this list.
            this.BlockParameters = new List<string> 
            {
                "tag_REQ",
                "tag_ConnectionHdl",
                "tag_NodeHdlCount",
                "tag_NodeHdls",                
                "tag_NodeAddInfos",
                "tag_Timeout",
                "tag_NodeStatusList",
                "tag_TimeStamps",
                "tag_Variable",
                "tag_Done",
                "tag_Busy",
                "tag_Error",
                "tag_Status"
            };

            // Initializes the status icons.
            this.InitializeDataAccessStatusIcon(this.DataAccessNode);
            // Both nodes are passed only after AddPage assigned them above; moving these calls
            // earlier would hand over whatever the properties held before.
            this.InitializeBlockParameterStatusIcon(this.BlockParameterNode);
        }

        /// <summary>
        /// Adds PageBodyDataAccess
        /// </summary>
        /// <param name="name">Name of the page</param>
        public override void AddPageBodyDataAccess(string name)
        {
            // The caption is built from a resource key plus the resource type, unlike the block
            // parameter sections, which take the resource property value directly. Each Begin call
            // below is closed by its matching End call in reverse order.
            this.PropertyView.BeginSection("section_ReadList", new Automation.Basics.MultiLanguageString("section_ReadList", typeof(Siemens.Welrator.OpcUa.Resources.PropertyPage)));
            this.PropertyView.BeginControlUnit(false);
            this.PropertyView.AddControl(ControlType.Label, "label_ReadList", new ControlInfoParameters() { MultiLanguageText = new Automation.Basics.MultiLanguageString("label_ReadList", typeof(Siemens.Welrator.OpcUa.Resources.PropertyPage)) });
            // The combo box gets its entries through the base class's CreateDataAccessComboBox
            // delegate, bound under its own tag.
            this.PropertyView.AddControl(ControlType.ComboBoxDialog, "control_ReadList", new ControlInfoParameters() { Tag = "tag_ReadList", DelegateToRetrieveInformation = this.CreateDataAccessComboBox});
            this.PropertyView.EndControlUnit();
            this.PropertyView.EndSection();
        }

        /// <summary>
        /// Adds the PageBody BlockParameter
        /// </summary>
        /// <param name="name">Name of the page</param>
        public override void AddPageBodyBlockParameter(string name)
        {
            // Add Inputs section
            this.PropertyView.BeginSection("section_Inputs", new Automation.Basics.MultiLanguageString(Siemens.Welrator.OpcUa.Resources.PropertyPage.section_Inputs));
            // Every parameter is a text box with the same two flags. Only NodeHdlCount and
            // Variable pass a second argument, "Read", where the WRITE_LIST page passes "Write".
            this.AddStandardControl("REQ", null, ControlType.TextBox, true, true);
            this.AddStandardControl("ConnectionHdl", null, ControlType.TextBox, true, true);
            this.AddStandardControl("NodeHdlCount", "Read", ControlType.TextBox, true, true);
            this.AddStandardControl("NodeHdls", null, ControlType.TextBox, true, true);
            this.AddStandardControl("NodeAddInfos", null, ControlType.TextBox, true, true);
            this.AddStandardControl("Timeout", null, ControlType.TextBox, true, true);
            this.PropertyView.EndSection();

            // Add Inputs / Outputs section
            this.PropertyView.BeginSection("section_InputOutput", new Automation.Basics.MultiLanguageString(Siemens.Welrator.OpcUa.Resources.PropertyPage.section_InputOutput));
            // TimeStamps makes this in/out section three controls long; the WRITE_LIST page has
            // only NodeStatusList and Variable here.
            this.AddStandardControl("NodeStatusList", null, ControlType.TextBox, true, true);
            this.AddStandardControl("TimeStamps", null, ControlType.TextBox, true, true);
            this.AddStandardControl("Variable", "Read", ControlType.TextBox, true, true);
            this.PropertyView.EndSection();

            // Add Outputs section
            this.PropertyView.BeginSection("section_Outputs", new Automation.Basics.MultiLanguageString(Siemens.Welrator.OpcUa.Resources.PropertyPage.section_Outputs));
            // Outputs come last; each section is ended before the next one begins.
            this.AddStandardControl("Done", null, ControlType.TextBox, true, true);
            this.AddStandardControl("Busy", null, ControlType.TextBox, true, true);
            this.AddStandardControl("Error", null, ControlType.TextBox, true, true);
            this.AddStandardControl("Status", null, ControlType.TextBox, true, true);
            this.PropertyView.EndSection();
        }
        #endregion

    }
}
