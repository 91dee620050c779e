using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.OnlineHelp;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.NCPaintSupport;
using Siemens.Welrator.OpcUa.BusinessLogic;
using UserControl = Siemens.Automation.UI.Controls.UserControl;
using Label = Siemens.Automation.UI.Controls.Label;
using ComboBox = Siemens.Automation.UI.Controls.ComboBox;
using TextBox = Siemens.Automation.UI.Controls.TextBox;
using LinkLabel = Siemens.Automation.UI.Controls.LinkLabel;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
    partial class TypeWelratorInterface : UserControl, ITypeDetailsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label typeLabel;
        private ComboBox typeComboBox;
        private Label descriptionLabel;
        private TextBox descriptionTextBox;
        private LinkLabel moreLinkLabel;

        private readonly IWorkingContext m_WorkingContext;
        private IParentControl m_ParentControl;

        public TypeWelratorInterface(IParentControl parentControl, int additionalWidthForTranslation)
        {
            this.m_ParentControl = parentControl;
            m_WorkingContext = parentControl.WorkingContext;

            InitializeComponent(additionalWidthForTranslation);
            moreLinkLabel.LinkLabelData = HelpIds.GetHelpId("help_NewServerDialog");
            moreLinkLabel.MultiLanguageText = new MultiLanguageString("moreLinkLabel.Text", GetType());
            TipInfoProviderFactory.Create().Register(moreLinkLabel);
        }

        void ITypeDetailsControl.Show()
        {
            Visible = true;
            Show();
        }

        void ITypeDetailsControl.Hide()
        {
            Visible = false;
            Hide();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            if (Disposing)
            {
                return;
            }

            base.OnBackColorChanged(e);
            descriptionTextBox.BackColor = BackColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent(int additionalWidthForTranslation)
        {
            var resources = new ComponentResourceManager(GetType());
            typeLabel = new Label();
            typeComboBox = new ComboBox();
            descriptionLabel = new Label();
            descriptionTextBox = new TextBox();
            moreLinkLabel = new LinkLabel();
            SuspendLayout();
            // 
            // typeLabel
            // 
            typeLabel.Text = new MultiLanguageString("label_Type", typeof(Resources.NewServerInterfaceDialog)).ToString();
            typeLabel.Location = new Point(18, 0);
            typeLabel.Size = new Size(106, 18);
            // 
            // typeComboBox
            //
            typeComboBox.Name = "m_TypeComboBox";
            typeComboBox.TabStop = true;
            typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            typeComboBox.Location = new Point(126 + additionalWidthForTranslation, 0);
            typeComboBox.Size = new Size(250, 18);
            typeComboBox.ImageList = new ImageList() { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            typeComboBox.ImageList.Images.Add(Resources.BusinessLogic.ICO_PE_OPC_UA_ServerInterface2);
            typeComboBox.DisplayIcons = true;
            var index = typeComboBox.Items.Add(new MultiLanguageString("comboBoxType_Interface", typeof(Resources.NewServerInterfaceDialog)).ToString());
            typeComboBox.AddImageToItem(0, index);
            typeComboBox.SelectedIndex = 0;
            Controls.Add(typeLabel);
            Controls.Add(typeComboBox);
            // 
            // descriptionLabel
            // 
            descriptionLabel.Text = new MultiLanguageString("label_Description", typeof(Resources.NewServerInterfaceDialog)).ToString();
            descriptionLabel.Location = new Point(18, 70);
            descriptionLabel.Size = new Size(150, 17);
            Controls.Add(descriptionLabel);
            // 
            // descriptionTextBox
            // 
            descriptionTextBox.Text = new MultiLanguageString("text_WelratorDescription", typeof(Resources.NewServerInterfaceDialog)).ToString();
            descriptionTextBox.Location = new Point(18, 95);
            descriptionTextBox.Size = new Size(518, 200);
            descriptionTextBox.BorderWidth = new BorderWidth(0, 0, 0, 0);
            descriptionTextBox.Multiline = true;
            descriptionTextBox.WordWrap = true;
            descriptionTextBox.Name = "welratorDescriptionTextBox";
            descriptionTextBox.ReadOnly = true;
            descriptionTextBox.TabStop = false;
            Controls.Add(descriptionTextBox);
            // 
            // moreLinkLabel
            // 
            resources.ApplyResources(moreLinkLabel, "moreLinkLabel");
            moreLinkLabel.Name = "moreLinkLabel";
            moreLinkLabel.TabStop = true;
            Controls.Add(moreLinkLabel);
            // 
            // TypeWelratorInterface
            // 
            Name = "TypeWelratorInterface";
            Dock = DockStyle.Fill;
            resources.ApplyResources(this, "$this");
            ResumeLayout(false);
        }

        #endregion
    }
}
