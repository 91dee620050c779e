using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Features;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.OnlineHelp;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.NCPaintSupport;
using Siemens.Welrator.OpcUa.BusinessLogic;
using UserControl = Siemens.Automation.UI.Controls.UserControl;
using Label = Siemens.Automation.UI.Controls.Label;
using ComboBox = Siemens.Automation.UI.Controls.ComboBox;
using TextBox = Siemens.Automation.UI.Controls.TextBox;
using Button = Siemens.Automation.UI.Controls.Button;
using LinkLabel = Siemens.Automation.UI.Controls.LinkLabel;
using Siemens.Automation.Basics.Goto;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
    partial class TypeCompanionSpecification : UserControl, ITypeDetailsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label typeLabel;
        private ComboBox typeComboBox;
        private Label importLabel;
        private TextBox importFileTextBox;
        private Button importBrowseButton;
        private Label descriptionLabel;
        private TextBox descriptionTextBox;
        private LinkLabel moreLinkLabel;

        private readonly Color ErrorColor = Color.FromArgb(255, 193, 207);
        private readonly IParentControl m_ParentControl;
        private readonly IWorkingContext m_WorkingContext;

        public TypeCompanionSpecification(IParentControl parentControl)
        {
            m_ParentControl = parentControl;
            m_WorkingContext = parentControl.WorkingContext;

            InitializeComponent();
            moreLinkLabel.LinkLabelData = HelpIds.GetHelpId("help_NewServerDialog");
            moreLinkLabel.MultiLanguageText = new MultiLanguageString("moreLinkLabel.Text", GetType());
            TipInfoProviderFactory.Create().Register(moreLinkLabel);
        }

        public RolloutInfo ImportTextBoxRollout { get; set; }
        public object ImportedFilePath { get; set; }

        void ITypeDetailsControl.Show()
        {
            this.Visible = true;
            this.Show();
         }

        void ITypeDetailsControl.Hide()
        {
            this.Visible = false;
            this.Hide();
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using (PlatformOpenFileDialog dlg = new PlatformOpenFileDialog())
            {
                dlg.Filter = @"XML Files (*.xml)|*.xml";
                dlg.FilterIndex = 1;
                dlg.CheckFileExists = true;
                dlg.CheckPathExists = true;

                if (!string.IsNullOrEmpty(m_ParentControl.ImportedFile))
                {
                    dlg.InitialDirectory = m_ParentControl.ImportedFile;
                }

                // Set the owner of the dialog window to the Portal window (IWindowManager.ApplicationFrameWindow),
                // so that the Portal window cannot be accessed while the dialog window is displayed.
                var interop = m_WorkingContext.DlcManager.Load("Siemens.Automation.FrameApplication.WindowManager") as IWindowManager;
                IWin32Window owner = null;
                if (interop != null)
                {
                    owner = interop.ApplicationFrameWindow;
                }

                if (owner != null)
                {
                    if (dlg.ShowDialog(owner) == DialogResult.OK)
                    {
                        importFileTextBox.Text = dlg.FileName;
                        importFileTextBox.BackColor = Control.DefaultBackColor;
                    }
                }
                else
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        importFileTextBox.Text = dlg.FileName;
                        importFileTextBox.BackColor = Control.DefaultBackColor;
                    }
                }

                UpdateParentControlProperties();
            }
        }

        private void TypeComboBox_SelectionChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;

            if (FeatureSet.Current?.IsEnabled("OpcUa-Companion-Specification-Interfaces-UI") == true)
            {
                m_ParentControl.CompSpecInterfaceType = comboBox?.SelectedIndex == 0
                                                            ? ServerInterfaceTypes.CompanionSpecificationReferenceServerInterface
                                                            : ServerInterfaceTypes.ReferenceNamespaceServerInterface;
            }
            else
            {
                m_ParentControl.CompSpecInterfaceType = ServerInterfaceTypes.ReferenceServerInterface;
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            if (this.Disposing)
            {
                return;
            }

            base.OnBackColorChanged(e);
            this.descriptionTextBox.BackColor = this.BackColor;
        }

        private void ImportFile_LostFocus(object sender, EventArgs e)
        {
            if (m_ParentControl.ImportedFile != importFileTextBox.Text)
            {
                UpdateParentControlProperties();
            }
        }

        private void UpdateParentControlProperties()
        {
            var importPathIsValid = ValidateImportedFile();
            if (importPathIsValid && string.IsNullOrEmpty(m_ParentControl.UserEnteredName))
            {
                SetServerInterfaceNameToImportedFileName();
            }

            m_ParentControl.ImportedFile = importFileTextBox.Text;
            m_ParentControl.ImportPathIsValid = importPathIsValid;
            m_ParentControl.EvaluateButtonState(null, null);
        }

        private bool ValidateImportedFile()
        {
            if (importFileTextBox.Text.Equals(ImportedFilePath))
            {
                return false;
            }

            if (string.IsNullOrEmpty(importFileTextBox.Text))
            {
                ImportTextBoxRollout = new RolloutInfo(new MultiLanguageString("msg_ImportPathNeeded", typeof(Resources.NewServerInterfaceDialog)), ErrorState.Error);
                ImportTextBoxRollout?.ShowRollOutTip(importFileTextBox);
                importFileTextBox.BackColor = ErrorColor;
                return false;
            }

            if (importFileTextBox.Text.Any(c => Path.GetInvalidPathChars().Contains(c)))
            {
                ImportTextBoxRollout = new RolloutInfo(new MultiLanguageString("msg_PathContainsInvalidChars", typeof(Resources.NewServerInterfaceDialog)), ErrorState.Error);
                ImportTextBoxRollout?.ShowRollOutTip(importFileTextBox);
                importFileTextBox.BackColor = ErrorColor;
                return false;
            }

            if (!File.Exists(importFileTextBox.Text))
            {
                ImportTextBoxRollout = new RolloutInfo(new MultiLanguageString("msg_ImportPathInvalid", typeof(Resources.NewServerInterfaceDialog)), ErrorState.Error);
                ImportTextBoxRollout?.ShowRollOutTip(importFileTextBox);
                importFileTextBox.BackColor = ErrorColor;
                return false;
            }

            importFileTextBox.BackColor = Control.DefaultBackColor;
            ImportTextBoxRollout?.HideRollOutTip();
            return true;
        }

        private void SetServerInterfaceNameToImportedFileName()
        {
            var filename = Path.GetFileNameWithoutExtension(importFileTextBox.Text);
            if (!string.IsNullOrEmpty(filename))
            {
                m_ParentControl.SetName(filename);
            }
        }

        public int AdditionalWidthForTranslation { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                moreLinkLabel?.Dispose();
                moreLinkLabel = null;
            }
            if (disposing && (components != null))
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
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(GetType());
            this.typeLabel = new Siemens.Automation.UI.Controls.Label();
            this.typeComboBox = new Siemens.Automation.UI.Controls.ComboBox();
            this.importLabel = new Siemens.Automation.UI.Controls.Label();
            this.importFileTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.importBrowseButton = new Siemens.Automation.UI.Controls.Button();
            this.descriptionLabel = new Siemens.Automation.UI.Controls.Label();
            this.descriptionTextBox = new Siemens.Automation.UI.Controls.TextBox();
            this.moreLinkLabel = new Siemens.Automation.UI.Controls.LinkLabel();
            this.SuspendLayout();
            // 
            // importLabel, importFileTextBox, importBrowseButton, typeLabel and typeComboBox
            // 
            CreateImportLabel();
            CreateImportTextBox();
            CreateTypeDropdown();
            this.Controls.Add(importLabel);
            this.Controls.Add(importFileTextBox);
            this.Controls.Add(importBrowseButton);
            this.Controls.Add(typeLabel);
            this.Controls.Add(typeComboBox);
            // 
            // descriptionLabel
            // 
            CreateDescriptionLabel();
            this.Controls.Add(descriptionLabel);
            // 
            // descriptionTextBox
            // 
            CreateDescription();
            this.Controls.Add(descriptionTextBox);
            // 
            // moreLinkLabel
            // 
            resources.ApplyResources(this.moreLinkLabel, "moreLinkLabel");
            this.moreLinkLabel.Name = "moreLinkLabel";
            this.moreLinkLabel.TabStop = true;
            this.Controls.Add(this.moreLinkLabel);
            // 
            // TypeCompanionSpecification
            // 
            this.Name = "TypeCompanionSpecification";
            this.Dock = DockStyle.Fill;
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        private void CreateImportLabel()
        {
            var labelBaseWidth = 97;
            this.importLabel.Text = new MultiLanguageString("label_ImportXmlFile", typeof(Resources.NewServerInterfaceDialog)).ToString();
            this.importLabel.Location = new System.Drawing.Point(18, 35);
            this.importLabel.Size = new System.Drawing.Size(labelBaseWidth, 18);

            // Check Text width to force space on the left for large translations
            var measureSizeLabel = importLabel.CreateGraphics().MeasureString(this.importLabel.Text, importLabel.Font);
            this.importLabel.Width = (int)measureSizeLabel.Width;
            AdditionalWidthForTranslation = importLabel.Width + 6 - labelBaseWidth;
        }

        private void CreateImportTextBox()
        {
            this.importFileTextBox.Location = new System.Drawing.Point(126 + AdditionalWidthForTranslation, 35);
            this.importFileTextBox.Size = new System.Drawing.Size(385 - AdditionalWidthForTranslation, 18);
            this.importFileTextBox.Name = "m_ImportFileTextBox";
            this.importFileTextBox.LostFocus += new System.EventHandler(this.ImportFile_LostFocus);
            // 
            // importBrowseButton
            // 
            this.importBrowseButton.Size = new System.Drawing.Size(19, 18);
            this.importBrowseButton.Location = new System.Drawing.Point(510, 35);
            this.importBrowseButton.Name = "m_BrowseButton";
            this.importBrowseButton.Text = "...";
            this.importBrowseButton.UseVisualStyleBackColor = true;
            this.importBrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
        }

        private void CreateTypeDropdown()
        {
            //
            // typeLabel
            //
            this.typeLabel.Text = new MultiLanguageString("label_Type", typeof(Resources.NewServerInterfaceDialog)).ToString();
            this.typeLabel.Location = new System.Drawing.Point(18, 0);
            this.typeLabel.Size = new System.Drawing.Size(106, 18);
            // 
            // typeComboBox
            //
            this.typeComboBox.Name = "m_TypeComboBox";
            this.typeComboBox.TabStop = true;
            this.typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.typeComboBox.Location = new Point(126 + AdditionalWidthForTranslation, 0);
            this.typeComboBox.Size = new Size(250, 18);
            this.typeComboBox.ImageList = new ImageList() { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            this.typeComboBox.ImageList.Images.Add(Resources.BusinessLogic.ICO_PE_OPC_UA_ServerInterface);
            this.typeComboBox.ImageList.Images.Add(Resources.BusinessLogic.ICO_PE_OPC_UA_ReferenceServerInterface);
            this.typeComboBox.DisplayIcons = true;
            int index;
            if (FeatureSet.Current?.IsEnabled("OpcUa-Companion-Specification-Interfaces-UI") == true)
            {
                index = this.typeComboBox.Items.Add(
                    new MultiLanguageString("comboBoxType_CompanionSpec", typeof(Resources.NewServerInterfaceDialog)).ToString());
                this.typeComboBox.AddImageToItem(0, index);
            }

            index = this.typeComboBox.Items.Add(
                new MultiLanguageString("comboBoxType_ReferenceNs", typeof(Resources.NewServerInterfaceDialog)).ToString());
            this.typeComboBox.AddImageToItem(1, index);

            this.typeComboBox.SelectedIndex = 0;
            this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectionChanged);
        }

        private void CreateDescriptionLabel()
        {
            this.descriptionLabel.Text = new MultiLanguageString("label_Description", typeof(Resources.NewServerInterfaceDialog)).ToString();
            this.descriptionLabel.Location = new System.Drawing.Point(18, 70);
            this.descriptionLabel.Size = new System.Drawing.Size(150, 17);
            var measureSizeLabel = descriptionLabel.CreateGraphics().MeasureString(this.descriptionLabel.Text, descriptionLabel.Font);
            this.descriptionLabel.Width = (int)measureSizeLabel.Width;
        }

        private void CreateDescription()
        {
            this.descriptionTextBox.Text = new MultiLanguageString("text_CompanionSpecDescription", typeof(Resources.NewServerInterfaceDialog)).ToString();
            this.descriptionTextBox.Location = new System.Drawing.Point(18, 95);
            this.descriptionTextBox.Size = new System.Drawing.Size(518, 200);
            this.descriptionTextBox.BorderWidth = new BorderWidth(0, 0, 0, 0);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.WordWrap = true;
            this.descriptionTextBox.Name = "companionSpecDescriptionTextBox";
            this.descriptionTextBox.ReadOnly = true;
            this.descriptionTextBox.TabStop = false;
        }

        #endregion
    }
}
