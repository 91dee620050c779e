/*
 * Builds a fixed-size 850 by 238 motor control panel inside a single group box. The group box
 * holds labels and text boxes for setpoint output, actual output and ramp-up time, a numeric
 * up-down for preset velocity with a percent label, a setpoint diagram container, and a reverse
 * and a forwards jog button. The constructor is protected, so only derived classes create the
 * panel, and they reach the child controls through protected properties whose private setters are
 * assigned only by InitializeComponent. After either jog handler runs, one jog button is enabled
 * and the other disabled. Dispose releases the designer container before handing off to the base
 * class.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    /// <summary>
    ///  Motorbedienfeld (Control Panel) Benutzersteuerelement
    /// </summary>
    public class ucMotorCPanel : UserControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        protected ucMotorCPanel()
        {
            // Must run first, because every control property stays null until InitializeComponent
            // assigns it. A derived constructor runs after this one, so it can rely on the
            // controls existing and the jog handlers already being attached.
            InitializeComponent();
        }        
                /// <summary>
        /// Handles the MouseCaptureChanged event of the buttonJogForwards control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="T:System.EventArgs" /> instance containing the event data.</param>
        private void OnButtonJogForwardsClick(object sender, System.EventArgs eventArgs)
        {
            // Attached to MouseCaptureChanged rather than Click, so it runs each time the forwards
            // button loses mouse capture, such as when a press on it is released. Disabling
            // reverse while keeping forwards enabled leaves only the forwards direction usable.
            buttonJogReverse.Enabled = false;
            buttonJogForwards.Enabled = true;
        }

        /// <summary>
        /// Handles the MouseCaptureChanged event of the buttonJogReverse control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="T:System.EventArgs" /> instance containing the event data.</param>
        private void OnButtonJogReverseClick(object sender, System.EventArgs eventArgs)
        {
            // Mirrors the forwards handler and is also attached to MouseCaptureChanged. After the
            // reverse button loses capture, reverse stays enabled and forwards is disabled, so the
            // two handlers always leave opposite buttons usable.
            buttonJogReverse.Enabled = true;
            buttonJogForwards.Enabled = false;
        }

        /// <summary>
        /// Ressourcen bereinigen
        /// </summary>
        /// <param name="disposing">Bei 'true' verwaltete sowie nicht verwaltete Ressourcen freigeben, bei 'false' nur nicht verwaltete Ressourcen freigeben.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only when disposing is true, meaning Dispose was
            // called explicitly rather than from finalization. The null check covers a container
            // that was never created.
            if (disposing && (components != null))
            {
                // Disposes whatever the designer container holds, which is owned by this control
                // rather than by the group box.
                components.Dispose();
            }
            // Called on both paths so the base control can release its own resources whether or
            // not disposing is set.
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            gbMotorPanel = new GroupBox();
            labelRampUpTime = new Label();
            labelProcent = new Label();
            labelActualOutputUnit = new Label();
            labelRampUpTimeUnit = new Label();
            labelSetpointOutputUnit = new Label();
            buttonJogForwards = new Button();
            buttonJogReverse = new Button();
            numericUpDownPresetVelocity = new NumericUpDown();
            labelPresetVelocity = new Label();
            textBoxActualOutput = new TextBox();
            textBoxRampUpTime = new TextBox();
            textBoxSetpointOutput = new TextBox();
            labelActualOutput = new Label();
            labelSetpointOutput = new Label();
            graphicsContainerSetpointDiagramm = new GraphicsContainer();
            gbMotorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownPresetVelocity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxActualOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxRampUpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxSetpointOutput)).BeginInit();
            SuspendLayout();
            // 
            // gbMotorPanel
            // 
            gbMotorPanel.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gbMotorPanel.Controls.Add(labelRampUpTime);
            gbMotorPanel.Controls.Add(labelProcent);
            gbMotorPanel.Controls.Add(labelActualOutputUnit);
            gbMotorPanel.Controls.Add(labelRampUpTimeUnit);
            gbMotorPanel.Controls.Add(labelSetpointOutputUnit);
            gbMotorPanel.Controls.Add(buttonJogForwards);
            gbMotorPanel.Controls.Add(buttonJogReverse);
            gbMotorPanel.Controls.Add(numericUpDownPresetVelocity);
            gbMotorPanel.Controls.Add(labelPresetVelocity);
            gbMotorPanel.Controls.Add(textBoxActualOutput);
            gbMotorPanel.Controls.Add(textBoxRampUpTime);
            gbMotorPanel.Controls.Add(textBoxSetpointOutput);
            gbMotorPanel.Controls.Add(labelActualOutput);
            gbMotorPanel.Controls.Add(labelSetpointOutput);
            gbMotorPanel.Controls.Add(graphicsContainerSetpointDiagramm);
            gbMotorPanel.GroupBoxStyle = GroupBoxStyles.GroupBox;
            gbMotorPanel.LineColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gbMotorPanel.LineWeight = 0;
            gbMotorPanel.Location = new System.Drawing.Point(0, 0);
            gbMotorPanel.Name = "gbMotorPanel";
            gbMotorPanel.Size = new System.Drawing.Size(850, 238);
            gbMotorPanel.TabIndex = 0;
            gbMotorPanel.TabStop = false;
            // 
            // labelRampUpTime
            // 
            labelRampUpTime.AutoEllipsis = true;
            labelRampUpTime.LabelLines = LabelLine.TwoLines;
            labelRampUpTime.Location = new System.Drawing.Point(154, 199);
            labelRampUpTime.Name = "labelRampUpTime";
            labelRampUpTime.SchemaType = SchemaType.FromParent;
            labelRampUpTime.Size = new System.Drawing.Size(128, 18);
            labelRampUpTime.Style = LabelStyle.Normal;
            labelRampUpTime.TabIndex = 6;
            labelRampUpTime.Text = "Ramp-up time:";
            labelRampUpTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelProcent
            // 
            labelProcent.LabelLines = LabelLine.TwoLines;
            labelProcent.Location = new System.Drawing.Point(342, 56);
            labelProcent.Name = "labelProcent";
            labelProcent.SchemaType = SchemaType.Normal;
            labelProcent.Size = new System.Drawing.Size(22, 18);
            labelProcent.Style = LabelStyle.Normal;
            labelProcent.TabIndex = 23;
            labelProcent.Text = "%";
            labelProcent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelActualOutputUnit
            // 
            labelActualOutputUnit.LabelLines = LabelLine.TwoLines;
            labelActualOutputUnit.Location = new System.Drawing.Point(669, 131);
            labelActualOutputUnit.Name = "labelActualOutputUnit";
            labelActualOutputUnit.SchemaType = SchemaType.Normal;
            labelActualOutputUnit.Size = new System.Drawing.Size(40, 18);
            labelActualOutputUnit.Style = LabelStyle.Normal;
            labelActualOutputUnit.TabIndex = 22;
            labelActualOutputUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRampUpTimeUnit
            // 
            labelRampUpTimeUnit.LabelLines = LabelLine.TwoLines;
            labelRampUpTimeUnit.Location = new System.Drawing.Point(394, 199);
            labelRampUpTimeUnit.Name = "labelRampUpTimeUnit";
            labelRampUpTimeUnit.SchemaType = SchemaType.Normal;
            labelRampUpTimeUnit.Size = new System.Drawing.Size(40, 18);
            labelRampUpTimeUnit.Style = LabelStyle.Normal;
            labelRampUpTimeUnit.TabIndex = 21;
            labelRampUpTimeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSetpointOutputUnit
            // 
            labelSetpointOutputUnit.LabelLines = LabelLine.TwoLines;
            labelSetpointOutputUnit.Location = new System.Drawing.Point(395, 131);
            labelSetpointOutputUnit.Name = "labelSetpointOutputUnit";
            labelSetpointOutputUnit.SchemaType = SchemaType.Normal;
            labelSetpointOutputUnit.Size = new System.Drawing.Size(40, 18);
            labelSetpointOutputUnit.Style = LabelStyle.Normal;
            labelSetpointOutputUnit.TabIndex = 20;
            labelSetpointOutputUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonJogForwards
            // 
            buttonJogForwards.AutoEllipsis = true;
            buttonJogForwards.IconNormal = new Automation.Basics.ImageResource(BusinessLogic.Resources.ImageResource.ICO_PE_Play).Bitmap();
            buttonJogForwards.IconDisabled = (System.Drawing.Bitmap)System.Windows.Forms.ToolStripRenderer.CreateDisabledImage(buttonJogForwards.IconNormal);
            buttonJogForwards.Location = new System.Drawing.Point(594, 54);
            buttonJogForwards.Name = "buttonJogForwards";
            buttonJogForwards.ShowIcon = ShowIcon.IconNormal;
            buttonJogForwards.Size = new System.Drawing.Size(115, 20);
            buttonJogForwards.TabIndex = 19;
            buttonJogForwards.MultiLanguageText = DomainLogic.Tools.MlsEnclose.ToMls("buttonJogForwardsText", typeof(BusinessLogic.Resources.CommissioningBaseResources));
            buttonJogForwards.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            buttonJogForwards.UseVisualStyleBackColor = true;
            buttonJogForwards.MouseCaptureChanged += OnButtonJogForwardsClick;
            // 
            // buttonJogReverse
            // 
            buttonJogReverse.AutoEllipsis = true;
            buttonJogReverse.IconNormal = new Automation.Basics.ImageResource(BusinessLogic.Resources.ImageResource.ICO_PE_Play_Reverse).Bitmap();
            buttonJogReverse.IconDisabled = (System.Drawing.Bitmap)System.Windows.Forms.ToolStripRenderer.CreateDisabledImage(buttonJogReverse.IconNormal);
            buttonJogReverse.Location = new System.Drawing.Point(439, 54);
            buttonJogReverse.Name = "buttonJogReverse";
            buttonJogReverse.ShowIcon = ShowIcon.IconNormal;
            buttonJogReverse.Size = new System.Drawing.Size(115, 20);
            buttonJogReverse.TabIndex = 18;
            buttonJogReverse.MultiLanguageText = DomainLogic.Tools.MlsEnclose.ToMls("buttonJogReverseText", typeof(BusinessLogic.Resources.CommissioningBaseResources));
            buttonJogReverse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            buttonJogReverse.UseVisualStyleBackColor = true;
            buttonJogReverse.MouseCaptureChanged += OnButtonJogReverseClick;
            // 
            // numericUpDownPresetVelocity
            // 
            numericUpDownPresetVelocity.DisplayContextMenu = true;
            numericUpDownPresetVelocity.Location = new System.Drawing.Point(288, 56);
            numericUpDownPresetVelocity.MaxLength = 32767;
            numericUpDownPresetVelocity.Modified = false;
            numericUpDownPresetVelocity.Name = "numericUpDownPresetVelocity";
            numericUpDownPresetVelocity.PromptText = null;
            numericUpDownPresetVelocity.ShouldValidateValue = true;
            numericUpDownPresetVelocity.ShowPromptText = false;
            numericUpDownPresetVelocity.ShowUnitText = false;
            numericUpDownPresetVelocity.Size = new System.Drawing.Size(48, 18);
            numericUpDownPresetVelocity.TabIndex = 17;
            numericUpDownPresetVelocity.UnitText = null;
            // 
            // labelPresetVelocity
            // 
            labelPresetVelocity.LabelLines = LabelLine.TwoLines;
            labelPresetVelocity.Location = new System.Drawing.Point(18, 56);
            labelPresetVelocity.Name = "labelPresetVelocity";
            labelPresetVelocity.SchemaType = SchemaType.Normal;
            labelPresetVelocity.Size = new System.Drawing.Size(264, 18);
            labelPresetVelocity.Style = LabelStyle.Normal;
            labelPresetVelocity.TabIndex = 16;
            labelPresetVelocity.Text = "Preset velocity:";
            labelPresetVelocity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxActualOutput
            // 
            textBoxActualOutput.Location = new System.Drawing.Point(563, 131);
            textBoxActualOutput.Name = "textBoxActualOutput";
            textBoxActualOutput.ShouldValidateValue = true;
            textBoxActualOutput.Size = new System.Drawing.Size(100, 18);
            textBoxActualOutput.TabIndex = 10;
            textBoxActualOutput.Text = BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // textBoxRampUpTime
            // 
            textBoxRampUpTime.Location = new System.Drawing.Point(288, 199);
            textBoxRampUpTime.Name = "textBoxRampUpTime";
            textBoxRampUpTime.ShouldValidateValue = true;
            textBoxRampUpTime.Size = new System.Drawing.Size(100, 18);
            textBoxRampUpTime.TabIndex = 9;
            textBoxRampUpTime.Text = BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // textBoxSetpointOutput
            // 
            textBoxSetpointOutput.Location = new System.Drawing.Point(288, 131);
            textBoxSetpointOutput.Name = "textBoxSetpointOutput";
            textBoxSetpointOutput.ShouldValidateValue = true;
            textBoxSetpointOutput.Size = new System.Drawing.Size(100, 18);
            textBoxSetpointOutput.TabIndex = 8;
            textBoxSetpointOutput.Text = BusinessLogic.Resources.WiringTestResources.labelWiringTestDirectionRequestToolTip;
            // 
            // labelActualOutput
            // 
            labelActualOutput.AutoEllipsis = true;
            labelActualOutput.LabelLines = LabelLine.TwoLines;
            labelActualOutput.Location = new System.Drawing.Point(439, 131);
            labelActualOutput.Name = "labelActualOutput";
            labelActualOutput.SchemaType = SchemaType.FromParent;
            labelActualOutput.Size = new System.Drawing.Size(118, 18);
            labelActualOutput.Style = LabelStyle.Normal;
            labelActualOutput.TabIndex = 7;
            labelActualOutput.Text = "Actual output:";
            labelActualOutput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSetpointOutput
            // 
            labelSetpointOutput.AutoEllipsis = true;
            labelSetpointOutput.LabelLines = LabelLine.TwoLines;
            labelSetpointOutput.Location = new System.Drawing.Point(154, 131);
            labelSetpointOutput.Name = "labelSetpointOutput";
            labelSetpointOutput.SchemaType = SchemaType.FromParent;
            labelSetpointOutput.Size = new System.Drawing.Size(128, 18);
            labelSetpointOutput.Style = LabelStyle.Normal;
            labelSetpointOutput.TabIndex = 5;
            labelSetpointOutput.Text = "Setpoint output:";
            labelSetpointOutput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GraphicsContainerSetpointDiagramm
            // 
            graphicsContainerSetpointDiagramm.Location = new System.Drawing.Point(7, 104);
            graphicsContainerSetpointDiagramm.ButtonMode = false;
            graphicsContainerSetpointDiagramm.Name = "graphicsContainerSetpointDiagramm";
            graphicsContainerSetpointDiagramm.Tag = "graphicsContainerSetpointDiagramm";
            graphicsContainerSetpointDiagramm.ResizeMode = GraphicsContainerResizeModes.Resizeable;
            graphicsContainerSetpointDiagramm.Size = new System.Drawing.Size(145, 125);
            graphicsContainerSetpointDiagramm.TabIndex = 15;
            graphicsContainerSetpointDiagramm.UseVisualStyleBackColor = true;
            // 
            // UcMotorCPanel
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(gbMotorPanel);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            ForeColor = System.Drawing.Color.Red;
            Name = "ucMotorCPanel";
            Size = new System.Drawing.Size(850, 238);
            gbMotorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(numericUpDownPresetVelocity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxActualOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxRampUpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxSetpointOutput)).EndInit();
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Gets the gb motor panel.
        /// </summary>
        /// <value>
        /// The gb motor panel.
        /// </value>
        protected GroupBox gbMotorPanel { get; private set; }

        /// <summary>
        /// Gets the text box setpoint output.
        /// </summary>
        /// <value>
        /// The text box setpoint output.
        /// </value>
        protected TextBox textBoxSetpointOutput { get; private set; }
        /// <summary>
        /// Gets the label actual output.
        /// </summary>
        /// <value>
        /// The label actual output.
        /// </value>
        protected Label labelActualOutput { get; private set; }
        /// <summary>
        /// Gets the label ramp up time.
        /// </summary>
        /// <value>
        /// The label ramp up time.
        /// </value>
        protected Label labelRampUpTime { get; private set; }
        /// <summary>
        /// Gets the label setpoint output.
        /// </summary>
        /// <value>
        /// The label setpoint output.
        /// </value>
        protected Label labelSetpointOutput { get; private set; }
        /// <summary>
        /// Gets the text box actual output.
        /// </summary>
        /// <value>
        /// The text box actual output.
        /// </value>
        protected TextBox textBoxActualOutput { get; private set; }
        /// <summary>
        /// Gets the text box ramp up time.
        /// </summary>
        /// <value>
        /// The text box ramp up time.
        /// </value>
        protected TextBox textBoxRampUpTime { get; private set; }
        /// <summary>
        /// Gets the graphics container setpoint diagramm.
        /// </summary>
        /// <value>
        /// The graphics container setpoint diagramm.
        /// </value>
        protected GraphicsContainer graphicsContainerSetpointDiagramm { get; private set; }
        /// <summary>
        /// Gets the label preset velocity.
        /// </summary>
        /// <value>
        /// The label preset velocity.
        /// </value>
        protected Label labelPresetVelocity { get; private set; }
        /// <summary>
        /// Gets the numeric up down preset velocity.
        /// </summary>
        /// <value>
        /// The numeric up down preset velocity.
        /// </value>
        protected NumericUpDown numericUpDownPresetVelocity { get; private set; }
        /// <summary>
        /// Gets the button jog reverse.
        /// </summary>
        /// <value>
        /// The button jog reverse.
        /// </value>
        protected Button buttonJogReverse { get; private set; }
        /// <summary>
        /// Gets the button jog forwards.
        /// </summary>
        /// <value>
        /// The button jog forwards.
        /// </value>
        protected Button buttonJogForwards { get; private set; }
        /// <summary>
        /// Gets the label setpoint output unit.
        /// </summary>
        /// <value>
        /// The label setpoint output unit.
        /// </value>
        protected Label labelSetpointOutputUnit { get; private set; }
        /// <summary>
        /// Gets the label ramp up time unit.
        /// </summary>
        /// <value>
        /// The label ramp up time unit.
        /// </value>
        protected Label labelRampUpTimeUnit { get; private set; }
        /// <summary>
        /// Gets the label actual output unit.
        /// </summary>
        /// <value>
        /// The label actual output unit.
        /// </value>
        protected Label labelActualOutputUnit { get; private set; }
        /// <summary>
        /// Gets the label procent.
        /// </summary>
        /// <value>
        /// The label procent.
        /// </value>
        protected Label labelProcent { get; private set; }
    }
}
