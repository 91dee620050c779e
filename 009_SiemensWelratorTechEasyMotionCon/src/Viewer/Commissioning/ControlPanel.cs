/*
 * Builds a fixed 850 by 61 commissioning strip with an activate/deactivate pair of switch buttons
 * and four test indicators. Each indicator is a caption label, a 16 by 16 graphics container and a
 * status label, all created disabled on a 218 gray background. The constructor lays out the
 * controls and then listens for enabled changes on the wiring-test caption. Each such event
 * repaints all twelve indicator controls with the shade from GrayLevel and flips m_ManualControl.
 * The two click handlers keep the switch buttons in opposite states.
 */
using System;
using System.Drawing;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    ///<summary>
    ///Userview: ControlPanel
    /// Control for ViewCommissioning
    ///</summary>
    public class ControlPanel : UserControl
    {
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        private GroupBox positionRasterGroupBox;
        private GraphicsContainer graphicsContainerControlPanel;
        private Label labelControlPanel;
        private Button buttonActivate;
        private Button buttonDeactivate;
        /// <summary>
        /// Starts false and is flipped only by OnManualControlChanged; it picks the shade returned
        /// by GrayLevel.
        /// </summary>
        private bool m_ManualControl;
        private Label labelWiringTest;
        private Label labelWiringStatus;
        private GraphicsContainer graphicsContainerWiringTest;
        private Label labelVelocityTest;
        private Label labelVelocityStatus;
        private GraphicsContainer graphicsContainerVelocityTest;
        private Label labelReferenceAxis;
        private Label labelRefernceStatus;
        private GraphicsContainer graphicsContainerReferenceAxis;
        private Label labelDistanceTest;
        private GraphicsContainer graphicsContainerDistanceTest;
        private Label labelDistanceTestStatus;

        /// <summary>
        /// False gives 230 gray and true gives 218, the shade the designer gives the disabled
        /// indicators.
        /// </summary>
        private Color GrayLevel => !m_ManualControl
            ? Color.FromArgb(230, 230, 230)
            : Color.FromArgb(218, 218, 218);

        public ControlPanel()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, so the designer's Enabled = false assignment
            // does not trigger a repaint.
            labelWiringTest.EnabledChanged += OnManualControlChanged;
        }

        private void OnManualControlChanged(object sender, EventArgs eventArgs)
        {
            // GrayLevel is read before the flag flips, so the first event paints 230, the second
            // 218, and so on. The shade follows the count of events, not the label's current
            // Enabled value.
            labelReferenceAxis.BackColor = labelDistanceTest.BackColor = labelVelocityTest.BackColor = labelWiringTest.BackColor =
                    graphicsContainerDistanceTest.BackColor = graphicsContainerReferenceAxis.BackColor = graphicsContainerVelocityTest.BackColor =
                        graphicsContainerWiringTest.BackColor = labelDistanceTestStatus.BackColor = labelRefernceStatus.BackColor = labelVelocityStatus.BackColor =
                            labelWiringStatus.BackColor = GrayLevel;
            m_ManualControl = !m_ManualControl;
        }

        private void OnButtonActivateClicked(object sender, EventArgs eventArgs)
        {
            // Leaves the pair in opposite states; the other handler sets the reverse.
            buttonActivate.SwitchState = false;
            buttonDeactivate.SwitchState = true;
        }

        private void OnButtonDeactivateClicked(object sender, EventArgs eventArgs)
        {
            buttonActivate.SwitchState = true;
            buttonDeactivate.SwitchState = false;
        }

        /// <summary>
        /// Releases all used resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the explicit dispose path, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanel));
            this.positionRasterGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.labelDistanceTestStatus = new Siemens.Automation.UI.Controls.Label();
            this.graphicsContainerDistanceTest = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.labelDistanceTest = new Siemens.Automation.UI.Controls.Label();
            this.labelRefernceStatus = new Siemens.Automation.UI.Controls.Label();
            this.graphicsContainerReferenceAxis = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.labelReferenceAxis = new Siemens.Automation.UI.Controls.Label();
            this.labelVelocityStatus = new Siemens.Automation.UI.Controls.Label();
            this.graphicsContainerVelocityTest = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.labelVelocityTest = new Siemens.Automation.UI.Controls.Label();
            this.labelWiringStatus = new Siemens.Automation.UI.Controls.Label();
            this.graphicsContainerWiringTest = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.labelWiringTest = new Siemens.Automation.UI.Controls.Label();
            this.buttonDeactivate = new Siemens.Automation.UI.Controls.Button();
            this.buttonActivate = new Siemens.Automation.UI.Controls.Button();
            this.labelControlPanel = new Siemens.Automation.UI.Controls.Label();
            this.graphicsContainerControlPanel = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.positionRasterGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // positionRasterGroupBox
            // 
            this.positionRasterGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.Controls.Add(this.labelDistanceTestStatus);
            this.positionRasterGroupBox.Controls.Add(this.graphicsContainerDistanceTest);
            this.positionRasterGroupBox.Controls.Add(this.labelDistanceTest);
            this.positionRasterGroupBox.Controls.Add(this.labelRefernceStatus);
            this.positionRasterGroupBox.Controls.Add(this.graphicsContainerReferenceAxis);
            this.positionRasterGroupBox.Controls.Add(this.labelReferenceAxis);
            this.positionRasterGroupBox.Controls.Add(this.labelVelocityStatus);
            this.positionRasterGroupBox.Controls.Add(this.graphicsContainerVelocityTest);
            this.positionRasterGroupBox.Controls.Add(this.labelVelocityTest);
            this.positionRasterGroupBox.Controls.Add(this.labelWiringStatus);
            this.positionRasterGroupBox.Controls.Add(this.graphicsContainerWiringTest);
            this.positionRasterGroupBox.Controls.Add(this.labelWiringTest);
            this.positionRasterGroupBox.Controls.Add(this.buttonDeactivate);
            this.positionRasterGroupBox.Controls.Add(this.buttonActivate);
            this.positionRasterGroupBox.Controls.Add(this.labelControlPanel);
            this.positionRasterGroupBox.Controls.Add(this.graphicsContainerControlPanel);
            this.positionRasterGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Boxed;
            this.positionRasterGroupBox.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.positionRasterGroupBox.LineWeight = 0;
            this.positionRasterGroupBox.Location = new System.Drawing.Point(0, 0);
            this.positionRasterGroupBox.Name = "positionRasterGroupBox";
            this.positionRasterGroupBox.Size = new System.Drawing.Size(850, 61);
            this.positionRasterGroupBox.TabIndex = 0;
            this.positionRasterGroupBox.TabStop = false;
            // 
            // labelDistanceTestStatus
            // 
            this.labelDistanceTestStatus.AutoEllipsis = true;
            this.labelDistanceTestStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.labelDistanceTestStatus.Enabled = false;
            this.labelDistanceTestStatus.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelDistanceTestStatus.Location = new System.Drawing.Point(731, 30);
            this.labelDistanceTestStatus.Name = "labelDistanceTestStatus";
            this.labelDistanceTestStatus.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.labelDistanceTestStatus.Size = new System.Drawing.Size(110, 18);
            this.labelDistanceTestStatus.Style = Siemens.Automation.UI.Controls.LabelStyle.Standard;
            this.labelDistanceTestStatus.TabIndex = 20;
            this.labelDistanceTestStatus.MultiLanguageText = MlsEnclose.ToMls(nameof(ControlPanelResources.StringIDTestNotPerformed), typeof(ControlPanelResources));
            this.labelDistanceTestStatus.Tag = "LabelDistanceStatus";
            // 
            // graphicsContainerDistanceTest
            // 
            this.graphicsContainerDistanceTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.graphicsContainerDistanceTest.Enabled = false;
            this.graphicsContainerDistanceTest.Location = new System.Drawing.Point(709, 31);
            this.graphicsContainerDistanceTest.Name = "graphicsContainerDistanceTest";
            this.graphicsContainerDistanceTest.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.FitInside;
            this.graphicsContainerDistanceTest.Size = new System.Drawing.Size(16, 16);
            this.graphicsContainerDistanceTest.TabIndex = 19;
            this.graphicsContainerDistanceTest.UseVisualStyleBackColor = false;
            this.graphicsContainerDistanceTest.Tag = "GraphicsContainerDistanceTest";
            this.graphicsContainerDistanceTest.ButtonMode = false;
            this.graphicsContainerDistanceTest.CanDrawFocusLine = true;
            // 
            // labelDistanceTest
            // 
            this.labelDistanceTest.AutoEllipsis = true;
            this.labelDistanceTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.labelDistanceTest.Enabled = false;
            this.labelDistanceTest.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelDistanceTest.Location = new System.Drawing.Point(705, 6);
            this.labelDistanceTest.Name = "labelDistanceTest";
            this.labelDistanceTest.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.labelDistanceTest.Size = new System.Drawing.Size(143, 18);
            this.labelDistanceTest.Style = Siemens.Automation.UI.Controls.LabelStyle.Standard;
            this.labelDistanceTest.TabIndex = 18;
            this.labelDistanceTest.MultiLanguageText = MlsEnclose.ToMls(nameof(ControlPanelResources.labelDistanceTestText), typeof(ControlPanelResources));
            this.labelDistanceTest.Tag = "LabelDistanceTest";
            // 
            // labelRefernceStatus
            // 
            this.labelRefernceStatus.AutoEllipsis = true;
            this.labelRefernceStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.labelRefernceStatus.Enabled = false;
            this.labelRefernceStatus.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelRefernceStatus.Location = new System.Drawing.Point(578, 30);
            this.labelRefernceStatus.Name = "labelRefernceStatus";
            this.labelRefernceStatus.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.labelRefernceStatus.Size = new System.Drawing.Size(110, 18);
            this.labelRefernceStatus.Style = Siemens.Automation.UI.Controls.LabelStyle.Standard;
            this.labelRefernceStatus.TabIndex = 17;
            this.labelRefernceStatus.MultiLanguageText = MlsEnclose.ToMls(nameof(ControlPanelResources.StringIDNotReferenced), typeof(ControlPanelResources));
            this.labelRefernceStatus.Tag = "LabelReferenceStatus";
            // 
            // graphicsContainerReferenceAxis
            // 
            this.graphicsContainerReferenceAxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.graphicsContainerReferenceAxis.Enabled = false;
            this.graphicsContainerReferenceAxis.Location = new System.Drawing.Point(556, 31);
            this.graphicsContainerReferenceAxis.Name = "graphicsContainerReferenceAxis";
            this.graphicsContainerReferenceAxis.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.FitInside;
            this.graphicsContainerReferenceAxis.Size = new System.Drawing.Size(16, 16);
            this.graphicsContainerReferenceAxis.TabIndex = 16;
            this.graphicsContainerReferenceAxis.UseVisualStyleBackColor = false;
            this.graphicsContainerReferenceAxis.Tag = "GraphicsContainerReferenceAxis";
            this.graphicsContainerReferenceAxis.ButtonMode = false;
            this.graphicsContainerReferenceAxis.CanDrawFocusLine = true;
            // 
            // labelReferenceAxis
            // 
            this.labelReferenceAxis.AutoEllipsis = true;
            this.labelReferenceAxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.labelReferenceAxis.Enabled = false;
            this.labelReferenceAxis.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelReferenceAxis.Location = new System.Drawing.Point(555, 6);
            this.labelReferenceAxis.Name = "labelReferenceAxis";
            this.labelReferenceAxis.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.labelReferenceAxis.Size = new System.Drawing.Size(130, 18);
            this.labelReferenceAxis.Style = Siemens.Automation.UI.Controls.LabelStyle.Standard;
            this.labelReferenceAxis.TabIndex = 15;
            this.labelReferenceAxis.MultiLanguageText = MlsEnclose.ToMls(nameof(ControlPanelResources.labelReferenceAxisText), typeof(ControlPanelResources));
            this.labelReferenceAxis.Tag = "LabelReferenceAxis";
            // 
            // labelVelocityStatus
            // 
            this.labelVelocityStatus.AutoEllipsis = true;
            this.labelVelocityStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.labelVelocityStatus.Enabled = false;
            this.labelVelocityStatus.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelVelocityStatus.Location = new System.Drawing.Point(424, 30);
            this.labelVelocityStatus.Name = "labelVelocityStatus";
            this.labelVelocityStatus.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.labelVelocityStatus.Size = new System.Drawing.Size(110, 18);
            this.labelVelocityStatus.Style = Siemens.Automation.UI.Controls.LabelStyle.Standard;
            this.labelVelocityStatus.TabIndex = 14;
            this.labelVelocityStatus.MultiLanguageText = MlsEnclose.ToMls(nameof(ControlPanelResources.StringIDTestNotPerformed), typeof(ControlPanelResources));
            this.labelVelocityStatus.Tag = "LabelVelocityStatus";
            // 
            // graphicsContainerVelocityTest
            // 
            this.graphicsContainerVelocityTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.graphicsContainerVelocityTest.Enabled = false;
            this.graphicsContainerVelocityTest.Location = new System.Drawing.Point(402, 31);
            this.graphicsContainerVelocityTest.Name = "graphicsContainerVelocityTest";
            this.graphicsContainerVelocityTest.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.FitInside;
            this.graphicsContainerVelocityTest.Size = new System.Drawing.Size(16, 16);
            this.graphicsContainerVelocityTest.TabIndex = 13;
            this.graphicsContainerVelocityTest.UseVisualStyleBackColor = false;
            this.graphicsContainerVelocityTest.Tag = "GraphicsContainerVelocityTest";
            this.graphicsContainerVelocityTest.ButtonMode = false;
            this.graphicsContainerVelocityTest.CanDrawFocusLine = true;
            // 
            // labelVelocityTest
            // 
            this.labelVelocityTest.AutoEllipsis = true;
            this.labelVelocityTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.labelVelocityTest.Enabled = false;
            this.labelVelocityTest.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelVelocityTest.Location = new System.Drawing.Point(401, 6);
            this.labelVelocityTest.Name = "labelVelocityTest";
            this.labelVelocityTest.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.labelVelocityTest.Size = new System.Drawing.Size(132, 18);
            this.labelVelocityTest.Style = Siemens.Automation.UI.Controls.LabelStyle.Standard;
            this.labelVelocityTest.TabIndex = 12;
            this.labelVelocityTest.MultiLanguageText = MlsEnclose.ToMls(nameof(ControlPanelResources.labelVelocityTestText), typeof(ControlPanelResources));
            this.labelVelocityTest.Tag = "LabelVelocityTest";
            // 
            // labelWiringStatus
            // 
            this.labelWiringStatus.AutoEllipsis = true;
            this.labelWiringStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.labelWiringStatus.Enabled = false;
            this.labelWiringStatus.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelWiringStatus.Location = new System.Drawing.Point(275, 30);
            this.labelWiringStatus.Name = "labelWiringStatus";
            this.labelWiringStatus.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.labelWiringStatus.Size = new System.Drawing.Size(110, 18);
            this.labelWiringStatus.Style = Siemens.Automation.UI.Controls.LabelStyle.Standard;
            this.labelWiringStatus.TabIndex = 11;
            this.labelWiringStatus.MultiLanguageText = MlsEnclose.ToMls(nameof(ControlPanelResources.StringIDTestNotPerformed), typeof(ControlPanelResources));
            this.labelWiringStatus.Tag = "LabelWiringStatus";
            // 
            // graphicsContainerWiringTest
            // 
            this.graphicsContainerWiringTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.graphicsContainerWiringTest.Enabled = false;
            this.graphicsContainerWiringTest.Location = new System.Drawing.Point(253, 31);
            this.graphicsContainerWiringTest.Name = "graphicsContainerWiringTest";
            this.graphicsContainerWiringTest.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.FitInside;
            this.graphicsContainerWiringTest.Size = new System.Drawing.Size(16, 16);
            this.graphicsContainerWiringTest.TabIndex = 10;
            this.graphicsContainerWiringTest.ButtonMode = false;
            this.graphicsContainerWiringTest.CanDrawFocusLine = true;
            this.graphicsContainerWiringTest.UseVisualStyleBackColor = false;
            this.graphicsContainerWiringTest.Tag = "GraphicsContainerWiringTest";
            // 
            // labelWiringTest
            // 
            this.labelWiringTest.AutoEllipsis = true;
            this.labelWiringTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.labelWiringTest.Enabled = false;
            this.labelWiringTest.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelWiringTest.Location = new System.Drawing.Point(249, 6);
            this.labelWiringTest.Name = "labelWiringTest";
            this.labelWiringTest.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.labelWiringTest.Size = new System.Drawing.Size(133, 18);
            this.labelWiringTest.Style = Siemens.Automation.UI.Controls.LabelStyle.Standard;
            this.labelWiringTest.TabIndex = 9;
            this.labelWiringTest.MultiLanguageText = MlsEnclose.ToMls(nameof(ControlPanelResources.labelWiringTestText), typeof(ControlPanelResources));
            this.labelWiringTest.Tag = "LabelWiringTest";
            // 
            // buttonDeactivate
            // 
            this.buttonDeactivate.AutoEllipsis = true;
            this.buttonDeactivate.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonDeactivate.IconDisabled")));
            this.buttonDeactivate.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("buttonDeactivate.IconDown")));
            this.buttonDeactivate.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("buttonDeactivate.IconNormal")));
            this.buttonDeactivate.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("buttonDeactivate.IconOver")));
            this.buttonDeactivate.Location = new System.Drawing.Point(115, 28);
            this.buttonDeactivate.Name = "buttonDeactivate";
            this.buttonDeactivate.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.No;
            this.buttonDeactivate.Size = new System.Drawing.Size(98, 20);
            this.buttonDeactivate.SwitchMode = true;
            this.buttonDeactivate.SwitchState = true;
            this.buttonDeactivate.TabIndex = 3;
            this.buttonDeactivate.MultiLanguageText = MlsEnclose.ToMls(nameof(ControlPanelResources.buttonDeactivateText), typeof(ControlPanelResources));
            this.buttonDeactivate.Tag = "ButtonDeactivate";
            this.buttonDeactivate.UseVisualStyleBackColor = true;
            this.buttonDeactivate.Click += new System.EventHandler(this.OnButtonActivateClicked);
            // 
            // buttonActivate
            // 
            this.buttonActivate.AutoEllipsis = true;
            this.buttonActivate.IconDisabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonActivate.IconDisabled")));
            this.buttonActivate.IconDown = ((System.Drawing.Bitmap)(resources.GetObject("buttonActivate.IconDown")));
            this.buttonActivate.IconNormal = ((System.Drawing.Bitmap)(resources.GetObject("buttonActivate.IconNormal")));
            this.buttonActivate.IconOver = ((System.Drawing.Bitmap)(resources.GetObject("buttonActivate.IconOver")));
            this.buttonActivate.Location = new System.Drawing.Point(9, 28);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.ShowIcon = Siemens.Automation.UI.Controls.ShowIcon.No;
            this.buttonActivate.Size = new System.Drawing.Size(98, 20);
            this.buttonActivate.SwitchMode = true;
            this.buttonDeactivate.SwitchState = true;
            this.buttonActivate.TabIndex = 2;
            this.buttonActivate.MultiLanguageText = MlsEnclose.ToMls(nameof(ControlPanelResources.buttonActivateText), typeof(ControlPanelResources));
            this.buttonActivate.Tag = "ButtonActivate";
            this.buttonActivate.UseVisualStyleBackColor = true;
            this.buttonActivate.Click += new System.EventHandler(this.OnButtonDeactivateClicked);
            // 
            // labelControlPanel
            // 
            this.labelControlPanel.AutoEllipsis = true;
            this.labelControlPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.labelControlPanel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.Two;
            this.labelControlPanel.Location = new System.Drawing.Point(9, 6);
            this.labelControlPanel.Name = "labelControlPanel";
            this.labelControlPanel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Standard;
            this.labelControlPanel.Size = new System.Drawing.Size(213, 18);
            this.labelControlPanel.Style = Siemens.Automation.UI.Controls.LabelStyle.Standard;
            this.labelControlPanel.TabIndex = 1;
            this.labelControlPanel.MultiLanguageText = MlsEnclose.ToMls(nameof(ControlPanelResources.labelControlPanelText), typeof(ControlPanelResources));
            // 
            // graphicsContainerControlPanel
            // 
            this.graphicsContainerControlPanel.Location = new System.Drawing.Point(0, 1);
            this.graphicsContainerControlPanel.Tag = "graphicsContainerControlPanel";
            this.graphicsContainerControlPanel.ButtonMode = false;
            this.graphicsContainerControlPanel.CanDrawFocusLine = false;
            this.graphicsContainerControlPanel.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.None;
            this.graphicsContainerControlPanel.Size = new System.Drawing.Size(850, 59);
            this.graphicsContainerControlPanel.TabIndex = 0;
            this.graphicsContainerControlPanel.UseVisualStyleBackColor = true;
            // 
            // ControlPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.positionRasterGroupBox);
            this.Name = "ControlPanel";
            this.Size = new System.Drawing.Size(850, 61);
            this.positionRasterGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
