namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    public class ucController : Siemens.Automation.UI.Controls.UserControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ucController()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControllerGain = new Siemens.Automation.UI.Controls.Label();
            this.labelManualSetPointVelocity = new Siemens.Automation.UI.Controls.Label();
            this.tbControllerGain = new Siemens.Automation.UI.Controls.TextBox();
            this.tbManualSetPointVelocity = new Siemens.Automation.UI.Controls.TextBox();
            this.gbGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.tbControllerGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbManualSetPointVelocity)).BeginInit();
            this.gbGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControllerGain
            // 
            this.labelControllerGain.AccessibleName = "acLabelControllerGain";
            this.labelControllerGain.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.labelControllerGain.Location = new System.Drawing.Point(18, 24);
            this.labelControllerGain.Name = "labelControllerGain";
            this.labelControllerGain.SchemaType = Siemens.Automation.UI.Controls.SchemaType.k_OES;
            this.labelControllerGain.Size = new System.Drawing.Size(294, 18);
            this.labelControllerGain.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.labelControllerGain.TabIndex = 0;
            this.labelControllerGain.Text = "labelControllerGain";
            this.labelControllerGain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControllerGain.Tag = "Ax.FactorP?Configuration?PlainLabel";
            // 
            // labelManualSetPointVelocity
            // 
            this.labelManualSetPointVelocity.AccessibleName = "acLabelManualSetPointVelocity";
            this.labelManualSetPointVelocity.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLines;
            this.labelManualSetPointVelocity.Location = new System.Drawing.Point(18, 48);
            this.labelManualSetPointVelocity.Name = "labelManualSetPointVelocity";
            this.labelManualSetPointVelocity.SchemaType = Siemens.Automation.UI.Controls.SchemaType.k_OES;
            this.labelManualSetPointVelocity.Size = new System.Drawing.Size(294, 18);
            this.labelManualSetPointVelocity.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.labelManualSetPointVelocity.TabIndex = 1;
            this.labelManualSetPointVelocity.Text = "labelManualSetPointVelocity";
            this.labelManualSetPointVelocity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelManualSetPointVelocity.Tag = "Ax.ManVelocity?Configuration?PlainLabel";
            // 
            // tbControllerGain
            // 
            this.tbControllerGain.AccessibleName = "acTbControllerGain";
            this.tbControllerGain.Location = new System.Drawing.Point(318, 24);
            this.tbControllerGain.Name = "tbControllerGain";
            this.tbControllerGain.ShouldValidateValue = true;
            this.tbControllerGain.Size = new System.Drawing.Size(180, 18);
            this.tbControllerGain.TabIndex = 2;
            this.tbControllerGain.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.tbControllerGain.Tag = "Ax.FactorP?Configuration";
            // 
            // tbManualSetPointVelocity
            // 
            this.tbManualSetPointVelocity.AccessibleName = "acTbManualSetPointVelocity";
            this.tbManualSetPointVelocity.Location = new System.Drawing.Point(318, 48);
            this.tbManualSetPointVelocity.Name = "tbManualSetPointVelocity";
            this.tbManualSetPointVelocity.ShouldValidateValue = true;
            this.tbManualSetPointVelocity.Size = new System.Drawing.Size(180, 18);
            this.tbManualSetPointVelocity.TabIndex = 3;
            this.tbManualSetPointVelocity.Text = global::Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.WiringTestResources.labelWiringTestResultsToolTip;
            this.tbManualSetPointVelocity.Tag = "Ax.ManVelocity?Configuration";
            // 
            // gbGroupBox
            // 
            this.gbGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.Controls.Add(this.tbManualSetPointVelocity);
            this.gbGroupBox.Controls.Add(this.tbControllerGain);
            this.gbGroupBox.Controls.Add(this.labelManualSetPointVelocity);
            this.gbGroupBox.Controls.Add(this.labelControllerGain);
            this.gbGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.NameAndLine;
            this.gbGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gbGroupBox.LineWeight = 0;
            this.gbGroupBox.Location = new System.Drawing.Point(12, 12);
            this.gbGroupBox.Name = "gbGroupBox";
            this.gbGroupBox.Size = new System.Drawing.Size(672, 82);
            this.gbGroupBox.TabIndex = 0;
            this.gbGroupBox.TabStop = false;
            // 
            // ucController
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gbGroupBox);
            this.Name = "ucController";
            this.Size = new System.Drawing.Size(696, 106);
            ((System.ComponentModel.ISupportInitialize)(this.tbControllerGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbManualSetPointVelocity)).EndInit();
            this.gbGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Siemens.Automation.UI.Controls.Label labelControllerGain;
        private Siemens.Automation.UI.Controls.Label labelManualSetPointVelocity;
        private Siemens.Automation.UI.Controls.TextBox tbControllerGain;
        private Siemens.Automation.UI.Controls.TextBox tbManualSetPointVelocity;
        private Siemens.Automation.UI.Controls.GroupBox gbGroupBox;
    }
}
