/*
 * Builds the configuration panel for a digital input's behavior. It has two group boxes with combo
 * boxes and labels for function, filter time, edge selection and frequency capture. The
 * constructor lays out the controls and prefixes their accessible names with the runtime type
 * name. It then sets the group box texts from common resources and retags the controls for the
 * input given by the virtual Index, which a subclass overrides to reuse the layout.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.Basics;

using Siemens.Welrator.Tech.TmBase.Utilities;
using Siemens.Welrator.Tech.TechModules.Resources;

using UserControl = Siemens.Automation.UI.Controls.UserControl;
using GroupBox = Siemens.Automation.UI.Controls.GroupBox;
using Label = Siemens.Automation.UI.Controls.Label;
using ComboBox = Siemens.Automation.UI.Controls.ComboBox;

namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration
{
	/// <summary>
	/// This is the behavior of standard DI0.
	/// </summary>
	public class BehaviorDI0 : UserControl
	{
	    /// <summary>
		/// Creates a new instance of DI behavior.
		/// </summary>
		public BehaviorDI0()
		{
			InitializeComponent();

            // Only controls with an accessible name are renamed. GetType gives the runtime
            // subclass, so in a BehaviorDI1 instance FilterTime becomes BehaviorDI1.FilterTime.
            foreach (Control control in base.Controls.Cast<Control>().Traverse(c => c.Controls.Cast<Control>())
                .Where(c => c.AccessibleName != null))
			{
				// Set the control's AccessibleName to "UIControlClassName.UIControlAccessibleName"
				// The AccessibleName of the control which used in XML document to name a UI element.
				control.AccessibleName = this.GetType().Name + "." + control.AccessibleName;
			}

			// Localize and SetBindingInfo read the virtual Index inside the base constructor. A
			// subclass override already answers here because it returns a constant and reads no
			// field.
			Localize();

			SetBindingInfo();
		}

		private void SetBindingInfo()
		{
		    // Index 0 keeps the tags set in InitializeComponent.
		    if (Index == 0)
		        return;

		    // Any nonzero index binds the function and edge keys to the BehaviorDI1 names and adds
		    // ?ReadOnly to the filter time tag.
		    FunctionOfDI.Tag = "Configuration.BehaviorDI1.FunctionDI";
		    FunctionOfDILabel.Tag = "Configuration.BehaviorDI1.FunctionDI?Label";

		    EdgeSelection.Tag = "Configuration.BehaviorDI1.EdgeSelection";
		    EdgeSelectionLabel.Tag = "Configuration.BehaviorDI1.EdgeSelection?Label";

		    FilterTime.Tag = "Configuration.FiltertimeDI?ReadOnly";

            // For Index 1 this gives Configuration.FrequencyCapture_BehaviorDI1, and the label tag
            // adds ?Label.
            FrequencyCapture.Tag = string.Format("{0}_BehaviorDI{1}", "Configuration.FrequencyCapture", Index);
            FrequencyCaptureLabel.Tag = string.Format("{0}_BehaviorDI{1}?Label", "Configuration.FrequencyCapture", Index);

        }

        /// <summary>
		/// Localize the ui controls.
		/// </summary>
		private void Localize()
		{
			Type resType = typeof(CommonResource);

			// Index is both part of the resource key and an extra argument, so Index 1 looks up
			// Text_Function_Of_DI1.
			FunctionOfDIGroupBox.MultiLanguageText = new MultiLanguageString("Text_Function_Of_DI" + Index, resType, Index);
			FunctionOptionsGroupBox.MultiLanguageText = new MultiLanguageString("Text_Function_Option_Menu", resType);
		}

        /// <summary>
	    /// Gets diagnostics index.
	    /// </summary>
	    protected virtual int Index => 0;

	    /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration.BehaviorDI0));
            this.FunctionOfDIGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.FilterTimeLabel = new Siemens.Automation.UI.Controls.Label();
            this.FunctionOfDILabel = new Siemens.Automation.UI.Controls.Label();
            this.FilterTime = new Siemens.Automation.UI.Controls.ComboBox();
            this.FunctionOfDI = new Siemens.Automation.UI.Controls.ComboBox();
            this.FunctionOptionsGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.EdgeSelection = new Siemens.Automation.UI.Controls.ComboBox();
            this.EdgeSelectionLabel = new Siemens.Automation.UI.Controls.Label();
            this.FrequencyCapture = new Siemens.Automation.UI.Controls.ComboBox();
            this.FrequencyCaptureLabel = new Siemens.Automation.UI.Controls.Label();
            this.FunctionOfDIGroupBox.SuspendLayout();
            this.FunctionOptionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionOfDIGroupBox
            // 
            this.FunctionOfDIGroupBox.AccessibleName = "FunctionOfDIGroupBox";
            this.FunctionOfDIGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.FunctionOfDIGroupBox.Controls.Add(this.FilterTimeLabel);
            this.FunctionOfDIGroupBox.Controls.Add(this.FunctionOfDILabel);
            this.FunctionOfDIGroupBox.Controls.Add(this.FilterTime);
            this.FunctionOfDIGroupBox.Controls.Add(this.FunctionOfDI);
            this.FunctionOfDIGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.DarkGray;
            this.FunctionOfDIGroupBox.Location = new System.Drawing.Point(12, 12);
            this.FunctionOfDIGroupBox.Name = "FunctionOfDIGroupBox";
            this.FunctionOfDIGroupBox.Size = new System.Drawing.Size(588, 96);
            this.FunctionOfDIGroupBox.TabIndex = 1;
            this.FunctionOfDIGroupBox.TabStop = false;
            this.FunctionOfDIGroupBox.Text = "Function of DI 0 label";
            // 
            // FilterTimeLabel
            // 
            this.FilterTimeLabel.AccessibleName = "FilterTimeLabel";
            this.FilterTimeLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DoubleLine;
            this.FilterTimeLabel.Location = new System.Drawing.Point(18, 66);
            this.FilterTimeLabel.Name = "FilterTimeLabel";
            this.FilterTimeLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.SyncProjUnit;
            this.FilterTimeLabel.Size = new System.Drawing.Size(180, 18);
            this.FilterTimeLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.DisplayLabel;
            this.FilterTimeLabel.TabIndex = 1;
            this.FilterTimeLabel.Tag = "Configuration.FiltertimeDI?Label";
            this.FilterTimeLabel.Text = "Filter time label";
            this.FilterTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FunctionOfDILabel
            // 
            this.FunctionOfDILabel.AccessibleName = "FunctionOfDILabel";
            this.FunctionOfDILabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DoubleLine;
            this.FunctionOfDILabel.Location = new System.Drawing.Point(18, 42);
            this.FunctionOfDILabel.Name = "FunctionOfDILabel";
            this.FunctionOfDILabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.SyncProjUnit;
            this.FunctionOfDILabel.Size = new System.Drawing.Size(180, 18);
            this.FunctionOfDILabel.Style = Siemens.Automation.UI.Controls.LabelStyle.DisplayLabel;
            this.FunctionOfDILabel.TabIndex = 1;
            this.FunctionOfDILabel.Tag = "Configuration.BehaviorDI0.FunctionDI?Label";
            this.FunctionOfDILabel.Text = "Set function of DI label";
            this.FunctionOfDILabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FilterTime
            // 
            this.FilterTime.AccessibleName = "FilterTime";
            this.FilterTime.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.DropDownListWidth_AdaptToCombobox;
            this.FilterTime.DisplayContextMenu = true;
            this.FilterTime.ImageList = null;
            this.FilterTime.ItemHeight = 12;
            this.FilterTime.Location = new System.Drawing.Point(204, 66);
            this.FilterTime.MaxDropDownItems = 12;
            this.FilterTime.MouseHover = false;
            this.FilterTime.MultiLanguageText = null;
            this.FilterTime.Name = "FilterTime";
            this.FilterTime.PromptText = null;
            this.FilterTime.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("FilterTime.SeparatorsList")));
            this.FilterTime.ShowPromptText = false;
            this.FilterTime.ShowUnitText = false;
            this.FilterTime.Size = new System.Drawing.Size(294, 18);
            this.FilterTime.TabIndex = 1;
            this.FilterTime.Tag = "Configuration.FiltertimeDI";
            this.FilterTime.UnitText = null;
            // 
            // FunctionOfDI
            // 
            this.FunctionOfDI.AccessibleName = "FunctionOfDI";
            this.FunctionOfDI.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.DropDownListWidth_AdaptToCombobox;
            this.FunctionOfDI.DisplayContextMenu = true;
            this.FunctionOfDI.ImageList = null;
            this.FunctionOfDI.ItemHeight = 12;
            this.FunctionOfDI.Location = new System.Drawing.Point(204, 42);
            this.FunctionOfDI.MaxDropDownItems = 12;
            this.FunctionOfDI.MouseHover = false;
            this.FunctionOfDI.MultiLanguageText = null;
            this.FunctionOfDI.Name = "FunctionOfDI";
            this.FunctionOfDI.PromptText = null;
            this.FunctionOfDI.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("FunctionOfDI.SeparatorsList")));
            this.FunctionOfDI.ShowPromptText = false;
            this.FunctionOfDI.ShowUnitText = false;
            this.FunctionOfDI.Size = new System.Drawing.Size(294, 18);
            this.FunctionOfDI.TabIndex = 0;
            this.FunctionOfDI.Tag = "Configuration.BehaviorDI0.FunctionDI";
            this.FunctionOfDI.UnitText = null;
            // 
            // FunctionOptionsGroupBox
            // 
            this.FunctionOptionsGroupBox.AccessibleName = "FunctionOptionsGroupBox";
            this.FunctionOptionsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.FunctionOptionsGroupBox.Controls.Add(this.EdgeSelection);
            this.FunctionOptionsGroupBox.Controls.Add(this.EdgeSelectionLabel);
            this.FunctionOptionsGroupBox.Controls.Add(this.FrequencyCapture);
            this.FunctionOptionsGroupBox.Controls.Add(this.FrequencyCaptureLabel);
            this.FunctionOptionsGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.DarkGray;
            this.FunctionOptionsGroupBox.Location = new System.Drawing.Point(12, 114);
            this.FunctionOptionsGroupBox.Name = "FunctionOptionsGroupBox";
            this.FunctionOptionsGroupBox.Size = new System.Drawing.Size(588, 90);
            this.FunctionOptionsGroupBox.TabIndex = 2;
            this.FunctionOptionsGroupBox.TabStop = false;
            this.FunctionOptionsGroupBox.Text = "Function options label";
            // 
            // EdgeSelection
            // 
            this.EdgeSelection.AccessibleName = "EdgeSelection";
            this.EdgeSelection.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.DropDownListWidth_AdaptToCombobox;
            this.EdgeSelection.DisplayContextMenu = true;
            this.EdgeSelection.ImageList = null;
            this.EdgeSelection.ItemHeight = 12;
            this.EdgeSelection.Location = new System.Drawing.Point(204, 36);
            this.EdgeSelection.MaxDropDownItems = 12;
            this.EdgeSelection.MouseHover = false;
            this.EdgeSelection.MultiLanguageText = null;
            this.EdgeSelection.Name = "EdgeSelection";
            this.EdgeSelection.PromptText = null;
            this.EdgeSelection.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("EdgeSelection.SeparatorsList")));
            this.EdgeSelection.ShowPromptText = false;
            this.EdgeSelection.ShowUnitText = false;
            this.EdgeSelection.Size = new System.Drawing.Size(294, 18);
            this.EdgeSelection.TabIndex = 2;
            this.EdgeSelection.Tag = "Configuration.BehaviorDI0.EdgeSelection";
            this.EdgeSelection.UnitText = null;
            // 
            // EdgeSelectionLabel
            // 
            this.EdgeSelectionLabel.AccessibleName = "EdgeSelectionLabel";
            this.EdgeSelectionLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DoubleLine;
            this.EdgeSelectionLabel.Location = new System.Drawing.Point(18, 36);
            this.EdgeSelectionLabel.Name = "EdgeSelectionLabel";
            this.EdgeSelectionLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.SyncProjUnit;
            this.EdgeSelectionLabel.Size = new System.Drawing.Size(180, 18);
            this.EdgeSelectionLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.DisplayLabel;
            this.EdgeSelectionLabel.TabIndex = 1;
            this.EdgeSelectionLabel.Tag = "Configuration.BehaviorDI0.EdgeSelection?Label";
            this.EdgeSelectionLabel.Text = "Edge selection for capture label";
            this.EdgeSelectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrequencyCapture
            // 
            this.FrequencyCapture.AccessibleName = "FrequencyCapture";
            this.FrequencyCapture.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.DropDownListWidth_AdaptToCombobox;
            this.FrequencyCapture.DisplayContextMenu = true;
            this.FrequencyCapture.ImageList = null;
            this.FrequencyCapture.ItemHeight = 12;
            this.FrequencyCapture.Location = new System.Drawing.Point(204, 60);
            this.FrequencyCapture.MaxDropDownItems = 12;
            this.FrequencyCapture.MouseHover = false;
            this.FrequencyCapture.MultiLanguageText = null;
            this.FrequencyCapture.Name = "FrequencyCapture";
            this.FrequencyCapture.PromptText = null;
            this.FrequencyCapture.SeparatorsList = ((System.Collections.Generic.List<int>)(resources.GetObject("FrequencyCapture.SeparatorsList")));
            this.FrequencyCapture.ShowPromptText = false;
            this.FrequencyCapture.ShowUnitText = false;
            this.FrequencyCapture.Size = new System.Drawing.Size(294, 18);
            this.FrequencyCapture.TabIndex = 2;
            this.FrequencyCapture.Tag = "Configuration.FrequencyCapture_BehaviorDI0";
            this.FrequencyCapture.UnitText = null;
            // 
            // FrequencyCaptureLabel
            // 
            this.FrequencyCaptureLabel.AccessibleName = "FrequencyCaptureLabel";
            this.FrequencyCaptureLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DoubleLine;
            this.FrequencyCaptureLabel.Location = new System.Drawing.Point(18, 60);
            this.FrequencyCaptureLabel.Name = "FrequencyCaptureLabel";
            this.FrequencyCaptureLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.SyncProjUnit;
            this.FrequencyCaptureLabel.Size = new System.Drawing.Size(180, 18);
            this.FrequencyCaptureLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.DisplayLabel;
            this.FrequencyCaptureLabel.TabIndex = 1;
            this.FrequencyCaptureLabel.Tag = "Configuration.FrequencyCapture_BehaviorDI0?Label";
            this.FrequencyCaptureLabel.Text = "Frequency for capture label";
            this.FrequencyCaptureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BehaviorDI0
            // 
            this.Controls.Add(this.FunctionOptionsGroupBox);
            this.Controls.Add(this.FunctionOfDIGroupBox);
            this.Name = "BehaviorDI0";
            this.Size = new System.Drawing.Size(612, 216);
            this.FunctionOfDIGroupBox.ResumeLayout(false);
            this.FunctionOptionsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose when disposing is true.
		/// </summary>
		private IContainer components;
		private GroupBox FunctionOfDIGroupBox;
		private Label FilterTimeLabel;
		private Label FunctionOfDILabel;
		private ComboBox FunctionOfDI;
		private ComboBox FilterTime;
		private GroupBox FunctionOptionsGroupBox;
		private Label EdgeSelectionLabel;
		private ComboBox EdgeSelection;
		private Label FrequencyCaptureLabel;
		private ComboBox FrequencyCapture;
	}
}
