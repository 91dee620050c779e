/*
 * Panel with one text box for the new server interface name that forwards what the user types to
 * the parent control. Each text change sets the parent's ServerInterfaceName and asks the parent
 * to re-evaluate its buttons. Each key release also stores the text as UserEnteredName.
 */
using System;
using JetBrains.Annotations;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.BusinessLogic;

#pragma warning disable 0419 // Ignoring the warning because 'CSharpInspectionCode' is not using compiler, but resharper.

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
    /// <summary>
    /// Panel for entering the name of a new server interface
    /// </summary>
    internal class NewServerInterfacePanelName : Siemens.Automation.UI.Controls.Panel
    {
        /// <summary>
        /// Parent that receives the name and decides the button state.
        /// </summary>
        private readonly IParentControl m_ParentControl;
     
        #region Constructor

        //----------------------------------------------------------------
        // Constructor
        //----------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public NewServerInterfacePanelName(IParentControl parentControl)
        {

            m_ParentControl = parentControl;

            InitializeComponent();
            UIHelper.ApplyFix(Controls);

            InitControlTexts();
        }
        #endregion

        #region TextBoxName

        private void TextBoxName_KeyUp(object sender, EventArgs e)
        {            
            // Runs on key release, so only keyboard typing sets UserEnteredName; text set in code
            // raises only TextChanged.
            m_ParentControl.UserEnteredName = TextBoxName.Text;
        }

        /// <summary>
        /// Handler for Text changed event
        /// </summary>
        [UsedImplicitly]
        private void TextBoxName_TextChanged(object sender, EventArgs e)
        {
           // Runs for every text change, including changes made in code; the parent is called with
           // null sender and null args.
           m_ParentControl.ServerInterfaceName = TextBoxName.Text;
            m_ParentControl.EvaluateButtonState(null,null);
        }

        #endregion

        #region Control Texts
        void InitControlTexts()
        {
            // The label text is resolved from resources keyed against this panel's type.
            m_LabelName.MultiLanguageText = new MultiLanguageString("labelName.Text", GetType());


        }
        #endregion


        #region Properties

        public Siemens.Automation.UI.Controls.TextBox TextBoxName => m_TextBoxName;

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // The designer component container is disposed only when disposing; the base disposal
            // always follows.
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer generated Code

        /// <summary>
        /// The handlers are attached after ApplyResources, so text set from the resources raises no
        /// TextChanged or KeyUp call to the parent here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(GetType());
            m_TextBoxName = new Siemens.Automation.UI.Controls.TextBox();
            m_LabelName = new Siemens.Automation.UI.Controls.Label();
            SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_TextBoxName)).BeginInit();
            AllowDrop = true;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(m_TextBoxName);            
            Controls.Add(m_LabelName);
            // 
            // m_LabelName
            // 
            resources.ApplyResources(m_LabelName, "labelName");
            m_LabelName.Name = "labelName";            
            // 
            // m_TextBoxName
            // 
            m_TextBoxName.AllowDrop = true;
            m_TextBoxName.DisplayContextMenu = true;
            resources.ApplyResources(m_TextBoxName, "textBoxName");
            m_TextBoxName.Name = "textBoxName";
            m_TextBoxName.ForeColor = Color.Black;            
            m_TextBoxName.KeyUp += TextBoxName_KeyUp;
            m_TextBoxName.TextChanged += TextBoxName_TextChanged;

            ((System.ComponentModel.ISupportInitialize)(m_TextBoxName)).EndInit();
            ResumeLayout(false);
        }
        #endregion        

        private Siemens.Automation.UI.Controls.TextBox m_TextBoxName;        
        private Siemens.Automation.UI.Controls.Label m_LabelName;
        private IContainer components;
    }
}
