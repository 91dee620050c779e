/*
 * A user control places counter fields around a picture of the interface: input check boxes with
 * value labels on the left, status text boxes on the right, and a grouped block of limit and
 * reference values below. IVersionSupport.SwitchToVersion moves these controls for a given major
 * version. It chooses one of three private layout methods. The version 3 layout first runs the
 * version 2 layout and then changes the image, its height, the compare field and the group
 * position. Each layout method reloads the image from this type's resources. Version-specific
 * positions come only from a SwitchToVersion call, because the designer layout puts the input rows
 * in the version 1 order but uses the version 3 image height.
 */
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.TmBase;
using Siemens.Welrator.Tech.TmBase.Editor;
using System.Drawing;
using System.Diagnostics;


namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// Represents the interface view for the HSC1500.
    /// </summary>
    public class HSC1500IntrfaceView : UserControl, IVersionSupport
    {
        /// <summary>
        /// The constructor only builds the designer layout and does not choose a version.
        /// </summary>
        public HSC1500IntrfaceView()
        {
            InitializeComponent();

        }

        #region IVersionSupport Members
        public void SwitchToVersion(int majorVersion)
        {
            // Default shares a label with case 3, so any value other than 0, 1 or 2 gets the
            // version 3 layout; for example, 4 or -1 both do.
            switch (majorVersion)
            {
                //default we provide version 3.
                default:
                case 3: 
                    SwitchToVersion3();              
                    break;

                case 2:
                    SwitchToVersion2();              
                    break;

                case 1:
                case 0:
                    // Versions 0 and 1 share one layout.
                    SwitchToVersion1();
                    break;
            }
        }


        /// <summary>
        /// The image of V1 is modified (removed the compare input).
        /// </summary>
        private void SwitchToVersion1()
        {

            //----------------------same as v2 start -----
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HSC1500IntrfaceView));
            // Height 408 is one 24 px row shorter than the version 3 image (432), because this
            // layout has no compare row.
            HSC1500InterfaceImage.Size = new System.Drawing.Size(228, 408);
            this.HSC1500InterfaceImage.Image = ( System.Drawing.Image)(resources.GetObject("HSC1500InterfaceImage"));
            // The compare row sits at y 420, which is just past the image bottom (12 + 408 = 420),
            // so it is hidden.
            CompareMeasuredValue.Visible = false;

            //Input Status
            SetCountValueValue.Location = new System.Drawing.Point(300, 60);
            // Rows step 24 px from y 60, with SetCountValue first; the capture, sync,
            // error-acknowledge and event-acknowledge rows follow at 84 to 156.
            CaptureEnableValue.Location = new System.Drawing.Point(300, 84);
            SyncEnableValue.Location = new System.Drawing.Point(300, 108);
            ErrorACKValue.Location = new System.Drawing.Point(300, 132);
            EventACKValue.Location = new System.Drawing.Point(300, 156);

            // Each check box is 15 px wide at x 282, so its value label at x 300 sits just to its
            // right.
            SetCountValue.Location = new System.Drawing.Point(282, 60);
            CaptureEnable.Location = new System.Drawing.Point(282, 84);
            SyncEnable.Location = new System.Drawing.Point(282, 108);
            ErrorACK.Location = new System.Drawing.Point(282, 132);
            EventACK.Location = new System.Drawing.Point(282, 156);

            // The new-count label and box follow the SetCountValue row's y, so they stay on the
            // same line as it.
            NewCountValueLabel.Location = new System.Drawing.Point(30, 60);
            NewCountValue.Location = new System.Drawing.Point(162, 60);


            //-------------------- same as v2 end-----

            ExtendedInterface.Top = 432;
        }

        /// <summary>
        /// Switch the HSC1500 from version 1 to version 2.
        /// The image of V2 is modified (input status down side, the labels is shorter.)
        /// </summary>
        private void SwitchToVersion2()
        {

            //----------------------same as v1 start -----
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HSC1500IntrfaceView));
            // The size matches version 1, but the image is taken from a different resource name.
            this.HSC1500InterfaceImage.Size = new System.Drawing.Size(228, 408);
            this.HSC1500InterfaceImage.Image = ((System.Drawing.Image)(resources.GetObject("HSC1500InterfaceImageV2")));
            CompareMeasuredValue.Visible = false;

            //Input Status
            SetCountValueValue.Location = new System.Drawing.Point(300, 156);
            // In this layout the capture, sync and acknowledge rows move up to 60 to 132, and
            // SetCountValue drops to the last row at 156.
            CaptureEnableValue.Location = new System.Drawing.Point(300, 60);
            SyncEnableValue.Location = new System.Drawing.Point(300, 84);
            ErrorACKValue.Location = new System.Drawing.Point(300, 108);
            EventACKValue.Location = new System.Drawing.Point(300, 132);

            SetCountValue.Location = new System.Drawing.Point(282, 156);
            CaptureEnable.Location = new System.Drawing.Point(282, 60);
            SyncEnable.Location = new System.Drawing.Point(282, 84);
            ErrorACK.Location = new System.Drawing.Point(282, 108);
            EventACK.Location = new System.Drawing.Point(282, 132);

            // The new-count pair moves to 156 so it stays level with SetCountValue.
            NewCountValueLabel.Location = new System.Drawing.Point(30, 156);
            NewCountValue.Location = new System.Drawing.Point(162, 156);


            //-------------------- same as v1 end-----

            ExtendedInterface.Top = 432;
        }


        /// <summary>
        /// Switch the HSC1500 from version 2 to version 3.
        /// The image of V3 is modified (the compare input is visible).
        /// </summary>
        private void SwitchToVersion3()
        {
            // switch to version 2 at first
            SwitchToVersion2();
          
            // At this point the row positions come from the version 2 layout, and only the image,
            // the compare field and the group position change below.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HSC1500IntrfaceView));
            // 432 = 408 + 24, which adds one row for the compare field.
            HSC1500InterfaceImage.Size = new System.Drawing.Size(228, 432);
            this.HSC1500InterfaceImage.Image = ((System.Drawing.Image)(resources.GetObject("HSC1500InterfaceImageV3")));
            // The compare row at y 420 now lies inside the image (12 + 432 = 444).
            CompareMeasuredValue.Visible = true;
            
            // 456 keeps the 12 px gap below the larger image's bottom (444), just as 432 does
            // below 420 in the other layouts.
            ExtendedInterface.Top = 432+24;
        }    
        #endregion


        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// In the designer this picture is at (336, 12) and disabled; the version methods replace
        /// its Image and Size.
        /// </summary>
        private GraphicsContainer HSC1500InterfaceImage;
        private Label SwGateValue;
        private Label SetCountValueValue;
        private Label CaptureEnableValue;
        private Label SyncEnableValue;
        private Label ErrorACKValue;
        private Label EventACKValue;
        private CheckBox SwGate;
        private CheckBox SetCountValue;
        private CheckBox CaptureEnable;
        private CheckBox SyncEnable;
        private CheckBox ErrorACK;
        private CheckBox EventACK;
        /// <summary>
        /// Internal text boxes can be reached by other types in the assembly; each has a Tag equal
        /// to its name.
        /// </summary>
        internal TextBox StatusHW;
        internal TextBox StatusGate;
        internal TextBox StatusUp;
        internal TextBox StatusDown;
        internal TextBox CompResult0;
        internal TextBox CompResult1;
        internal TextBox SyncStatus;
        internal TextBox CaptureStatus;
        internal TextBox CapturedValue;
        internal TextBox ZeroStatus;
        internal TextBox PosOverflow;
        internal TextBox NegOverflow;
        internal TextBox Error;
        internal TextBox ErrorID;
        internal TextBox CountValue;
        internal TextBox MeasuredValue;
        internal TextBox CurUpperLimit;
        internal TextBox CurReferenceValue1;
        internal TextBox CurReferenceValue0;
        internal TextBox CurStartValue;
        internal TextBox CurLowerLimit;
        private Label CurUpperLimitLabel;
        private Label CurReferenceValue1Label;
        private Label CurReferenceValue0Label;
        private Label CurStartValueLabel;
        private Label CurLowerLimitLabel;
        private CheckBox SetUpperLimit;
        private CheckBox SetReferenceValue1;
        private CheckBox SetReferenceValue0;
        private CheckBox SetStartValue;
        private CheckBox SetLowerLimit;
        internal TextBox NewUpperLimit;
        internal TextBox NewReferenceValue1;
        internal TextBox NewReferenceValue0;
        internal TextBox NewStartValue;
        internal TextBox ErrorText;
        private Label NewUpperLimitLabel;
        private Label NewReferenceValue1Label;
        private Label NewReferenceValue0Label;
        private Label NewStartValueLabel;
        private Label NewLowerLimitLabel;
        private Label NewCountValueLabel;
        internal TextBox NewCountValue;
        internal TextBox NewLowerLimit;
        private Label ErrorTextLabel;
        /// <summary>
        /// This group holds the new and current limit and reference values and the error text; only
        /// its Top changes between versions.
        /// </summary>
        private GroupBox ExtendedInterface;
        /// <summary>
        /// This is the only control whose visibility depends on the version.
        /// </summary>
        internal TextBox CompareMeasuredValue;
        /// <summary>
        /// The _M boxes start hidden, sit on the same spots as their counterparts without the
        /// suffix, and share those counterparts' AccessibleName; the code shown here never makes
        /// them visible.
        /// </summary>
        internal TextBox NewReferenceValue0_M;
        internal TextBox CurReferenceValue0_M;
        internal TextBox NewReferenceValue1_M;
        internal TextBox CurReferenceValue1_M;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true when the call comes from Dispose, and only then are managed
            // components released.
            if (disposing)
            {
                // InitializeComponent shown here never assigns components, so this check keeps
                // Dispose from throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call runs in both cases and disposes the control and its child controls.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HSC1500InterfaceImage = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.SyncStatus = new Siemens.Automation.UI.Controls.TextBox();
            this.CapturedValue = new Siemens.Automation.UI.Controls.TextBox();
            this.ZeroStatus = new Siemens.Automation.UI.Controls.TextBox();
            this.NegOverflow = new Siemens.Automation.UI.Controls.TextBox();
            this.ErrorID = new Siemens.Automation.UI.Controls.TextBox();
            this.MeasuredValue = new Siemens.Automation.UI.Controls.TextBox();
            this.CurLowerLimit = new Siemens.Automation.UI.Controls.TextBox();
            this.CurStartValue = new Siemens.Automation.UI.Controls.TextBox();
            this.CurReferenceValue0 = new Siemens.Automation.UI.Controls.TextBox();
            this.CurReferenceValue1 = new Siemens.Automation.UI.Controls.TextBox();
            this.CurUpperLimit = new Siemens.Automation.UI.Controls.TextBox();
            this.StatusDown = new Siemens.Automation.UI.Controls.TextBox();
            this.CompResult0 = new Siemens.Automation.UI.Controls.TextBox();
            this.CompResult1 = new Siemens.Automation.UI.Controls.TextBox();
            this.ErrorACK = new Siemens.Automation.UI.Controls.CheckBox();
            this.EventACK = new Siemens.Automation.UI.Controls.CheckBox();
            this.CountValue = new Siemens.Automation.UI.Controls.TextBox();
            this.Error = new Siemens.Automation.UI.Controls.TextBox();
            this.SyncEnable = new Siemens.Automation.UI.Controls.CheckBox();
            this.CaptureEnable = new Siemens.Automation.UI.Controls.CheckBox();
            this.SetCountValue = new Siemens.Automation.UI.Controls.CheckBox();
            this.SwGate = new Siemens.Automation.UI.Controls.CheckBox();
            this.StatusUp = new Siemens.Automation.UI.Controls.TextBox();
            this.StatusGate = new Siemens.Automation.UI.Controls.TextBox();
            this.StatusHW = new Siemens.Automation.UI.Controls.TextBox();
            this.PosOverflow = new Siemens.Automation.UI.Controls.TextBox();
            this.CaptureStatus = new Siemens.Automation.UI.Controls.TextBox();
            this.SwGateValue = new Siemens.Automation.UI.Controls.Label();
            this.SetCountValueValue = new Siemens.Automation.UI.Controls.Label();
            this.CaptureEnableValue = new Siemens.Automation.UI.Controls.Label();
            this.SyncEnableValue = new Siemens.Automation.UI.Controls.Label();
            this.ErrorACKValue = new Siemens.Automation.UI.Controls.Label();
            this.EventACKValue = new Siemens.Automation.UI.Controls.Label();
            this.ErrorTextLabel = new Siemens.Automation.UI.Controls.Label();
            this.CurLowerLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.CurStartValueLabel = new Siemens.Automation.UI.Controls.Label();
            this.CurReferenceValue0Label = new Siemens.Automation.UI.Controls.Label();
            this.CurReferenceValue1Label = new Siemens.Automation.UI.Controls.Label();
            this.CurUpperLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.SetReferenceValue1 = new Siemens.Automation.UI.Controls.CheckBox();
            this.SetReferenceValue0 = new Siemens.Automation.UI.Controls.CheckBox();
            this.SetStartValue = new Siemens.Automation.UI.Controls.CheckBox();
            this.SetLowerLimit = new Siemens.Automation.UI.Controls.CheckBox();
            this.NewUpperLimit = new Siemens.Automation.UI.Controls.TextBox();
            this.NewReferenceValue1 = new Siemens.Automation.UI.Controls.TextBox();
            this.NewReferenceValue0 = new Siemens.Automation.UI.Controls.TextBox();
            this.NewStartValue = new Siemens.Automation.UI.Controls.TextBox();
            this.NewLowerLimit = new Siemens.Automation.UI.Controls.TextBox();
            this.ErrorText = new Siemens.Automation.UI.Controls.TextBox();
            this.NewCountValue = new Siemens.Automation.UI.Controls.TextBox();
            this.NewUpperLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.NewReferenceValue1Label = new Siemens.Automation.UI.Controls.Label();
            this.NewReferenceValue0Label = new Siemens.Automation.UI.Controls.Label();
            this.NewStartValueLabel = new Siemens.Automation.UI.Controls.Label();
            this.NewLowerLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.NewCountValueLabel = new Siemens.Automation.UI.Controls.Label();
            this.SetUpperLimit = new Siemens.Automation.UI.Controls.CheckBox();
            this.ExtendedInterface = new Siemens.Automation.UI.Controls.GroupBox();
            this.CompareMeasuredValue = new Siemens.Automation.UI.Controls.TextBox();
            this.CurReferenceValue1_M = new Siemens.Automation.UI.Controls.TextBox();
            this.NewReferenceValue1_M = new Siemens.Automation.UI.Controls.TextBox();
            this.CurReferenceValue0_M = new Siemens.Automation.UI.Controls.TextBox();
            this.NewReferenceValue0_M = new Siemens.Automation.UI.Controls.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.SyncStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CapturedValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZeroStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NegOverflow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeasuredValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurStartValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurReferenceValue0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurReferenceValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompResult0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompResult1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusGate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusHW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PosOverflow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CaptureStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewReferenceValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewReferenceValue0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewStartValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewCountValue)).BeginInit();
            this.ExtendedInterface.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CompareMeasuredValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurReferenceValue1_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewReferenceValue1_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurReferenceValue0_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewReferenceValue0_M)).BeginInit();
            this.SuspendLayout();
            // 
            // HSC1500InterfaceImage
            // 
            this.HSC1500InterfaceImage.BackColor = System.Drawing.Color.Transparent;
            this.HSC1500InterfaceImage.DisabledImage = this.HSC1500InterfaceImage.Image;
            this.HSC1500InterfaceImage.DownImage = this.HSC1500InterfaceImage.Image;
            this.HSC1500InterfaceImage.Enabled = false;
            this.HSC1500InterfaceImage.Location = new System.Drawing.Point(336, 12);
            this.HSC1500InterfaceImage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.HSC1500InterfaceImage.Name = "HSC1500InterfaceImage";
            this.HSC1500InterfaceImage.NormalImage = this.HSC1500InterfaceImage.Image;
            this.HSC1500InterfaceImage.OverImage = this.HSC1500InterfaceImage.Image;
            this.HSC1500InterfaceImage.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.NoResize;
            this.HSC1500InterfaceImage.Size = new System.Drawing.Size(228, 432);
            this.HSC1500InterfaceImage.TabIndex = 1;
            this.HSC1500InterfaceImage.TabStop = false;
            this.HSC1500InterfaceImage.Tag = "";
            this.HSC1500InterfaceImage.UseVisualStyleBackColor = false;
            // 
            // SyncStatus
            // 
            this.SyncStatus.AccessibleName = "SyncStatus";
            this.SyncStatus.Location = new System.Drawing.Point(564, 180);
            this.SyncStatus.Name = "SyncStatus";
            this.SyncStatus.ShouldValidateValue = true;
            this.SyncStatus.Size = new System.Drawing.Size(114, 18);
            this.SyncStatus.TabIndex = 46;
            this.SyncStatus.Tag = "SyncStatus";
            this.SyncStatus.Text = "";
            // 
            // CapturedValue
            // 
            this.CapturedValue.AccessibleName = "CapturedValue";
            this.CapturedValue.Location = new System.Drawing.Point(564, 228);
            this.CapturedValue.Name = "CapturedValue";
            this.CapturedValue.ShouldValidateValue = true;
            this.CapturedValue.Size = new System.Drawing.Size(114, 18);
            this.CapturedValue.TabIndex = 48;
            this.CapturedValue.Tag = "CapturedValue";
            this.CapturedValue.Text = "";
            // 
            // ZeroStatus
            // 
            this.ZeroStatus.AccessibleName = "ZeroStatus";
            this.ZeroStatus.Location = new System.Drawing.Point(564, 252);
            this.ZeroStatus.Name = "ZeroStatus";
            this.ZeroStatus.ShouldValidateValue = true;
            this.ZeroStatus.Size = new System.Drawing.Size(114, 18);
            this.ZeroStatus.TabIndex = 49;
            this.ZeroStatus.Tag = "ZeroStatus";
            this.ZeroStatus.Text = "";
            // 
            // NegOverflow
            // 
            this.NegOverflow.AccessibleName = "NegOverflow";
            this.NegOverflow.Location = new System.Drawing.Point(564, 300);
            this.NegOverflow.Name = "NegOverflow";
            this.NegOverflow.ShouldValidateValue = true;
            this.NegOverflow.Size = new System.Drawing.Size(114, 18);
            this.NegOverflow.TabIndex = 51;
            this.NegOverflow.Tag = "NegOverflow";
            this.NegOverflow.Text = "";
            // 
            // ErrorID
            // 
            this.ErrorID.AccessibleName = "ErrorID";
            this.ErrorID.Location = new System.Drawing.Point(564, 348);
            this.ErrorID.Name = "ErrorID";
            this.ErrorID.ShouldValidateValue = true;
            this.ErrorID.Size = new System.Drawing.Size(114, 18);
            this.ErrorID.TabIndex = 53;
            this.ErrorID.Tag = "ErrorID";
            this.ErrorID.Text = "";
            // 
            // MeasuredValue
            // 
            this.MeasuredValue.AccessibleName = "MeasuredValue";
            this.MeasuredValue.Location = new System.Drawing.Point(564, 396);
            this.MeasuredValue.Name = "MeasuredValue";
            this.MeasuredValue.ShouldValidateValue = true;
            this.MeasuredValue.Size = new System.Drawing.Size(114, 18);
            this.MeasuredValue.TabIndex = 55;
            this.MeasuredValue.Tag = "MeasuredValue";
            this.MeasuredValue.Text = "";
            // 
            // CurLowerLimit
            // 
            this.CurLowerLimit.AccessibleName = "CurLowerLimit";
            this.CurLowerLimit.Location = new System.Drawing.Point(552, 96);
            this.CurLowerLimit.Name = "CurLowerLimit";
            this.CurLowerLimit.ShouldValidateValue = true;
            this.CurLowerLimit.Size = new System.Drawing.Size(114, 18);
            this.CurLowerLimit.TabIndex = 60;
            this.CurLowerLimit.Tag = "CurLowerLimit";
            this.CurLowerLimit.Text = "";
            // 
            // CurStartValue
            // 
            this.CurStartValue.AccessibleName = "CurStartValue";
            this.CurStartValue.Location = new System.Drawing.Point(552, 72);
            this.CurStartValue.Name = "CurStartValue";
            this.CurStartValue.ShouldValidateValue = true;
            this.CurStartValue.Size = new System.Drawing.Size(114, 18);
            this.CurStartValue.TabIndex = 59;
            this.CurStartValue.Tag = "CurStartValue";
            this.CurStartValue.Text = "";
            // 
            // CurReferenceValue0
            // 
            this.CurReferenceValue0.AccessibleName = "CurReferenceValue0";
            this.CurReferenceValue0.Location = new System.Drawing.Point(552, 48);
            this.CurReferenceValue0.Name = "CurReferenceValue0";
            this.CurReferenceValue0.ShouldValidateValue = true;
            this.CurReferenceValue0.Size = new System.Drawing.Size(114, 18);
            this.CurReferenceValue0.TabIndex = 58;
            this.CurReferenceValue0.Tag = "CurReferenceValue0";
            this.CurReferenceValue0.Text = "";
            // 
            // CurReferenceValue1
            // 
            this.CurReferenceValue1.AccessibleName = "CurReferenceValue1";
            this.CurReferenceValue1.Location = new System.Drawing.Point(552, 24);
            this.CurReferenceValue1.Name = "CurReferenceValue1";
            this.CurReferenceValue1.ShouldValidateValue = true;
            this.CurReferenceValue1.Size = new System.Drawing.Size(114, 18);
            this.CurReferenceValue1.TabIndex = 57;
            this.CurReferenceValue1.Tag = "CurReferenceValue1";
            this.CurReferenceValue1.Text = "";
            // 
            // CurUpperLimit
            // 
            this.CurUpperLimit.AccessibleName = "CurUpperLimit";
            this.CurUpperLimit.Location = new System.Drawing.Point(552, 0);
            this.CurUpperLimit.Name = "CurUpperLimit";
            this.CurUpperLimit.ShouldValidateValue = true;
            this.CurUpperLimit.Size = new System.Drawing.Size(114, 18);
            this.CurUpperLimit.TabIndex = 56;
            this.CurUpperLimit.Tag = "CurUpperLimit";
            this.CurUpperLimit.Text = "";
            // 
            // StatusDown
            // 
            this.StatusDown.AccessibleName = "StatusDown";
            this.StatusDown.Location = new System.Drawing.Point(564, 108);
            this.StatusDown.Name = "StatusDown";
            this.StatusDown.ShouldValidateValue = true;
            this.StatusDown.Size = new System.Drawing.Size(114, 18);
            this.StatusDown.TabIndex = 43;
            this.StatusDown.Tag = "StatusDown";
            this.StatusDown.Text = "";
            // 
            // CompResult0
            // 
            this.CompResult0.AccessibleName = "CompResult0";
            this.CompResult0.Location = new System.Drawing.Point(564, 132);
            this.CompResult0.Name = "CompResult0";
            this.CompResult0.ShouldValidateValue = true;
            this.CompResult0.Size = new System.Drawing.Size(114, 18);
            this.CompResult0.TabIndex = 44;
            this.CompResult0.Tag = "CompResult0";
            this.CompResult0.Text = "";
            // 
            // CompResult1
            // 
            this.CompResult1.AccessibleName = "CompResult1";
            this.CompResult1.Location = new System.Drawing.Point(564, 156);
            this.CompResult1.Name = "CompResult1";
            this.CompResult1.ShouldValidateValue = true;
            this.CompResult1.Size = new System.Drawing.Size(114, 18);
            this.CompResult1.TabIndex = 45;
            this.CompResult1.Tag = "CompResult1";
            this.CompResult1.Text = "";
            // 
            // ErrorACK
            // 
            this.ErrorACK.AreaRectangle = new System.Drawing.Rectangle(0, 0, 33, 18);
            this.ErrorACK.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.ErrorACK.Location = new System.Drawing.Point(282, 132);
            this.ErrorACK.Name = "ErrorACK";
            this.ErrorACK.ReadOnly = false;
            this.ErrorACK.Size = new System.Drawing.Size(15, 18);
            this.ErrorACK.TabIndex = 14;
            this.ErrorACK.Tag = "ErrorACK";
            this.ErrorACK.UseVisualStyleBackColor = true;
            // 
            // EventACK
            // 
            this.EventACK.AreaRectangle = new System.Drawing.Rectangle(0, 0, 33, 18);
            this.EventACK.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.EventACK.Location = new System.Drawing.Point(282, 156);
            this.EventACK.Name = "EventACK";
            this.EventACK.ReadOnly = false;
            this.EventACK.Size = new System.Drawing.Size(15, 18);
            this.EventACK.TabIndex = 15;
            this.EventACK.Tag = "EventACK";
            this.EventACK.UseVisualStyleBackColor = true;
            // 
            // CountValue
            // 
            this.CountValue.AccessibleName = "CountValue";
            this.CountValue.Location = new System.Drawing.Point(564, 372);
            this.CountValue.Name = "CountValue";
            this.CountValue.ShouldValidateValue = true;
            this.CountValue.Size = new System.Drawing.Size(114, 18);
            this.CountValue.TabIndex = 54;
            this.CountValue.Tag = "CountValue";
            this.CountValue.Text = "";
            // 
            // Error
            // 
            this.Error.AccessibleName = "Error";
            this.Error.Location = new System.Drawing.Point(564, 324);
            this.Error.Name = "Error";
            this.Error.ShouldValidateValue = true;
            this.Error.Size = new System.Drawing.Size(114, 18);
            this.Error.TabIndex = 52;
            this.Error.Tag = "Error";
            this.Error.Text = "";
            // 
            // SyncEnable
            // 
            this.SyncEnable.AreaRectangle = new System.Drawing.Rectangle(0, 0, 33, 18);
            this.SyncEnable.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.SyncEnable.Location = new System.Drawing.Point(282, 108);
            this.SyncEnable.Name = "SyncEnable";
            this.SyncEnable.ReadOnly = false;
            this.SyncEnable.Size = new System.Drawing.Size(15, 18);
            this.SyncEnable.TabIndex = 13;
            this.SyncEnable.Tag = "SyncEnable";
            this.SyncEnable.UseVisualStyleBackColor = true;
            // 
            // CaptureEnable
            // 
            this.CaptureEnable.AreaRectangle = new System.Drawing.Rectangle(0, 0, 33, 18);
            this.CaptureEnable.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.CaptureEnable.Location = new System.Drawing.Point(282, 84);
            this.CaptureEnable.Name = "CaptureEnable";
            this.CaptureEnable.ReadOnly = false;
            this.CaptureEnable.Size = new System.Drawing.Size(15, 18);
            this.CaptureEnable.TabIndex = 12;
            this.CaptureEnable.Tag = "CaptureEnable";
            this.CaptureEnable.UseVisualStyleBackColor = true;
            // 
            // SetCountValue
            // 
            this.SetCountValue.AreaRectangle = new System.Drawing.Rectangle(0, 0, 33, 18);
            this.SetCountValue.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.SetCountValue.Location = new System.Drawing.Point(282, 60);
            this.SetCountValue.Name = "SetCountValue";
            this.SetCountValue.ReadOnly = false;
            this.SetCountValue.Size = new System.Drawing.Size(15, 18);
            this.SetCountValue.TabIndex = 11;
            this.SetCountValue.Tag = "SetCountValue";
            this.SetCountValue.UseVisualStyleBackColor = true;
            // 
            // SwGate
            // 
            this.SwGate.AreaRectangle = new System.Drawing.Rectangle(0, 0, 33, 18);
            this.SwGate.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.SwGate.Location = new System.Drawing.Point(282, 36);
            this.SwGate.Name = "SwGate";
            this.SwGate.ReadOnly = false;
            this.SwGate.Size = new System.Drawing.Size(15, 18);
            this.SwGate.TabIndex = 10;
            this.SwGate.Tag = "SwGate";
            this.SwGate.UseVisualStyleBackColor = true;
            // 
            // StatusUp
            // 
            this.StatusUp.AccessibleName = "StatusUp";
            this.StatusUp.Location = new System.Drawing.Point(564, 84);
            this.StatusUp.Name = "StatusUp";
            this.StatusUp.ShouldValidateValue = true;
            this.StatusUp.Size = new System.Drawing.Size(114, 18);
            this.StatusUp.TabIndex = 42;
            this.StatusUp.Tag = "StatusUp";
            this.StatusUp.Text = "";
            // 
            // StatusGate
            // 
            this.StatusGate.AccessibleName = "StatusGate";
            this.StatusGate.Location = new System.Drawing.Point(564, 60);
            this.StatusGate.Name = "StatusGate";
            this.StatusGate.ShouldValidateValue = true;
            this.StatusGate.Size = new System.Drawing.Size(114, 18);
            this.StatusGate.TabIndex = 41;
            this.StatusGate.Tag = "StatusGate";
            this.StatusGate.Text = "";
            // 
            // StatusHW
            // 
            this.StatusHW.AccessibleName = "StatusHW";
            this.StatusHW.Location = new System.Drawing.Point(564, 36);
            this.StatusHW.Name = "StatusHW";
            this.StatusHW.ShouldValidateValue = true;
            this.StatusHW.Size = new System.Drawing.Size(114, 18);
            this.StatusHW.TabIndex = 40;
            this.StatusHW.Tag = "StatusHW";
            this.StatusHW.Text = "";
            // 
            // PosOverflow
            // 
            this.PosOverflow.AccessibleName = "PosOverflow";
            this.PosOverflow.Location = new System.Drawing.Point(564, 276);
            this.PosOverflow.Name = "PosOverflow";
            this.PosOverflow.ShouldValidateValue = true;
            this.PosOverflow.Size = new System.Drawing.Size(114, 18);
            this.PosOverflow.TabIndex = 50;
            this.PosOverflow.Tag = "PosOverflow";
            this.PosOverflow.Text = "";
            // 
            // CaptureStatus
            // 
            this.CaptureStatus.AccessibleName = "CaptureStatus";
            this.CaptureStatus.Location = new System.Drawing.Point(564, 204);
            this.CaptureStatus.Name = "CaptureStatus";
            this.CaptureStatus.ShouldValidateValue = true;
            this.CaptureStatus.Size = new System.Drawing.Size(114, 18);
            this.CaptureStatus.TabIndex = 47;
            this.CaptureStatus.Tag = "CaptureStatus";
            this.CaptureStatus.Text = "";
            // 
            // SwGateValue
            // 
            this.SwGateValue.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.SwGateValue.Location = new System.Drawing.Point(300, 36);
            this.SwGateValue.Name = "SwGateValue";
            this.SwGateValue.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.SwGateValue.Size = new System.Drawing.Size(36, 18);
            this.SwGateValue.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.SwGateValue.TabIndex = 2;
            this.SwGateValue.Tag = "SwGate";
            this.SwGateValue.Text = "False";
            this.SwGateValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SwGateValue.UseMnemonic = false;
            // 
            // SetCountValueValue
            // 
            this.SetCountValueValue.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.SetCountValueValue.Location = new System.Drawing.Point(300, 60);
            this.SetCountValueValue.Name = "SetCountValueValue";
            this.SetCountValueValue.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.SetCountValueValue.Size = new System.Drawing.Size(36, 18);
            this.SetCountValueValue.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.SetCountValueValue.TabIndex = 2;
            this.SetCountValueValue.Tag = "SetCountValue";
            this.SetCountValueValue.Text = "False";
            this.SetCountValueValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SetCountValueValue.UseMnemonic = false;
            // 
            // CaptureEnableValue
            // 
            this.CaptureEnableValue.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.CaptureEnableValue.Location = new System.Drawing.Point(300, 84);
            this.CaptureEnableValue.Name = "CaptureEnableValue";
            this.CaptureEnableValue.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.CaptureEnableValue.Size = new System.Drawing.Size(36, 18);
            this.CaptureEnableValue.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.CaptureEnableValue.TabIndex = 2;
            this.CaptureEnableValue.Tag = "CaptureEnable";
            this.CaptureEnableValue.Text = "False";
            this.CaptureEnableValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CaptureEnableValue.UseMnemonic = false;
            // 
            // SyncEnableValue
            // 
            this.SyncEnableValue.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.SyncEnableValue.Location = new System.Drawing.Point(300, 108);
            this.SyncEnableValue.Name = "SyncEnableValue";
            this.SyncEnableValue.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.SyncEnableValue.Size = new System.Drawing.Size(36, 18);
            this.SyncEnableValue.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.SyncEnableValue.TabIndex = 2;
            this.SyncEnableValue.Tag = "SyncEnable";
            this.SyncEnableValue.Text = "False";
            this.SyncEnableValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SyncEnableValue.UseMnemonic = false;
            // 
            // ErrorACKValue
            // 
            this.ErrorACKValue.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.ErrorACKValue.Location = new System.Drawing.Point(300, 132);
            this.ErrorACKValue.Name = "ErrorACKValue";
            this.ErrorACKValue.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.ErrorACKValue.Size = new System.Drawing.Size(36, 18);
            this.ErrorACKValue.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.ErrorACKValue.TabIndex = 2;
            this.ErrorACKValue.Tag = "ErrorACK";
            this.ErrorACKValue.Text = "False";
            this.ErrorACKValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ErrorACKValue.UseMnemonic = false;
            // 
            // EventACKValue
            // 
            this.EventACKValue.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.EventACKValue.Location = new System.Drawing.Point(300, 156);
            this.EventACKValue.Name = "EventACKValue";
            this.EventACKValue.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.EventACKValue.Size = new System.Drawing.Size(36, 18);
            this.EventACKValue.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.EventACKValue.TabIndex = 2;
            this.EventACKValue.Tag = "EventACK";
            this.EventACKValue.Text = "False";
            this.EventACKValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.EventACKValue.UseMnemonic = false;
            // 
            // ErrorTextLabel
            // 
            this.ErrorTextLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.ZeroLine;
            this.ErrorTextLabel.Location = new System.Drawing.Point(6, 126);
            this.ErrorTextLabel.Name = "ErrorTextLabel";
            this.ErrorTextLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.ErrorTextLabel.Size = new System.Drawing.Size(138, 30);
            this.ErrorTextLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.ErrorTextLabel.TabIndex = 2;
            this.ErrorTextLabel.Tag = "ErrorText?Label";
            this.ErrorTextLabel.Text = "Error description label:";
            this.ErrorTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CurLowerLimitLabel
            // 
            this.CurLowerLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.CurLowerLimitLabel.Location = new System.Drawing.Point(426, 96);
            this.CurLowerLimitLabel.Name = "CurLowerLimitLabel";
            this.CurLowerLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.CurLowerLimitLabel.Size = new System.Drawing.Size(120, 18);
            this.CurLowerLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.CurLowerLimitLabel.TabIndex = 2;
            this.CurLowerLimitLabel.Tag = "";
            this.CurLowerLimitLabel.Text = "CurLowerLimit:";
            this.CurLowerLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CurStartValueLabel
            // 
            this.CurStartValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.CurStartValueLabel.Location = new System.Drawing.Point(426, 72);
            this.CurStartValueLabel.Name = "CurStartValueLabel";
            this.CurStartValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.CurStartValueLabel.Size = new System.Drawing.Size(120, 18);
            this.CurStartValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.CurStartValueLabel.TabIndex = 2;
            this.CurStartValueLabel.Tag = "";
            this.CurStartValueLabel.Text = "CurStartValue:";
            this.CurStartValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CurReferenceValue0Label
            // 
            this.CurReferenceValue0Label.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.CurReferenceValue0Label.Location = new System.Drawing.Point(414, 48);
            this.CurReferenceValue0Label.Name = "CurReferenceValue0Label";
            this.CurReferenceValue0Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.CurReferenceValue0Label.Size = new System.Drawing.Size(132, 18);
            this.CurReferenceValue0Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.CurReferenceValue0Label.TabIndex = 2;
            this.CurReferenceValue0Label.Tag = "CurReferenceValue0Label";
            this.CurReferenceValue0Label.Text = "CurReferenceValue0:";
            this.CurReferenceValue0Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CurReferenceValue1Label
            // 
            this.CurReferenceValue1Label.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.CurReferenceValue1Label.Location = new System.Drawing.Point(414, 24);
            this.CurReferenceValue1Label.Name = "CurReferenceValue1Label";
            this.CurReferenceValue1Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.CurReferenceValue1Label.Size = new System.Drawing.Size(132, 18);
            this.CurReferenceValue1Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.CurReferenceValue1Label.TabIndex = 2;
            this.CurReferenceValue1Label.Tag = "CurReferenceValue1Label";
            this.CurReferenceValue1Label.Text = "CurReferenceValue1:";
            this.CurReferenceValue1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CurUpperLimitLabel
            // 
            this.CurUpperLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.CurUpperLimitLabel.Location = new System.Drawing.Point(426, 0);
            this.CurUpperLimitLabel.Name = "CurUpperLimitLabel";
            this.CurUpperLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.CurUpperLimitLabel.Size = new System.Drawing.Size(120, 18);
            this.CurUpperLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.CurUpperLimitLabel.TabIndex = 2;
            this.CurUpperLimitLabel.Tag = "";
            this.CurUpperLimitLabel.Text = "CurUpperLimit:";
            this.CurUpperLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SetReferenceValue1
            // 
            this.SetReferenceValue1.AreaRectangle = new System.Drawing.Rectangle(0, 0, 150, 21);
            this.SetReferenceValue1.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.SetReferenceValue1.Location = new System.Drawing.Point(270, 24);
            this.SetReferenceValue1.Name = "SetReferenceValue1";
            this.SetReferenceValue1.ReadOnly = false;
            this.SetReferenceValue1.Size = new System.Drawing.Size(132, 21);
            this.SetReferenceValue1.TabIndex = 17;
            this.SetReferenceValue1.Tag = "UserCmdFlag.SetReferenceValue1";
            this.SetReferenceValue1.Text = "SetReferenceValue1";
            this.SetReferenceValue1.UseVisualStyleBackColor = true;
            // 
            // SetReferenceValue0
            // 
            this.SetReferenceValue0.AreaRectangle = new System.Drawing.Rectangle(0, 0, 150, 21);
            this.SetReferenceValue0.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.SetReferenceValue0.Location = new System.Drawing.Point(270, 48);
            this.SetReferenceValue0.Name = "SetReferenceValue0";
            this.SetReferenceValue0.ReadOnly = false;
            this.SetReferenceValue0.Size = new System.Drawing.Size(132, 21);
            this.SetReferenceValue0.TabIndex = 18;
            this.SetReferenceValue0.Tag = "UserCmdFlag.SetReferenceValue0";
            this.SetReferenceValue0.Text = "SetReferenceValue0";
            this.SetReferenceValue0.UseVisualStyleBackColor = true;
            // 
            // SetStartValue
            // 
            this.SetStartValue.AreaRectangle = new System.Drawing.Rectangle(0, 0, 150, 21);
            this.SetStartValue.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.SetStartValue.Location = new System.Drawing.Point(270, 72);
            this.SetStartValue.Name = "SetStartValue";
            this.SetStartValue.ReadOnly = false;
            this.SetStartValue.Size = new System.Drawing.Size(132, 21);
            this.SetStartValue.TabIndex = 19;
            this.SetStartValue.Tag = "UserCmdFlag.SetStartValue";
            this.SetStartValue.Text = "SetStartValue";
            this.SetStartValue.UseVisualStyleBackColor = true;
            // 
            // SetLowerLimit
            // 
            this.SetLowerLimit.AreaRectangle = new System.Drawing.Rectangle(0, 0, 150, 21);
            this.SetLowerLimit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.SetLowerLimit.Location = new System.Drawing.Point(270, 96);
            this.SetLowerLimit.Name = "SetLowerLimit";
            this.SetLowerLimit.ReadOnly = false;
            this.SetLowerLimit.Size = new System.Drawing.Size(132, 21);
            this.SetLowerLimit.TabIndex = 20;
            this.SetLowerLimit.Tag = "UserCmdFlag.SetLowerLimit";
            this.SetLowerLimit.Text = "SetLowerLimit";
            this.SetLowerLimit.UseVisualStyleBackColor = true;
            // 
            // NewUpperLimit
            // 
            this.NewUpperLimit.AccessibleName = "NewUpperLimit";
            this.NewUpperLimit.Location = new System.Drawing.Point(150, 0);
            this.NewUpperLimit.Name = "NewUpperLimit";
            this.NewUpperLimit.ShouldValidateValue = true;
            this.NewUpperLimit.Size = new System.Drawing.Size(114, 18);
            this.NewUpperLimit.TabIndex = 2;
            this.NewUpperLimit.Tag = "NewUpperLimit";
            this.NewUpperLimit.Text = "";
            // 
            // NewReferenceValue1
            // 
            this.NewReferenceValue1.AccessibleName = "NewReferenceValue1";
            this.NewReferenceValue1.Location = new System.Drawing.Point(150, 24);
            this.NewReferenceValue1.Name = "NewReferenceValue1";
            this.NewReferenceValue1.ShouldValidateValue = true;
            this.NewReferenceValue1.Size = new System.Drawing.Size(114, 18);
            this.NewReferenceValue1.TabIndex = 3;
            this.NewReferenceValue1.Tag = "NewReferenceValue1";
            this.NewReferenceValue1.Text = "";
            // 
            // NewReferenceValue0
            // 
            this.NewReferenceValue0.AccessibleName = "NewReferenceValue0";
            this.NewReferenceValue0.Location = new System.Drawing.Point(150, 48);
            this.NewReferenceValue0.Name = "NewReferenceValue0";
            this.NewReferenceValue0.ShouldValidateValue = true;
            this.NewReferenceValue0.Size = new System.Drawing.Size(114, 18);
            this.NewReferenceValue0.TabIndex = 4;
            this.NewReferenceValue0.Tag = "NewReferenceValue0";
            this.NewReferenceValue0.Text = "";
            // 
            // NewStartValue
            // 
            this.NewStartValue.AccessibleName = "NewStartValue";
            this.NewStartValue.Location = new System.Drawing.Point(150, 72);
            this.NewStartValue.Name = "NewStartValue";
            this.NewStartValue.ShouldValidateValue = true;
            this.NewStartValue.Size = new System.Drawing.Size(114, 18);
            this.NewStartValue.TabIndex = 5;
            this.NewStartValue.Tag = "NewStartValue";
            this.NewStartValue.Text = "";
            // 
            // NewLowerLimit
            // 
            this.NewLowerLimit.AccessibleName = "NewLowerLimit";
            this.NewLowerLimit.Location = new System.Drawing.Point(150, 96);
            this.NewLowerLimit.Name = "NewLowerLimit";
            this.NewLowerLimit.ShouldValidateValue = true;
            this.NewLowerLimit.Size = new System.Drawing.Size(114, 18);
            this.NewLowerLimit.TabIndex = 6;
            this.NewLowerLimit.Tag = "NewLowerLimit";
            this.NewLowerLimit.Text = "";
            // 
            // ErrorText
            // 
            this.ErrorText.AccessibleName = "ErrorText";
            this.ErrorText.Location = new System.Drawing.Point(150, 126);
            this.ErrorText.Multiline = true;
            this.ErrorText.Name = "ErrorText";
            this.ErrorText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ErrorText.ShouldValidateValue = true;
            this.ErrorText.Size = new System.Drawing.Size(516, 66);
            this.ErrorText.TabIndex = 0;
            this.ErrorText.TabStop = false;
            this.ErrorText.Tag = "ErrorText";
            this.ErrorText.Text = "";
            // 
            // NewCountValue
            // 
            this.NewCountValue.AccessibleName = "NewCountValue";
            this.NewCountValue.Location = new System.Drawing.Point(162, 60);
            this.NewCountValue.Name = "NewCountValue";
            this.NewCountValue.ShouldValidateValue = true;
            this.NewCountValue.Size = new System.Drawing.Size(114, 18);
            this.NewCountValue.TabIndex = 1;
            this.NewCountValue.Tag = "NewCountValue";
            this.NewCountValue.Text = "";
            // 
            // NewUpperLimitLabel
            // 
            this.NewUpperLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.NewUpperLimitLabel.Location = new System.Drawing.Point(6, 0);
            this.NewUpperLimitLabel.Name = "NewUpperLimitLabel";
            this.NewUpperLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.NewUpperLimitLabel.Size = new System.Drawing.Size(138, 18);
            this.NewUpperLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.NewUpperLimitLabel.TabIndex = 2;
            this.NewUpperLimitLabel.Tag = "";
            this.NewUpperLimitLabel.Text = "NewUpperLimit:";
            this.NewUpperLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NewReferenceValue1Label
            // 
            this.NewReferenceValue1Label.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.NewReferenceValue1Label.Location = new System.Drawing.Point(6, 24);
            this.NewReferenceValue1Label.Name = "NewReferenceValue1Label";
            this.NewReferenceValue1Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.NewReferenceValue1Label.Size = new System.Drawing.Size(138, 18);
            this.NewReferenceValue1Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.NewReferenceValue1Label.TabIndex = 2;
            this.NewReferenceValue1Label.Tag = "NewReferenceValue1Label";
            this.NewReferenceValue1Label.Text = "NewReferenceValue1:";
            this.NewReferenceValue1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NewReferenceValue0Label
            // 
            this.NewReferenceValue0Label.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.NewReferenceValue0Label.Location = new System.Drawing.Point(6, 48);
            this.NewReferenceValue0Label.Name = "NewReferenceValue0Label";
            this.NewReferenceValue0Label.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.NewReferenceValue0Label.Size = new System.Drawing.Size(138, 18);
            this.NewReferenceValue0Label.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.NewReferenceValue0Label.TabIndex = 2;
            this.NewReferenceValue0Label.Tag = "NewReferenceValue0Label";
            this.NewReferenceValue0Label.Text = "NewReferenceValue0:";
            this.NewReferenceValue0Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NewStartValueLabel
            // 
            this.NewStartValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.NewStartValueLabel.Location = new System.Drawing.Point(6, 72);
            this.NewStartValueLabel.Name = "NewStartValueLabel";
            this.NewStartValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.NewStartValueLabel.Size = new System.Drawing.Size(138, 18);
            this.NewStartValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.NewStartValueLabel.TabIndex = 2;
            this.NewStartValueLabel.Tag = "";
            this.NewStartValueLabel.Text = "NewStartValue:";
            this.NewStartValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NewLowerLimitLabel
            // 
            this.NewLowerLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.NewLowerLimitLabel.Location = new System.Drawing.Point(6, 96);
            this.NewLowerLimitLabel.Name = "NewLowerLimitLabel";
            this.NewLowerLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.NewLowerLimitLabel.Size = new System.Drawing.Size(138, 18);
            this.NewLowerLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.NewLowerLimitLabel.TabIndex = 2;
            this.NewLowerLimitLabel.Tag = "";
            this.NewLowerLimitLabel.Text = "NewLowerLimit:";
            this.NewLowerLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NewCountValueLabel
            // 
            this.NewCountValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.NewCountValueLabel.Location = new System.Drawing.Point(30, 60);
            this.NewCountValueLabel.Name = "NewCountValueLabel";
            this.NewCountValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.Base;
            this.NewCountValueLabel.Size = new System.Drawing.Size(126, 18);
            this.NewCountValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Default;
            this.NewCountValueLabel.TabIndex = 2;
            this.NewCountValueLabel.Tag = "";
            this.NewCountValueLabel.Text = "NewCountValue:";
            this.NewCountValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SetUpperLimit
            // 
            this.SetUpperLimit.AreaRectangle = new System.Drawing.Rectangle(0, 0, 150, 21);
            this.SetUpperLimit.LabelLines = Siemens.Automation.UI.Controls.LabelLine.TwoLine;
            this.SetUpperLimit.Location = new System.Drawing.Point(270, 0);
            this.SetUpperLimit.Name = "SetUpperLimit";
            this.SetUpperLimit.ReadOnly = false;
            this.SetUpperLimit.Size = new System.Drawing.Size(132, 21);
            this.SetUpperLimit.TabIndex = 16;
            this.SetUpperLimit.Tag = "UserCmdFlag.SetUpperLimit";
            this.SetUpperLimit.Text = "SetUpperLimit";
            this.SetUpperLimit.UseVisualStyleBackColor = true;
            // 
            // ExtendedInterface
            // 
            this.ExtendedInterface.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ExtendedInterface.Controls.Add(this.NewUpperLimitLabel);
            this.ExtendedInterface.Controls.Add(this.ErrorText);
            this.ExtendedInterface.Controls.Add(this.CurUpperLimitLabel);
            this.ExtendedInterface.Controls.Add(this.NewLowerLimit);
            this.ExtendedInterface.Controls.Add(this.CurReferenceValue1Label);
            this.ExtendedInterface.Controls.Add(this.NewStartValue);
            this.ExtendedInterface.Controls.Add(this.CurReferenceValue0Label);
            this.ExtendedInterface.Controls.Add(this.CurLowerLimit);
            this.ExtendedInterface.Controls.Add(this.NewReferenceValue1Label);
            this.ExtendedInterface.Controls.Add(this.CurStartValue);
            this.ExtendedInterface.Controls.Add(this.CurStartValueLabel);
            this.ExtendedInterface.Controls.Add(this.NewReferenceValue0);
            this.ExtendedInterface.Controls.Add(this.NewReferenceValue0Label);
            this.ExtendedInterface.Controls.Add(this.CurLowerLimitLabel);
            this.ExtendedInterface.Controls.Add(this.CurReferenceValue0);
            this.ExtendedInterface.Controls.Add(this.NewStartValueLabel);
            this.ExtendedInterface.Controls.Add(this.NewReferenceValue1);
            this.ExtendedInterface.Controls.Add(this.NewLowerLimitLabel);
            this.ExtendedInterface.Controls.Add(this.ErrorTextLabel);
            this.ExtendedInterface.Controls.Add(this.CurReferenceValue1);
            this.ExtendedInterface.Controls.Add(this.SetUpperLimit);
            this.ExtendedInterface.Controls.Add(this.SetReferenceValue1);
            this.ExtendedInterface.Controls.Add(this.NewUpperLimit);
            this.ExtendedInterface.Controls.Add(this.SetReferenceValue0);
            this.ExtendedInterface.Controls.Add(this.SetStartValue);
            this.ExtendedInterface.Controls.Add(this.CurUpperLimit);
            this.ExtendedInterface.Controls.Add(this.SetLowerLimit);
            this.ExtendedInterface.Controls.Add(this.NewReferenceValue0_M);
            this.ExtendedInterface.Controls.Add(this.CurReferenceValue0_M);
            this.ExtendedInterface.Controls.Add(this.NewReferenceValue1_M);
            this.ExtendedInterface.Controls.Add(this.CurReferenceValue1_M);
            this.ExtendedInterface.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.NoColor;
            this.ExtendedInterface.LineWeight = 0;
            this.ExtendedInterface.Location = new System.Drawing.Point(12, 456);
            this.ExtendedInterface.Name = "ExtendedInterface";
            this.ExtendedInterface.Size = new System.Drawing.Size(678, 192);
            this.ExtendedInterface.TabIndex = 61;
            this.ExtendedInterface.TabStop = false;
            // 
            // CompareMeasuredValue
            // 
            this.CompareMeasuredValue.AccessibleName = "CompareMeasuredValue";
            this.CompareMeasuredValue.Location = new System.Drawing.Point(564, 420);
            this.CompareMeasuredValue.Name = "CompareMeasuredValue";
            this.CompareMeasuredValue.ShouldValidateValue = true;
            this.CompareMeasuredValue.Size = new System.Drawing.Size(114, 18);
            this.CompareMeasuredValue.TabIndex = 55;
            this.CompareMeasuredValue.Tag = "CompareMeasuredValue";
            this.CompareMeasuredValue.Text = "";
            // 
            // CurReferenceValue1_M
            // 
            this.CurReferenceValue1_M.AccessibleName = "CurReferenceValue1";
            this.CurReferenceValue1_M.Location = new System.Drawing.Point(552, 24);
            this.CurReferenceValue1_M.Name = "CurReferenceValue1_M";
            this.CurReferenceValue1_M.ShouldValidateValue = true;
            this.CurReferenceValue1_M.Size = new System.Drawing.Size(114, 18);
            this.CurReferenceValue1_M.TabIndex = 57;
            this.CurReferenceValue1_M.Tag = "CurReferenceValue1_M";
            this.CurReferenceValue1_M.Text = "";
            this.CurReferenceValue1_M.Visible = false;
            // 
            // NewReferenceValue1_M
            // 
            this.NewReferenceValue1_M.AccessibleName = "NewReferenceValue1";
            this.NewReferenceValue1_M.Location = new System.Drawing.Point(150, 24);
            this.NewReferenceValue1_M.Name = "NewReferenceValue1_M";
            this.NewReferenceValue1_M.ShouldValidateValue = true;
            this.NewReferenceValue1_M.Size = new System.Drawing.Size(114, 18);
            this.NewReferenceValue1_M.TabIndex = 3;
            this.NewReferenceValue1_M.Tag = "NewReferenceValue1_M";
            this.NewReferenceValue1_M.Text = "";
            this.NewReferenceValue1_M.Visible = false;
            // 
            // CurReferenceValue0_M
            // 
            this.CurReferenceValue0_M.AccessibleName = "CurReferenceValue0";
            this.CurReferenceValue0_M.Location = new System.Drawing.Point(552, 48);
            this.CurReferenceValue0_M.Name = "CurReferenceValue0_M";
            this.CurReferenceValue0_M.ShouldValidateValue = true;
            this.CurReferenceValue0_M.Size = new System.Drawing.Size(114, 18);
            this.CurReferenceValue0_M.TabIndex = 58;
            this.CurReferenceValue0_M.Tag = "CurReferenceValue0_M";
            this.CurReferenceValue0_M.Text = "";
            this.CurReferenceValue0_M.Visible = false;
            // 
            // NewReferenceValue0_M
            // 
            this.NewReferenceValue0_M.AccessibleName = "NewReferenceValue0";
            this.NewReferenceValue0_M.Location = new System.Drawing.Point(150, 48);
            this.NewReferenceValue0_M.Name = "NewReferenceValue0_M";
            this.NewReferenceValue0_M.ShouldValidateValue = true;
            this.NewReferenceValue0_M.Size = new System.Drawing.Size(114, 18);
            this.NewReferenceValue0_M.TabIndex = 4;
            this.NewReferenceValue0_M.Tag = "NewReferenceValue0_M";
            this.NewReferenceValue0_M.Text = "";
            this.NewReferenceValue0_M.Visible = false;
            // 
            // HSC1500IntrfaceView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.ExtendedInterface);
            this.Controls.Add(this.CompareMeasuredValue);
            this.Controls.Add(this.MeasuredValue);
            this.Controls.Add(this.CountValue);
            this.Controls.Add(this.NewCountValue);
            this.Controls.Add(this.ErrorID);
            this.Controls.Add(this.Error);
            this.Controls.Add(this.NegOverflow);
            this.Controls.Add(this.PosOverflow);
            this.Controls.Add(this.ZeroStatus);
            this.Controls.Add(this.CapturedValue);
            this.Controls.Add(this.CaptureStatus);
            this.Controls.Add(this.SyncStatus);
            this.Controls.Add(this.CompResult1);
            this.Controls.Add(this.CompResult0);
            this.Controls.Add(this.StatusDown);
            this.Controls.Add(this.StatusUp);
            this.Controls.Add(this.StatusGate);
            this.Controls.Add(this.StatusHW);
            this.Controls.Add(this.EventACK);
            this.Controls.Add(this.ErrorACK);
            this.Controls.Add(this.SyncEnable);
            this.Controls.Add(this.CaptureEnable);
            this.Controls.Add(this.SetCountValue);
            this.Controls.Add(this.SwGate);
            this.Controls.Add(this.NewCountValueLabel);
            this.Controls.Add(this.EventACKValue);
            this.Controls.Add(this.ErrorACKValue);
            this.Controls.Add(this.SyncEnableValue);
            this.Controls.Add(this.CaptureEnableValue);
            this.Controls.Add(this.SetCountValueValue);
            this.Controls.Add(this.SwGateValue);
            this.Controls.Add(this.HSC1500InterfaceImage);
            this.Name = "HSC1500IntrfaceView";
            this.Size = new System.Drawing.Size(692, 648);
            ((System.ComponentModel.ISupportInitialize)(this.SyncStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CapturedValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZeroStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NegOverflow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MeasuredValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurStartValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurReferenceValue0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurReferenceValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompResult0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompResult1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CountValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusGate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusHW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PosOverflow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CaptureStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewReferenceValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewReferenceValue0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewStartValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewCountValue)).EndInit();
            this.ExtendedInterface.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CompareMeasuredValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurReferenceValue1_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewReferenceValue1_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurReferenceValue0_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewReferenceValue0_M)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
