/*
 * Builds a PID controller configuration panel with three stacked groups (general, integral action,
 * derivative action) of labels, text boxes, a combo box and check boxes, then replaces some
 * captions with localized resource text. Each input control gets a Tag of the form
 * "NAME?Configuration" and its label "NAME?Configuration?Label". ControllerView ties this panel,
 * as its type argument, to a generic configuration view base.
 */
namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC.Configuration
{
	public class Controller : Siemens.Automation.UI.Controls.UserControl
	{
		/// <summary>
		/// Stays null unless assigned elsewhere, which is why Dispose checks it before disposing.
		/// </summary>
		private System.ComponentModel.IContainer components = (System.ComponentModel.IContainer)null;
		private Siemens.Automation.UI.Controls.GroupBox GeneralGroupBox;
		private Siemens.Automation.UI.Controls.GroupBox IntegralActionGroupBox;
		private Siemens.Automation.UI.Controls.GroupBox DerivativeActionGroupBox;
		private Siemens.Automation.UI.Controls.TextBox ProportionalGainTextBox;
		private Siemens.Automation.UI.Controls.Label ProportionalGainLabel;
		private Siemens.Automation.UI.Controls.Label OperatingModeLabel;
		private Siemens.Automation.UI.Controls.TextBox ResetTimeTextBox;
		private Siemens.Automation.UI.Controls.Label ResetTimeLabel;
		private Siemens.Automation.UI.Controls.TextBox TimeLagTextBox;
		private Siemens.Automation.UI.Controls.Label TimeLagLabel;
		private Siemens.Automation.UI.Controls.TextBox DerivativeTimeTextBox;
		private Siemens.Automation.UI.Controls.Label DerivativeTimeLabel;
		private Siemens.Automation.UI.Controls.TextBox DerivativeFactorTextBox;
		private Siemens.Automation.UI.Controls.Label DerivativeFactorLabel;
		private Siemens.Automation.UI.Controls.TextBox InitValueTextBox;
		private Siemens.Automation.UI.Controls.Label InitValueLabel;
		private Siemens.Automation.UI.Controls.CheckBox IntegralActionHoldCheckBox;
		private Siemens.Automation.UI.Controls.CheckBox InitializationCheckBox;
		private Siemens.Automation.UI.Controls.ComboBox OperatingModeComboBox;

		public Controller()
		{
			this.InitializeComponent();
			// Must follow InitializeComponent, since Localize dereferences controls created there
			// and would throw NullReferenceException if run first.
			this.Localize();
		}

		void Localize()
		{
			// Only the three group boxes and two check boxes get resource text, keyed by their
			// control names; labels keep their designer Text.
			this.GeneralGroupBox.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("GeneralGroupBox", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.ContCConfigurationController));
			this.IntegralActionGroupBox.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("IntegralActionGroupBox", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.ContCConfigurationController));
			this.IntegralActionHoldCheckBox.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("IntegralActionHoldCheckBox", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.ContCConfigurationController));
			this.InitializationCheckBox.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("InitializationCheckBox", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.ContCConfigurationController));
			this.DerivativeActionGroupBox.MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString("DerivativeActionGroupBox", typeof(Siemens.Welrator.Tech.PIDClassic.Resources.ContCConfigurationController));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}


		/// <summary>
		/// Suspends layout and calls BeginInit on each text box before setting properties; every
		/// BeginInit and SuspendLayout is paired with EndInit and ResumeLayout at the end.
		/// </summary>
		void InitializeComponent()
		{
			this.GeneralGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
			this.OperatingModeComboBox = new Siemens.Automation.UI.Controls.ComboBox();
			this.ProportionalGainTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.ProportionalGainLabel = new Siemens.Automation.UI.Controls.Label();
			this.OperatingModeLabel = new Siemens.Automation.UI.Controls.Label();
			this.IntegralActionGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
			this.IntegralActionHoldCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
			this.InitializationCheckBox = new Siemens.Automation.UI.Controls.CheckBox();
			this.InitValueTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.InitValueLabel = new Siemens.Automation.UI.Controls.Label();
			this.ResetTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.ResetTimeLabel = new Siemens.Automation.UI.Controls.Label();
			this.DerivativeActionGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
			this.TimeLagTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.TimeLagLabel = new Siemens.Automation.UI.Controls.Label();
			this.DerivativeTimeTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.DerivativeTimeLabel = new Siemens.Automation.UI.Controls.Label();
			this.DerivativeFactorTextBox = new Siemens.Automation.UI.Controls.TextBox();
			this.DerivativeFactorLabel = new Siemens.Automation.UI.Controls.Label();
			this.GeneralGroupBox.SuspendLayout();
			this.ProportionalGainTextBox.BeginInit();
			this.IntegralActionGroupBox.SuspendLayout();
			this.InitValueTextBox.BeginInit();
			this.ResetTimeTextBox.BeginInit();
			this.DerivativeActionGroupBox.SuspendLayout();
			this.TimeLagTextBox.BeginInit();
			this.DerivativeTimeTextBox.BeginInit();
			this.DerivativeFactorTextBox.BeginInit();
			base.SuspendLayout();
			this.GeneralGroupBox.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.GeneralGroupBox.Controls.Add(this.OperatingModeComboBox);
			this.GeneralGroupBox.Controls.Add(this.ProportionalGainTextBox);
			this.GeneralGroupBox.Controls.Add(this.ProportionalGainLabel);
			this.GeneralGroupBox.Controls.Add(this.OperatingModeLabel);
			this.GeneralGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.DarkNoBorder;
			this.GeneralGroupBox.LineColor = this.GeneralGroupBox.BackColor;
			this.GeneralGroupBox.Location = new System.Drawing.Point(12, 12);
			this.GeneralGroupBox.Name = "GeneralGroupBox";
			this.GeneralGroupBox.Size = new System.Drawing.Size(504, 84);
			this.GeneralGroupBox.TabIndex = 0;
			this.GeneralGroupBox.TabStop = false;
			this.GeneralGroupBox.Text = "General";
			this.OperatingModeComboBox.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.Medium;
			this.OperatingModeComboBox.DisplayContextMenu = true;
			this.OperatingModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.OperatingModeComboBox.FormattingEnabled = true;
			this.OperatingModeComboBox.ImageList = null;
			this.OperatingModeComboBox.ItemHeight = 12;
			this.OperatingModeComboBox.Location = new System.Drawing.Point(204, 30);
			this.OperatingModeComboBox.MaxDropDownItems = 12;
			this.OperatingModeComboBox.MouseHover = false;
			this.OperatingModeComboBox.MultiLanguageText = null;
			this.OperatingModeComboBox.Name = "OperatingModeComboBox";
			this.OperatingModeComboBox.PromptText = null;
			this.OperatingModeComboBox.SeparatorsList = null;
			this.OperatingModeComboBox.ShowPromptText = false;
			this.OperatingModeComboBox.ShowUnitText = false;
			this.OperatingModeComboBox.Size = new System.Drawing.Size(258, 18);
			this.OperatingModeComboBox.TabIndex = 1;
			this.OperatingModeComboBox.Tag = "OperatingMode?Configuration";
			this.OperatingModeComboBox.UnitText = null;
			this.ProportionalGainTextBox.Location = new System.Drawing.Point(204, 54);
			this.ProportionalGainTextBox.Name = "ProportionalGainTextBox";
			this.ProportionalGainTextBox.ShouldValidateValue = true;
			this.ProportionalGainTextBox.Size = new System.Drawing.Size(258, 18);
			this.ProportionalGainTextBox.TabIndex = 3;
			this.ProportionalGainTextBox.Tag = "GAIN?Configuration";
			this.ProportionalGainTextBox.Text = "";
			this.ProportionalGainLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LineTop;
			this.ProportionalGainLabel.Location = new System.Drawing.Point(1, 54);
			this.ProportionalGainLabel.Name = "ProportionalGainLabel";
			this.ProportionalGainLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.NotEnabled;
			this.ProportionalGainLabel.Size = new System.Drawing.Size(195, 18);
			this.ProportionalGainLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoText;
			this.ProportionalGainLabel.TabIndex = 2;
			this.ProportionalGainLabel.Tag = "GAIN?Configuration?Label";
			this.ProportionalGainLabel.Text = "Proportional gain:";
			this.ProportionalGainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.OperatingModeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LineTop;
			this.OperatingModeLabel.Location = new System.Drawing.Point(1, 30);
			this.OperatingModeLabel.Name = "OperatingModeLabel";
			this.OperatingModeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.NotEnabled;
			this.OperatingModeLabel.Size = new System.Drawing.Size(195, 18);
			this.OperatingModeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoText;
			this.OperatingModeLabel.TabIndex = 0;
			this.OperatingModeLabel.Tag = "OperatingMode?Configuration?Label";
			this.OperatingModeLabel.Text = "Controller structure:";
			this.OperatingModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.IntegralActionGroupBox.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.IntegralActionGroupBox.Controls.Add(this.IntegralActionHoldCheckBox);
			this.IntegralActionGroupBox.Controls.Add(this.InitializationCheckBox);
			this.IntegralActionGroupBox.Controls.Add(this.InitValueTextBox);
			this.IntegralActionGroupBox.Controls.Add(this.InitValueLabel);
			this.IntegralActionGroupBox.Controls.Add(this.ResetTimeTextBox);
			this.IntegralActionGroupBox.Controls.Add(this.ResetTimeLabel);
			this.IntegralActionGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.DarkNoBorder;
			this.IntegralActionGroupBox.LineColor = this.IntegralActionGroupBox.BackColor;
			this.IntegralActionGroupBox.Location = new System.Drawing.Point(12, 108);
			this.IntegralActionGroupBox.Name = "IntegralActionGroupBox";
			this.IntegralActionGroupBox.Size = new System.Drawing.Size(504, 132);
			this.IntegralActionGroupBox.TabIndex = 1;
			this.IntegralActionGroupBox.TabStop = false;
			this.IntegralActionGroupBox.Text = "Integral action";
			this.IntegralActionHoldCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 34, 15);
			this.IntegralActionHoldCheckBox.AutoSize = true;
			this.IntegralActionHoldCheckBox.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LineTop;
			this.IntegralActionHoldCheckBox.Location = new System.Drawing.Point(204, 102);
			this.IntegralActionHoldCheckBox.Name = "IntegralActionHoldCheckBox";
			this.IntegralActionHoldCheckBox.ReadOnly = false;
			this.IntegralActionHoldCheckBox.Size = new System.Drawing.Size(15, 15);
			this.IntegralActionHoldCheckBox.TabIndex = 5;
			this.IntegralActionHoldCheckBox.Tag = "INT_HOLD?Configuration";
			this.IntegralActionHoldCheckBox.UseVisualStyleBackColor = true;
			this.InitializationCheckBox.AreaRectangle = new System.Drawing.Rectangle(0, 0, 34, 15);
			this.InitializationCheckBox.AutoSize = true;
			this.InitializationCheckBox.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LineTop;
			this.InitializationCheckBox.Location = new System.Drawing.Point(204, 78);
			this.InitializationCheckBox.Name = "InitializationCheckBox";
			this.InitializationCheckBox.ReadOnly = false;
			this.InitializationCheckBox.Size = new System.Drawing.Size(15, 15);
			this.InitializationCheckBox.TabIndex = 4;
			this.InitializationCheckBox.Tag = "I_ITL_ON?Configuration";
			this.InitializationCheckBox.UseVisualStyleBackColor = true;
			this.InitValueTextBox.Location = new System.Drawing.Point(204, 54);
			this.InitValueTextBox.Name = "InitValueTextBox";
			this.InitValueTextBox.ShouldValidateValue = true;
			this.InitValueTextBox.Size = new System.Drawing.Size(258, 18);
			this.InitValueTextBox.TabIndex = 3;
			this.InitValueTextBox.Tag = "I_ITLVAL?Configuration";
			this.InitValueTextBox.Text = "";
			this.InitValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LineTop;
			this.InitValueLabel.Location = new System.Drawing.Point(1, 54);
			this.InitValueLabel.Name = "InitValueLabel";
			this.InitValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.NotEnabled;
			this.InitValueLabel.Size = new System.Drawing.Size(195, 18);
			this.InitValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoText;
			this.InitValueLabel.TabIndex = 2;
			this.InitValueLabel.Tag = "I_ITLVAL?Configuration?Label";
			this.InitValueLabel.Text = "Initialization value:";
			this.InitValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ResetTimeTextBox.Location = new System.Drawing.Point(204, 30);
			this.ResetTimeTextBox.Name = "ResetTimeTextBox";
			this.ResetTimeTextBox.ShouldValidateValue = true;
			this.ResetTimeTextBox.Size = new System.Drawing.Size(258, 18);
			this.ResetTimeTextBox.TabIndex = 1;
			this.ResetTimeTextBox.Tag = "TI?Configuration";
			this.ResetTimeTextBox.Text = "";
			this.ResetTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LineTop;
			this.ResetTimeLabel.Location = new System.Drawing.Point(1, 30);
			this.ResetTimeLabel.Name = "ResetTimeLabel";
			this.ResetTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.NotEnabled;
			this.ResetTimeLabel.Size = new System.Drawing.Size(195, 18);
			this.ResetTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoText;
			this.ResetTimeLabel.TabIndex = 0;
			this.ResetTimeLabel.Tag = "TI?Configuration?Label";
			this.ResetTimeLabel.Text = "Integral action time:";
			this.ResetTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.DerivativeActionGroupBox.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.DerivativeActionGroupBox.Controls.Add(this.TimeLagTextBox);
			this.DerivativeActionGroupBox.Controls.Add(this.TimeLagLabel);
			this.DerivativeActionGroupBox.Controls.Add(this.DerivativeTimeTextBox);
			this.DerivativeActionGroupBox.Controls.Add(this.DerivativeTimeLabel);
			this.DerivativeActionGroupBox.Controls.Add(this.DerivativeFactorTextBox);
			this.DerivativeActionGroupBox.Controls.Add(this.DerivativeFactorLabel);
			this.DerivativeActionGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.DarkNoBorder;
			this.DerivativeActionGroupBox.LineColor = this.DerivativeActionGroupBox.BackColor;
			this.DerivativeActionGroupBox.Location = new System.Drawing.Point(12, 252);
			this.DerivativeActionGroupBox.Name = "DerivativeActionGroupBox";
			this.DerivativeActionGroupBox.Size = new System.Drawing.Size(504, 108);
			this.DerivativeActionGroupBox.TabIndex = 2;
			this.DerivativeActionGroupBox.TabStop = false;
			this.DerivativeActionGroupBox.Text = "Derivative action";
			this.TimeLagTextBox.Location = new System.Drawing.Point(204, 78);
			this.TimeLagTextBox.Name = "TimeLagTextBox";
			this.TimeLagTextBox.ShouldValidateValue = true;
			this.TimeLagTextBox.Size = new System.Drawing.Size(258, 18);
			this.TimeLagTextBox.TabIndex = 5;
			this.TimeLagTextBox.Tag = "TM_LAG?Configuration";
			this.TimeLagTextBox.Text = "";
			this.TimeLagLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LineTop;
			this.TimeLagLabel.Location = new System.Drawing.Point(1, 78);
			this.TimeLagLabel.Name = "TimeLagLabel";
			this.TimeLagLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.NotEnabled;
			this.TimeLagLabel.Size = new System.Drawing.Size(195, 18);
			this.TimeLagLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoText;
			this.TimeLagLabel.TabIndex = 4;
			this.TimeLagLabel.Tag = "TM_LAG?Configuration?Label";
			this.TimeLagLabel.Text = "Time lag:";
			this.TimeLagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.DerivativeTimeTextBox.Location = new System.Drawing.Point(204, 30);
			this.DerivativeTimeTextBox.Name = "DerivativeTimeTextBox";
			this.DerivativeTimeTextBox.ShouldValidateValue = true;
			this.DerivativeTimeTextBox.Size = new System.Drawing.Size(258, 18);
			this.DerivativeTimeTextBox.TabIndex = 1;
			this.DerivativeTimeTextBox.Tag = "TD?Configuration";
			this.DerivativeTimeTextBox.Text = "";
			this.DerivativeTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LineTop;
			this.DerivativeTimeLabel.Location = new System.Drawing.Point(1, 30);
			this.DerivativeTimeLabel.Name = "DerivativeTimeLabel";
			this.DerivativeTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.NotEnabled;
			this.DerivativeTimeLabel.Size = new System.Drawing.Size(195, 18);
			this.DerivativeTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoText;
			this.DerivativeTimeLabel.TabIndex = 0;
			this.DerivativeTimeLabel.Tag = "TD?Configuration?Label";
			this.DerivativeTimeLabel.Text = "Derivative action time:";
			this.DerivativeTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.DerivativeFactorTextBox.Location = new System.Drawing.Point(204, 54);
			this.DerivativeFactorTextBox.Name = "DerivativeFactorTextBox";
			this.DerivativeFactorTextBox.ReadOnly = true;
			this.DerivativeFactorTextBox.ShouldValidateValue = true;
			this.DerivativeFactorTextBox.Size = new System.Drawing.Size(258, 18);
			this.DerivativeFactorTextBox.TabIndex = 3;
			this.DerivativeFactorTextBox.Tag = "DT1?Configuration";
			this.DerivativeFactorTextBox.Text = "";
			this.DerivativeFactorLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.LineTop;
			this.DerivativeFactorLabel.Location = new System.Drawing.Point(1, 54);
			this.DerivativeFactorLabel.Name = "DerivativeFactorLabel";
			this.DerivativeFactorLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.NotEnabled;
			this.DerivativeFactorLabel.Size = new System.Drawing.Size(195, 18);
			this.DerivativeFactorLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.AutoText;
			this.DerivativeFactorLabel.TabIndex = 2;
			this.DerivativeFactorLabel.Tag = "DT1?Configuration?Label";
			this.DerivativeFactorLabel.Text = "Coefficient DT1:";
			this.DerivativeFactorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.AutoScroll = true;
			base.Controls.Add(this.DerivativeActionGroupBox);
			base.Controls.Add(this.IntegralActionGroupBox);
			base.Controls.Add(this.GeneralGroupBox);
			base.Name = "Controller";
			base.Size = new System.Drawing.Size(527, 373);
			this.GeneralGroupBox.ResumeLayout(false);
			this.ProportionalGainTextBox.EndInit();
			this.IntegralActionGroupBox.ResumeLayout(false);
			this.IntegralActionGroupBox.PerformLayout();
			this.InitValueTextBox.EndInit();
			this.ResetTimeTextBox.EndInit();
			this.DerivativeActionGroupBox.ResumeLayout(false);
			this.TimeLagTextBox.EndInit();
			this.DerivativeTimeTextBox.EndInit();
			this.DerivativeFactorTextBox.EndInit();
			base.ResumeLayout(false);
		}
	}

	/// <summary>
	/// Both overrides only defer to the base class.
	/// </summary>
	internal class ControllerView : Siemens.Welrator.Tech.PIDClassic.FB.ConfigurationAbstractViewDlc<Controller>
	{
		protected override void OnVisibleChanged()
		{
			base.OnVisibleChanged();
		}

		protected override void OnVisibleChanging()
		{
			base.OnVisibleChanging();
		}

		public ControllerView()
		{
		}
	}
}
