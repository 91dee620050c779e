/*
 * Builds a fixed commissioning panel in code: a central image, with checkboxes and value labels to
 * its left, status and value text boxes to its right, and reference-value rows below. Each
 * control's Tag holds a name, and a checkbox shares its name with the label beside it. Fields
 * marked internal let other code in the assembly reach the text boxes.
 */
using Siemens.Automation.UI.Controls;
using System.ComponentModel;
using System.Drawing;

namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Commissioning
{
	public class IntrfaceControl : UserControl
	{
		private IContainer components;

		private GraphicsContainer InterfaceImage;

		private Label CaptureEnableValue;

		private Label ErrorACKValue;

		private Label EventACKValue;

		private CheckBox CaptureEnable;

		private CheckBox ErrorACK;

		private CheckBox EventACK;

		internal TextBox StatusHW;

		internal TextBox StatusUp;

		internal TextBox StatusDown;

		internal TextBox CompResult0;

		internal TextBox CompResult1;

		internal TextBox CaptureStatus;

		internal TextBox CapturedValue;

		internal TextBox ZeroStatus;

		internal TextBox PosOverflow;

		internal TextBox NegOverflow;

		internal TextBox Error;

		internal TextBox ErrorID;

		internal TextBox PositionValue;

		internal TextBox CompleteSSIFrame;

		internal TextBox MeasuredValue;

		internal TextBox CurReferenceValue1;

		internal TextBox CurReferenceValue0;

		private Label CurReferenceValue1Label;

		private Label CurReferenceValue0Label;

		private CheckBox SetReferenceValue1;

		private CheckBox SetReferenceValue0;

		internal TextBox NewReferenceValue1;

		internal TextBox NewReferenceValue0;

		private Label NewReferenceValue1Label;

		private Label NewReferenceValue0Label;

		internal TextBox CompareMeasuredValue;

		/// <summary>
		/// Each _M box has the same location and tab index as its non-_M twin and starts hidden, so
		/// the two overlap.
		/// </summary>
		internal TextBox NewReferenceValue0_M;

		internal TextBox CurReferenceValue0_M;

		internal TextBox NewReferenceValue1_M;

		internal TextBox CurReferenceValue1_M;

		private Label ErrorTextLabel;

		internal TextBox ErrorText;

		public IntrfaceControl()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Text boxes are set up between BeginInit and EndInit, and layout is suspended until every
		/// control is added.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(global::Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Commissioning.IntrfaceControl));
			this.InterfaceImage = new GraphicsContainer();
			this.CaptureEnableValue = new Label();
			this.ErrorACKValue = new Label();
			this.EventACKValue = new Label();
			this.CaptureEnable = new CheckBox();
			this.ErrorACK = new CheckBox();
			this.EventACK = new CheckBox();
			this.StatusHW = new TextBox();
			this.StatusUp = new TextBox();
			this.StatusDown = new TextBox();
			this.CompResult0 = new TextBox();
			this.CompResult1 = new TextBox();
			this.CaptureStatus = new TextBox();
			this.CapturedValue = new TextBox();
			this.ZeroStatus = new TextBox();
			this.PosOverflow = new TextBox();
			this.NegOverflow = new TextBox();
			this.Error = new TextBox();
			this.ErrorID = new TextBox();
			this.PositionValue = new TextBox();
			this.CompleteSSIFrame = new TextBox();
			this.MeasuredValue = new TextBox();
			this.CurReferenceValue1 = new TextBox();
			this.CurReferenceValue0 = new TextBox();
			this.CurReferenceValue1Label = new Label();
			this.CurReferenceValue0Label = new Label();
			this.SetReferenceValue1 = new CheckBox();
			this.SetReferenceValue0 = new CheckBox();
			this.NewReferenceValue1 = new TextBox();
			this.NewReferenceValue0 = new TextBox();
			this.NewReferenceValue1Label = new Label();
			this.NewReferenceValue0Label = new Label();
			this.NewReferenceValue0_M = new TextBox();
			this.CurReferenceValue0_M = new TextBox();
			this.NewReferenceValue1_M = new TextBox();
			this.CurReferenceValue1_M = new TextBox();
			this.CompareMeasuredValue = new TextBox();
			this.ErrorTextLabel = new Label();
			this.ErrorText = new TextBox();
			((System.ComponentModel.ISupportInitialize)this.StatusHW).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.StatusUp).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.StatusDown).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.CompResult0).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.CompResult1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.CaptureStatus).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.CapturedValue).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.ZeroStatus).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.PosOverflow).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.NegOverflow).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.Error).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.ErrorID).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.PositionValue).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.CompleteSSIFrame).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.MeasuredValue).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.CurReferenceValue1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.CurReferenceValue0).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.NewReferenceValue1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.NewReferenceValue0).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.NewReferenceValue0_M).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.CurReferenceValue0_M).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.NewReferenceValue1_M).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.CurReferenceValue1_M).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.CompareMeasuredValue).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.ErrorText).BeginInit();
			base.SuspendLayout();
			this.InterfaceImage.BackColor = Color.Transparent;
			this.InterfaceImage.ButtonMode = false;
			this.InterfaceImage.CanDrawFocusLine = false;
			this.InterfaceImage.Image = (System.Drawing.Image)componentResourceManager.GetObject("InterfaceImage.Image");
			this.InterfaceImage.DisabledImage = this.InterfaceImage.Image;
			this.InterfaceImage.DownImage = this.InterfaceImage.Image;
			this.InterfaceImage.Enabled = false;
			this.InterfaceImage.Location = new Point(336, 12);
			this.InterfaceImage.Margin = new System.Windows.Forms.Padding(0);
			this.InterfaceImage.Name = "InterfaceImage";
			this.InterfaceImage.NormalImage = this.InterfaceImage.Image;
			this.InterfaceImage.OverImage = this.InterfaceImage.Image;
			this.InterfaceImage.ResizeMode = GraphicsContainerResizeModes.CornersRelativeToControlSize;
			this.InterfaceImage.Size = new Size(228, 408);
			this.InterfaceImage.TabIndex = 1;
			this.InterfaceImage.TabStop = false;
			this.InterfaceImage.Tag = "";
			this.InterfaceImage.UseVisualStyleBackColor = false;
			this.CaptureEnableValue.LabelLines = LabelLine.Tag;
			this.CaptureEnableValue.Location = new Point(300, 36);
			this.CaptureEnableValue.Name = "CaptureEnableValue";
			this.CaptureEnableValue.SchemaType = SchemaType.ColorScheme2;
			this.CaptureEnableValue.Size = new System.Drawing.Size(36, 18);
			this.CaptureEnableValue.Style = LabelStyle.HeadLine;
			this.CaptureEnableValue.TabIndex = 2;
			this.CaptureEnableValue.Tag = "CaptureEnable";
			this.CaptureEnableValue.Text = "False";
			this.CaptureEnableValue.TextAlign = ContentAlignment.MiddleCenter;
			this.CaptureEnableValue.UseMnemonic = false;
			this.ErrorACKValue.LabelLines = LabelLine.Tag;
			this.ErrorACKValue.Location = new Point(300, 60);
			this.ErrorACKValue.Name = "ErrorACKValue";
			this.ErrorACKValue.SchemaType = SchemaType.ColorScheme2;
			this.ErrorACKValue.Size = new System.Drawing.Size(36, 18);
			this.ErrorACKValue.Style = LabelStyle.HeadLine;
			this.ErrorACKValue.TabIndex = 2;
			this.ErrorACKValue.Tag = "ErrorAck";
			this.ErrorACKValue.Text = "False";
			this.ErrorACKValue.TextAlign = ContentAlignment.MiddleCenter;
			this.ErrorACKValue.UseMnemonic = false;
			this.EventACKValue.LabelLines = LabelLine.Tag;
			this.EventACKValue.Location = new Point(300, 84);
			this.EventACKValue.Name = "EventACKValue";
			this.EventACKValue.SchemaType = SchemaType.ColorScheme2;
			this.EventACKValue.Size = new System.Drawing.Size(36, 18);
			this.EventACKValue.Style = LabelStyle.HeadLine;
			this.EventACKValue.TabIndex = 2;
			this.EventACKValue.Tag = "EventAck";
			this.EventACKValue.Text = "False";
			this.EventACKValue.TextAlign = ContentAlignment.MiddleCenter;
			this.EventACKValue.UseMnemonic = false;
			this.CaptureEnable.AreaRectangle = new Rectangle(0, 0, 33, 18);
			this.CaptureEnable.LabelLines = LabelLine.Tag;
			this.CaptureEnable.Location = new Point(282, 36);
			this.CaptureEnable.Name = "CaptureEnable";
			this.CaptureEnable.ReadOnly = false;
			this.CaptureEnable.Size = new System.Drawing.Size(15, 18);
			this.CaptureEnable.TabIndex = 12;
			this.CaptureEnable.Tag = "CaptureEnable";
			this.CaptureEnable.UseVisualStyleBackColor = true;
			this.ErrorACK.AreaRectangle = new Rectangle(0, 0, 33, 18);
			this.ErrorACK.LabelLines = LabelLine.Tag;
			this.ErrorACK.Location = new Point(282, 60);
			this.ErrorACK.Name = "ErrorACK";
			this.ErrorACK.ReadOnly = false;
			this.ErrorACK.Size = new System.Drawing.Size(15, 18);
			this.ErrorACK.TabIndex = 14;
			this.ErrorACK.Tag = "ErrorAck";
			this.ErrorACK.UseVisualStyleBackColor = true;
			this.EventACK.AreaRectangle = new Rectangle(0, 0, 33, 18);
			this.EventACK.LabelLines = LabelLine.Tag;
			this.EventACK.Location = new Point(282, 84);
			this.EventACK.Name = "EventACK";
			this.EventACK.ReadOnly = false;
			this.EventACK.Size = new System.Drawing.Size(15, 18);
			this.EventACK.TabIndex = 15;
			this.EventACK.Tag = "EventAck";
			this.EventACK.UseVisualStyleBackColor = true;
			this.StatusHW.AccessibleName = "StatusHW";
			this.StatusHW.Location = new Point(564, 36);
			this.StatusHW.Name = "StatusHW";
			this.StatusHW.ShouldValidateValue = true;
			this.StatusHW.Size = new System.Drawing.Size(114, 18);
			this.StatusHW.TabIndex = 40;
			this.StatusHW.Tag = "StatusHW";
			this.StatusHW.Text = "";
			this.StatusUp.AccessibleName = "StatusUp";
			this.StatusUp.Location = new Point(564, 60);
			this.StatusUp.Name = "StatusUp";
			this.StatusUp.ShouldValidateValue = true;
			this.StatusUp.Size = new System.Drawing.Size(114, 18);
			this.StatusUp.TabIndex = 42;
			this.StatusUp.Tag = "StatusUp";
			this.StatusUp.Text = "";
			this.StatusDown.AccessibleName = "StatusDown";
			this.StatusDown.Location = new Point(564, 84);
			this.StatusDown.Name = "StatusDown";
			this.StatusDown.ShouldValidateValue = true;
			this.StatusDown.Size = new System.Drawing.Size(114, 18);
			this.StatusDown.TabIndex = 43;
			this.StatusDown.Tag = "StatusDown";
			this.StatusDown.Text = "";
			this.CompResult0.AccessibleName = "CompResult0";
			this.CompResult0.Location = new Point(564, 108);
			this.CompResult0.Name = "CompResult0";
			this.CompResult0.ShouldValidateValue = true;
			this.CompResult0.Size = new System.Drawing.Size(114, 18);
			this.CompResult0.TabIndex = 44;
			this.CompResult0.Tag = "CompResult0";
			this.CompResult0.Text = "";
			this.CompResult1.AccessibleName = "CompResult1";
			this.CompResult1.Location = new Point(564, 132);
			this.CompResult1.Name = "CompResult1";
			this.CompResult1.ShouldValidateValue = true;
			this.CompResult1.Size = new System.Drawing.Size(114, 18);
			this.CompResult1.TabIndex = 45;
			this.CompResult1.Tag = "CompResult1";
			this.CompResult1.Text = "";
			this.CaptureStatus.AccessibleName = "CaptureStatus";
			this.CaptureStatus.Location = new Point(564, 156);
			this.CaptureStatus.Name = "CaptureStatus";
			this.CaptureStatus.ShouldValidateValue = true;
			this.CaptureStatus.Size = new System.Drawing.Size(114, 18);
			this.CaptureStatus.TabIndex = 47;
			this.CaptureStatus.Tag = "CaptureStatus";
			this.CaptureStatus.Text = "";
			this.CapturedValue.AccessibleName = "CapturedValue";
			this.CapturedValue.Location = new Point(564, 180);
			this.CapturedValue.Name = "CapturedValue";
			this.CapturedValue.ShouldValidateValue = true;
			this.CapturedValue.Size = new System.Drawing.Size(114, 18);
			this.CapturedValue.TabIndex = 48;
			this.CapturedValue.Tag = "CapturedValue";
			this.CapturedValue.Text = "";
			this.ZeroStatus.AccessibleName = "ZeroStatus";
			this.ZeroStatus.Location = new Point(564, 204);
			this.ZeroStatus.Name = "ZeroStatus";
			this.ZeroStatus.ShouldValidateValue = true;
			this.ZeroStatus.Size = new System.Drawing.Size(114, 18);
			this.ZeroStatus.TabIndex = 49;
			this.ZeroStatus.Tag = "ZeroStatus";
			this.ZeroStatus.Text = "";
			this.PosOverflow.AccessibleName = "PosOverflow";
			this.PosOverflow.Location = new Point(564, 228);
			this.PosOverflow.Name = "PosOverflow";
			this.PosOverflow.ShouldValidateValue = true;
			this.PosOverflow.Size = new System.Drawing.Size(114, 18);
			this.PosOverflow.TabIndex = 50;
			this.PosOverflow.Tag = "PosOverflow";
			this.PosOverflow.Text = "";
			this.NegOverflow.AccessibleName = "NegOverflow";
			this.NegOverflow.Location = new Point(564, 252);
			this.NegOverflow.Name = "NegOverflow";
			this.NegOverflow.ShouldValidateValue = true;
			this.NegOverflow.Size = new System.Drawing.Size(114, 18);
			this.NegOverflow.TabIndex = 51;
			this.NegOverflow.Tag = "NegOverflow";
			this.NegOverflow.Text = "";
			this.Error.AccessibleName = "Error";
			this.Error.Location = new Point(564, 276);
			this.Error.Name = "Error";
			this.Error.ShouldValidateValue = true;
			this.Error.Size = new System.Drawing.Size(114, 18);
			this.Error.TabIndex = 52;
			this.Error.Tag = "Error";
			this.Error.Text = "";
			this.ErrorID.AccessibleName = "ErrorID";
			this.ErrorID.Location = new Point(564, 300);
			this.ErrorID.Name = "ErrorID";
			this.ErrorID.ShouldValidateValue = true;
			this.ErrorID.Size = new System.Drawing.Size(114, 18);
			this.ErrorID.TabIndex = 53;
			this.ErrorID.Tag = "ErrorID";
			this.ErrorID.Text = "";
			this.PositionValue.AccessibleName = "CountValue";
			this.PositionValue.Location = new Point(564, 324);
			this.PositionValue.Name = "PositionValue";
			this.PositionValue.ShouldValidateValue = true;
			this.PositionValue.Size = new System.Drawing.Size(114, 18);
			this.PositionValue.TabIndex = 54;
			this.PositionValue.Tag = "PositionValue";
			this.PositionValue.Text = "";
			this.CompleteSSIFrame.AccessibleName = "CompleteSSIFrame";
			this.CompleteSSIFrame.Location = new Point(564, 372);
			this.CompleteSSIFrame.Name = "CompleteSSIFrame";
			this.CompleteSSIFrame.ShouldValidateValue = true;
			this.CompleteSSIFrame.Size = new System.Drawing.Size(114, 18);
			this.CompleteSSIFrame.TabIndex = 54;
			this.CompleteSSIFrame.Tag = "CompleteSSIFrame";
			this.CompleteSSIFrame.Text = "";
			this.MeasuredValue.AccessibleName = "MeasuredValue";
			this.MeasuredValue.Location = new Point(564, 348);
			this.MeasuredValue.Name = "MeasuredValue";
			this.MeasuredValue.ShouldValidateValue = true;
			this.MeasuredValue.Size = new System.Drawing.Size(114, 18);
			this.MeasuredValue.TabIndex = 55;
			this.MeasuredValue.Tag = "MeasuredValue";
			this.MeasuredValue.Text = "";
			this.CurReferenceValue1.AccessibleName = "CurReferenceValue1";
			this.CurReferenceValue1.Location = new Point(564, 432);
			this.CurReferenceValue1.Name = "CurReferenceValue1";
			this.CurReferenceValue1.ShouldValidateValue = true;
			this.CurReferenceValue1.Size = new System.Drawing.Size(114, 18);
			this.CurReferenceValue1.TabIndex = 57;
			this.CurReferenceValue1.Tag = "CurReferenceValue1_Switch";
			this.CurReferenceValue1.Text = "";
			this.CurReferenceValue0.AccessibleName = "CurReferenceValue0";
			this.CurReferenceValue0.Location = new Point(564, 456);
			this.CurReferenceValue0.Name = "CurReferenceValue0";
			this.CurReferenceValue0.ShouldValidateValue = true;
			this.CurReferenceValue0.Size = new System.Drawing.Size(114, 18);
			this.CurReferenceValue0.TabIndex = 58;
			this.CurReferenceValue0.Tag = "CurReferenceValue0_Switch";
			this.CurReferenceValue0.Text = "";
			this.CurReferenceValue1Label.LabelLines = LabelLine.Tag;
			this.CurReferenceValue1Label.Location = new Point(426, 432);
			this.CurReferenceValue1Label.Name = "CurReferenceValue1Label";
			this.CurReferenceValue1Label.SchemaType = SchemaType.ColorScheme2;
			this.CurReferenceValue1Label.Size = new System.Drawing.Size(132, 18);
			this.CurReferenceValue1Label.Style = LabelStyle.HeadLine;
			this.CurReferenceValue1Label.TabIndex = 2;
			this.CurReferenceValue1Label.Tag = "CurReferenceValue1Label";
			this.CurReferenceValue1Label.Text = "CurReferenceValue1:";
			this.CurReferenceValue1Label.TextAlign = ContentAlignment.MiddleRight;
			this.CurReferenceValue0Label.LabelLines = LabelLine.Tag;
			this.CurReferenceValue0Label.Location = new Point(426, 456);
			this.CurReferenceValue0Label.Name = "CurReferenceValue0Label";
			this.CurReferenceValue0Label.SchemaType = SchemaType.ColorScheme2;
			this.CurReferenceValue0Label.Size = new System.Drawing.Size(132, 18);
			this.CurReferenceValue0Label.Style = LabelStyle.HeadLine;
			this.CurReferenceValue0Label.TabIndex = 2;
			this.CurReferenceValue0Label.Tag = "CurReferenceValue0Label";
			this.CurReferenceValue0Label.Text = "CurReferenceValue0:";
			this.CurReferenceValue0Label.TextAlign = ContentAlignment.MiddleRight;
			this.SetReferenceValue1.AreaRectangle = new Rectangle(0, 0, 150, 21);
			this.SetReferenceValue1.LabelLines = LabelLine.Tag;
			this.SetReferenceValue1.Location = new Point(282, 432);
			this.SetReferenceValue1.Name = "SetReferenceValue1";
			this.SetReferenceValue1.ReadOnly = false;
			this.SetReferenceValue1.Size = new System.Drawing.Size(132, 21);
			this.SetReferenceValue1.TabIndex = 17;
			this.SetReferenceValue1.Tag = "UserCmdFlags.SetReferenceValue1";
			this.SetReferenceValue1.Text = "SetReferenceValue1";
			this.SetReferenceValue1.UseVisualStyleBackColor = true;
			this.SetReferenceValue0.AreaRectangle = new Rectangle(0, 0, 150, 21);
			this.SetReferenceValue0.LabelLines = LabelLine.Tag;
			this.SetReferenceValue0.Location = new Point(282, 456);
			this.SetReferenceValue0.Name = "SetReferenceValue0";
			this.SetReferenceValue0.ReadOnly = false;
			this.SetReferenceValue0.Size = new System.Drawing.Size(132, 21);
			this.SetReferenceValue0.TabIndex = 18;
			this.SetReferenceValue0.Tag = "UserCmdFlags.SetReferenceValue0";
			this.SetReferenceValue0.Text = "SetReferenceValue0";
			this.SetReferenceValue0.UseVisualStyleBackColor = true;
			this.NewReferenceValue1.AccessibleName = "NewReferenceValue1";
			this.NewReferenceValue1.Location = new Point(162, 432);
			this.NewReferenceValue1.Name = "NewReferenceValue1";
			this.NewReferenceValue1.ShouldValidateValue = true;
			this.NewReferenceValue1.Size = new System.Drawing.Size(114, 18);
			this.NewReferenceValue1.TabIndex = 3;
			this.NewReferenceValue1.Tag = "NewReferenceValue1_Switch";
			this.NewReferenceValue1.Text = "";
			this.NewReferenceValue0.AccessibleName = "NewReferenceValue0";
			this.NewReferenceValue0.Location = new Point(162, 456);
			this.NewReferenceValue0.Name = "NewReferenceValue0";
			this.NewReferenceValue0.ShouldValidateValue = true;
			this.NewReferenceValue0.Size = new System.Drawing.Size(114, 18);
			this.NewReferenceValue0.TabIndex = 4;
			this.NewReferenceValue0.Tag = "NewReferenceValue0_Switch";
			this.NewReferenceValue0.Text = "";
			this.NewReferenceValue1Label.LabelLines = LabelLine.Tag;
			this.NewReferenceValue1Label.Location = new Point(18, 432);
			this.NewReferenceValue1Label.Name = "NewReferenceValue1Label";
			this.NewReferenceValue1Label.SchemaType = SchemaType.ColorScheme2;
			this.NewReferenceValue1Label.Size = new System.Drawing.Size(138, 18);
			this.NewReferenceValue1Label.Style = LabelStyle.HeadLine;
			this.NewReferenceValue1Label.TabIndex = 2;
			this.NewReferenceValue1Label.Tag = "NewReferenceValue1Label";
			this.NewReferenceValue1Label.Text = "NewReferenceValue1:";
			this.NewReferenceValue1Label.TextAlign = ContentAlignment.MiddleRight;
			this.NewReferenceValue0Label.LabelLines = LabelLine.Tag;
			this.NewReferenceValue0Label.Location = new Point(18, 456);
			this.NewReferenceValue0Label.Name = "NewReferenceValue0Label";
			this.NewReferenceValue0Label.SchemaType = SchemaType.ColorScheme2;
			this.NewReferenceValue0Label.Size = new System.Drawing.Size(138, 18);
			this.NewReferenceValue0Label.Style = LabelStyle.HeadLine;
			this.NewReferenceValue0Label.TabIndex = 2;
			this.NewReferenceValue0Label.Tag = "NewReferenceValue0Label";
			this.NewReferenceValue0Label.Text = "NewReferenceValue0:";
			this.NewReferenceValue0Label.TextAlign = ContentAlignment.MiddleRight;
			this.NewReferenceValue0_M.AccessibleName = "NewReferenceValue0_M";
			this.NewReferenceValue0_M.Location = new Point(162, 456);
			this.NewReferenceValue0_M.Name = "NewReferenceValue0_M";
			this.NewReferenceValue0_M.ShouldValidateValue = true;
			this.NewReferenceValue0_M.Size = new System.Drawing.Size(114, 18);
			this.NewReferenceValue0_M.TabIndex = 4;
			this.NewReferenceValue0_M.Tag = "NewReferenceValue0_M";
			this.NewReferenceValue0_M.Text = "";
			this.NewReferenceValue0_M.Visible = false;
			this.CurReferenceValue0_M.AccessibleName = "CurReferenceValue0_M";
			this.CurReferenceValue0_M.Location = new Point(564, 456);
			this.CurReferenceValue0_M.Name = "CurReferenceValue0_M";
			this.CurReferenceValue0_M.ShouldValidateValue = true;
			this.CurReferenceValue0_M.Size = new System.Drawing.Size(114, 18);
			this.CurReferenceValue0_M.TabIndex = 58;
			this.CurReferenceValue0_M.Tag = "CurReferenceValue0_M";
			this.CurReferenceValue0_M.Text = "";
			this.CurReferenceValue0_M.Visible = false;
			this.NewReferenceValue1_M.AccessibleName = "NewReferenceValue1_M";
			this.NewReferenceValue1_M.Location = new Point(162, 432);
			this.NewReferenceValue1_M.Name = "NewReferenceValue1_M";
			this.NewReferenceValue1_M.ShouldValidateValue = true;
			this.NewReferenceValue1_M.Size = new System.Drawing.Size(114, 18);
			this.NewReferenceValue1_M.TabIndex = 3;
			this.NewReferenceValue1_M.Tag = "NewReferenceValue1_M";
			this.NewReferenceValue1_M.Text = "";
			this.NewReferenceValue1_M.Visible = false;
			this.CurReferenceValue1_M.AccessibleName = "CurReferenceValue1_M";
			this.CurReferenceValue1_M.Location = new Point(564, 432);
			this.CurReferenceValue1_M.Name = "CurReferenceValue1_M";
			this.CurReferenceValue1_M.ShouldValidateValue = true;
			this.CurReferenceValue1_M.Size = new System.Drawing.Size(114, 18);
			this.CurReferenceValue1_M.TabIndex = 57;
			this.CurReferenceValue1_M.Tag = "CurReferenceValue1_M";
			this.CurReferenceValue1_M.Text = "";
			this.CurReferenceValue1_M.Visible = false;
			this.CompareMeasuredValue.AccessibleName = "CompareMeasuredValue";
			this.CompareMeasuredValue.Location = new Point(564, 396);
			this.CompareMeasuredValue.Name = "CompareMeasuredValue";
			this.CompareMeasuredValue.ShouldValidateValue = true;
			this.CompareMeasuredValue.Size = new System.Drawing.Size(114, 18);
			this.CompareMeasuredValue.TabIndex = 55;
			this.CompareMeasuredValue.Tag = "CompareMeasuredValue";
			this.CompareMeasuredValue.Text = "";
			this.ErrorTextLabel.LabelLines = LabelLine.Off;
			this.ErrorTextLabel.Location = new Point(18, 486);
			this.ErrorTextLabel.Name = "ErrorTextLabel";
			this.ErrorTextLabel.SchemaType = SchemaType.ColorScheme2;
			this.ErrorTextLabel.Size = new System.Drawing.Size(138, 18);
			this.ErrorTextLabel.Style = LabelStyle.HeadLine;
			this.ErrorTextLabel.TabIndex = 2;
			this.ErrorTextLabel.Tag = "ErrorText?Label";
			this.ErrorTextLabel.Text = "Error description label:";
			this.ErrorTextLabel.TextAlign = ContentAlignment.MiddleRight;
			this.ErrorText.AccessibleName = "ErrorText";
			this.ErrorText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.ErrorText.Location = new Point(162, 486);
			this.ErrorText.Multiline = true;
			this.ErrorText.Name = "ErrorText";
			this.ErrorText.ShouldValidateValue = true;
			this.ErrorText.Size = new System.Drawing.Size(516, 66);
			this.ErrorText.TabIndex = 0;
			this.ErrorText.TabStop = false;
			this.ErrorText.Tag = "ErrorText";
			this.ErrorText.Text = "";
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			base.Controls.Add(this.ErrorText);
			base.Controls.Add(this.CompareMeasuredValue);
			base.Controls.Add(this.MeasuredValue);
			base.Controls.Add(this.PositionValue);
			base.Controls.Add(this.CompleteSSIFrame);
			base.Controls.Add(this.CurReferenceValue1Label);
			base.Controls.Add(this.ErrorID);
			base.Controls.Add(this.CurReferenceValue0Label);
			base.Controls.Add(this.Error);
			base.Controls.Add(this.NegOverflow);
			base.Controls.Add(this.ErrorTextLabel);
			base.Controls.Add(this.NewReferenceValue1Label);
			base.Controls.Add(this.PosOverflow);
			base.Controls.Add(this.ZeroStatus);
			base.Controls.Add(this.CapturedValue);
			base.Controls.Add(this.CaptureStatus);
			base.Controls.Add(this.NewReferenceValue0Label);
			base.Controls.Add(this.CompResult1);
			base.Controls.Add(this.CurReferenceValue0);
			base.Controls.Add(this.CompResult0);
			base.Controls.Add(this.StatusDown);
			base.Controls.Add(this.NewReferenceValue1);
			base.Controls.Add(this.StatusUp);
			base.Controls.Add(this.StatusHW);
			base.Controls.Add(this.CurReferenceValue1);
			base.Controls.Add(this.EventACK);
			base.Controls.Add(this.ErrorACK);
			base.Controls.Add(this.SetReferenceValue1);
			base.Controls.Add(this.CaptureEnable);
			base.Controls.Add(this.SetReferenceValue0);
			base.Controls.Add(this.EventACKValue);
			base.Controls.Add(this.CurReferenceValue0_M);
			base.Controls.Add(this.ErrorACKValue);
			base.Controls.Add(this.NewReferenceValue1_M);
			base.Controls.Add(this.CurReferenceValue1_M);
			base.Controls.Add(this.CaptureEnableValue);
			base.Controls.Add(this.InterfaceImage);
			base.Controls.Add(this.NewReferenceValue0);
			base.Controls.Add(this.NewReferenceValue0_M);
			base.Name = "IntrfaceControl";
			base.Size = new System.Drawing.Size(692, 534);
			((System.ComponentModel.ISupportInitialize)this.StatusHW).EndInit();
			((System.ComponentModel.ISupportInitialize)this.StatusUp).EndInit();
			((System.ComponentModel.ISupportInitialize)this.StatusDown).EndInit();
			((System.ComponentModel.ISupportInitialize)this.CompResult0).EndInit();
			((System.ComponentModel.ISupportInitialize)this.CompResult1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.CaptureStatus).EndInit();
			((System.ComponentModel.ISupportInitialize)this.CapturedValue).EndInit();
			((System.ComponentModel.ISupportInitialize)this.ZeroStatus).EndInit();
			((System.ComponentModel.ISupportInitialize)this.PosOverflow).EndInit();
			((System.ComponentModel.ISupportInitialize)this.NegOverflow).EndInit();
			((System.ComponentModel.ISupportInitialize)this.Error).EndInit();
			((System.ComponentModel.ISupportInitialize)this.ErrorID).EndInit();
			((System.ComponentModel.ISupportInitialize)this.PositionValue).EndInit();
			((System.ComponentModel.ISupportInitialize)this.CompleteSSIFrame).EndInit();
			((System.ComponentModel.ISupportInitialize)this.MeasuredValue).EndInit();
			((System.ComponentModel.ISupportInitialize)this.CurReferenceValue1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.CurReferenceValue0).EndInit();
			((System.ComponentModel.ISupportInitialize)this.NewReferenceValue1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.NewReferenceValue0).EndInit();
			((System.ComponentModel.ISupportInitialize)this.NewReferenceValue0_M).EndInit();
			((System.ComponentModel.ISupportInitialize)this.CurReferenceValue0_M).EndInit();
			((System.ComponentModel.ISupportInitialize)this.NewReferenceValue1_M).EndInit();
			((System.ComponentModel.ISupportInitialize)this.CurReferenceValue1_M).EndInit();
			((System.ComponentModel.ISupportInitialize)this.CompareMeasuredValue).EndInit();
			((System.ComponentModel.ISupportInitialize)this.ErrorText).EndInit();
			base.ResumeLayout(false);
		}
	}
}
