/*
 * Builds an editor panel for a high-speed counter. A gray group box holds a counter-behavior
 * diagram and start, stop and automatic-stop legend images. It also holds text boxes for the upper
 * limit, start value and lower limit, and combo boxes for behavior on limit, reset mode on limit
 * and behavior at gate start. The constructor first creates and places the controls, then tags the
 * diagram, then swaps in localized texts. Each input's Tag holds a dotted configuration path, and
 * its label carries the same path with a "?Label" suffix.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// Used for user control CounterBehavior
    /// </summary>
    internal class CounterBehavior : Siemens.Automation.UI.Controls.UserControl
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so it can be null when Dispose runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Siemens.Automation.UI.Controls.GroupBox CounterBehaviorGroupBox;
        private Siemens.Automation.UI.Controls.Label TimeAxisLabel;
        private Siemens.Automation.UI.Controls.Label AutoStopLabel;
        private Siemens.Automation.UI.Controls.GraphicsContainer LegendAutomaticStop;
        private Siemens.Automation.UI.Controls.GraphicsContainer LegendStop;
        private Siemens.Automation.UI.Controls.GraphicsContainer LegendStart;
        private Siemens.Automation.UI.Controls.Label CountPulsesLabel;
        private Siemens.Automation.UI.Controls.ComboBox BehaviorAtGateStart;
        private Siemens.Automation.UI.Controls.ComboBox ResetModeOnLimit;
        private Siemens.Automation.UI.Controls.ComboBox BehaviorOnLimit;
        private Siemens.Automation.UI.Controls.Label BehaviorAtGateStartLabel;
        private Siemens.Automation.UI.Controls.Label ResetModeOnLimitLabel;
        private Siemens.Automation.UI.Controls.Label BehaviorOnLimitLabel;
        private Siemens.Automation.UI.Controls.Label StartValueLabel;
        private Siemens.Automation.UI.Controls.Label StopLabel;
        private Siemens.Automation.UI.Controls.Label StartLabel;
        private Siemens.Automation.UI.Controls.Label CounterValueAxisLabel;
        private Siemens.Automation.UI.Controls.Label UpperLimitLabel;
        private Siemens.Automation.UI.Controls.Label LowerLimitLabel;
        private Siemens.Automation.UI.Controls.TextBox LowerLimit;
        private Siemens.Automation.UI.Controls.TextBox StartValue;
        private Siemens.Automation.UI.Controls.TextBox UpperLimit;
        /// <summary>
        /// Placed at (18, 66) with size 450 by 210, so the "t" label at (450, 258) sits on its
        /// lower-right corner.
        /// </summary>
        private CounterBehaviorDiagram counterBehaviorDiagram1;

        public CounterBehavior()
        {
            // Must run first, because the Tag assignment and Localize below write to fields that
            // are null until this creates them.
            this.InitializeComponent();

            this.counterBehaviorDiagram1.Tag = "AllPublicProperties";

            // Replaces design-time placeholder texts such as "Counter val", but only for the group
            // box and five labels; the other labels keep their designer text.
            this.Localize();
        }

        private void Localize()
        {
            // Both variables name the same CommonResource type, so all six keys are looked up in
            // one resource class.
            Type peCommonResource = typeof(Siemens.Welrator.Tech.TechModules.Resources.CommonResource);
            Type projectCommonResource = typeof(Siemens.Welrator.Tech.TechModules.Resources.CommonResource);

            this.CounterBehaviorGroupBox.MultiLanguageText = new MultiLanguageString("Text_Define_Behavior_At_Limits_And_Gate_Start", projectCommonResource);

            this.CounterValueAxisLabel.MultiLanguageText = new MultiLanguageString("Text_Counter_Value", projectCommonResource);
            this.CountPulsesLabel.MultiLanguageText = new MultiLanguageString("Text_Counter_Pulses", projectCommonResource);

            this.StartLabel.MultiLanguageText = new MultiLanguageString("Text_Start", peCommonResource);
            this.StopLabel.MultiLanguageText = new MultiLanguageString("Text_Stop", peCommonResource);
            this.AutoStopLabel.MultiLanguageText = new MultiLanguageString("Text_Automatic_Stop", peCommonResource);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose call (disposing true), not
            // from the finalizer path, and only if the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both cases so the base control frees its own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CounterBehavior));
            this.CounterBehaviorGroupBox = new Siemens.Automation.UI.Controls.GroupBox();
            this.TimeAxisLabel = new Siemens.Automation.UI.Controls.Label();
            this.AutoStopLabel = new Siemens.Automation.UI.Controls.Label();
            this.LegendAutomaticStop = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.LegendStop = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.LegendStart = new Siemens.Automation.UI.Controls.GraphicsContainer();
            this.CountPulsesLabel = new Siemens.Automation.UI.Controls.Label();
            this.BehaviorAtGateStart = new Siemens.Automation.UI.Controls.ComboBox();
            this.ResetModeOnLimit = new Siemens.Automation.UI.Controls.ComboBox();
            this.BehaviorOnLimit = new Siemens.Automation.UI.Controls.ComboBox();
            this.BehaviorAtGateStartLabel = new Siemens.Automation.UI.Controls.Label();
            this.ResetModeOnLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.BehaviorOnLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.StartValueLabel = new Siemens.Automation.UI.Controls.Label();
            this.StopLabel = new Siemens.Automation.UI.Controls.Label();
            this.StartLabel = new Siemens.Automation.UI.Controls.Label();
            this.CounterValueAxisLabel = new Siemens.Automation.UI.Controls.Label();
            this.UpperLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.LowerLimitLabel = new Siemens.Automation.UI.Controls.Label();
            this.LowerLimit = new Siemens.Automation.UI.Controls.TextBox();
            this.StartValue = new Siemens.Automation.UI.Controls.TextBox();
            this.UpperLimit = new Siemens.Automation.UI.Controls.TextBox();
            this.counterBehaviorDiagram1 = new Siemens.Welrator.Tech.TechModules.HSC1500.Editor.CounterBehaviorDiagram();
            this.CounterBehaviorGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpperLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // CounterBehaviorGroupBox
            // 
            this.CounterBehaviorGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.CounterBehaviorGroupBox.Controls.Add(this.TimeAxisLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.AutoStopLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.LegendAutomaticStop);
            this.CounterBehaviorGroupBox.Controls.Add(this.LegendStop);
            this.CounterBehaviorGroupBox.Controls.Add(this.LegendStart);
            this.CounterBehaviorGroupBox.Controls.Add(this.CountPulsesLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.BehaviorAtGateStart);
            this.CounterBehaviorGroupBox.Controls.Add(this.ResetModeOnLimit);
            this.CounterBehaviorGroupBox.Controls.Add(this.BehaviorOnLimit);
            this.CounterBehaviorGroupBox.Controls.Add(this.BehaviorAtGateStartLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.ResetModeOnLimitLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.BehaviorOnLimitLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.StartValueLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.StopLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.StartLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.CounterValueAxisLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.UpperLimitLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.LowerLimitLabel);
            this.CounterBehaviorGroupBox.Controls.Add(this.LowerLimit);
            this.CounterBehaviorGroupBox.Controls.Add(this.StartValue);
            this.CounterBehaviorGroupBox.Controls.Add(this.UpperLimit);
            this.CounterBehaviorGroupBox.Controls.Add(this.counterBehaviorDiagram1);
            this.CounterBehaviorGroupBox.GroupBoxStyle = Siemens.Automation.UI.Controls.GroupBoxStyles.Header1;
            this.CounterBehaviorGroupBox.Location = new System.Drawing.Point(12, 12);
            this.CounterBehaviorGroupBox.Name = "CounterBehaviorGroupBox";
            this.CounterBehaviorGroupBox.Size = new System.Drawing.Size(696, 432);
            this.CounterBehaviorGroupBox.TabIndex = 14;
            this.CounterBehaviorGroupBox.TabStop = false;
            this.CounterBehaviorGroupBox.Text = "Define the behavior .....";
            // 
            // TimeAxisLabel
            // 
            this.TimeAxisLabel.AccessibleName = "TimeAxisLabel";
            this.TimeAxisLabel.BackColor = System.Drawing.Color.Transparent;
            this.TimeAxisLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.TimeAxisLabel.Location = new System.Drawing.Point(450, 258);
            this.TimeAxisLabel.Name = "TimeAxisLabel";
            this.TimeAxisLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.TimeAxisLabel.Size = new System.Drawing.Size(18, 18);
            this.TimeAxisLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.TimeAxisLabel.TabIndex = 33;
            this.TimeAxisLabel.Tag = "TimeAxisLabel";
            this.TimeAxisLabel.Text = "t";
            // 
            // AutoStopLabel
            // 
            this.AutoStopLabel.BackColor = System.Drawing.Color.Transparent;
            this.AutoStopLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.AutoStopLabel.Location = new System.Drawing.Point(492, 324);
            this.AutoStopLabel.Name = "AutoStopLabel";
            this.AutoStopLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.AutoStopLabel.Size = new System.Drawing.Size(192, 18);
            this.AutoStopLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.AutoStopLabel.TabIndex = 21;
            this.AutoStopLabel.Text = "Automatic stop";
            this.AutoStopLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // LegendAutomaticStop
            // 
            this.LegendAutomaticStop.DisabledImage = ((System.Drawing.Image)(resources.GetObject("LegendAutomaticStop.DisabledImage")));
            this.LegendAutomaticStop.DownImage = ((System.Drawing.Image)(resources.GetObject("LegendAutomaticStop.DownImage")));
            this.LegendAutomaticStop.CanDrawFocusLine = false;
            this.LegendAutomaticStop.Image = ((System.Drawing.Image)(resources.GetObject("LegendAutomaticStop.Image")));
            this.LegendAutomaticStop.Location = new System.Drawing.Point(474, 330);
            this.LegendAutomaticStop.Name = "LegendAutomaticStop";
            this.LegendAutomaticStop.NormalImage = ((System.Drawing.Image)(resources.GetObject("LegendAutomaticStop.NormalImage")));
            this.LegendAutomaticStop.OverImage = ((System.Drawing.Image)(resources.GetObject("LegendAutomaticStop.OverImage")));
            this.LegendAutomaticStop.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.Square;
            this.LegendAutomaticStop.Size = new System.Drawing.Size(18, 18);
            this.LegendAutomaticStop.TabIndex = 30;
            this.LegendAutomaticStop.TabStop = false;
            this.LegendAutomaticStop.UseVisualStyleBackColor = true;
            // 
            // LegendStop
            // 
            this.LegendStop.DisabledImage = ((System.Drawing.Image)(resources.GetObject("LegendStop.DisabledImage")));
            this.LegendStop.DownImage = ((System.Drawing.Image)(resources.GetObject("LegendStop.DownImage")));
            this.LegendStop.CanDrawFocusLine = false;
            this.LegendStop.Image = ((System.Drawing.Image)(resources.GetObject("LegendStop.Image")));
            this.LegendStop.Location = new System.Drawing.Point(474, 306);
            this.LegendStop.Name = "LegendStop";
            this.LegendStop.NormalImage = ((System.Drawing.Image)(resources.GetObject("LegendStop.NormalImage")));
            this.LegendStop.OverImage = ((System.Drawing.Image)(resources.GetObject("LegendStop.OverImage")));
            this.LegendStop.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.Square;
            this.LegendStop.Size = new System.Drawing.Size(18, 18);
            this.LegendStop.TabIndex = 31;
            this.LegendStop.TabStop = false;
            this.LegendStop.UseVisualStyleBackColor = true;
            // 
            // LegendStart
            // 
            this.LegendStart.DisabledImage = ((System.Drawing.Image)(resources.GetObject("LegendStart.DisabledImage")));
            this.LegendStart.DownImage = ((System.Drawing.Image)(resources.GetObject("LegendStart.DownImage")));
            this.LegendStart.CanDrawFocusLine = false;
            this.LegendStart.Image = ((System.Drawing.Image)(resources.GetObject("LegendStart.Image")));
            this.LegendStart.Location = new System.Drawing.Point(474, 282);
            this.LegendStart.Name = "LegendStart";
            this.LegendStart.NormalImage = ((System.Drawing.Image)(resources.GetObject("LegendStart.NormalImage")));
            this.LegendStart.OverImage = ((System.Drawing.Image)(resources.GetObject("LegendStart.OverImage")));
            this.LegendStart.ResizeMode = Siemens.Automation.UI.Controls.GraphicsContainerResizeModes.Square;
            this.LegendStart.Size = new System.Drawing.Size(18, 18);
            this.LegendStart.TabIndex = 32;
            this.LegendStart.TabStop = false;
            this.LegendStart.UseVisualStyleBackColor = true;
            // 
            // CountPulsesLabel
            // 
            this.CountPulsesLabel.BackColor = System.Drawing.Color.Transparent;
            this.CountPulsesLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DoubleLine;
            this.CountPulsesLabel.Location = new System.Drawing.Point(162, 42);
            this.CountPulsesLabel.Name = "CountPulsesLabel";
            this.CountPulsesLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.CountPulsesLabel.Size = new System.Drawing.Size(258, 18);
            this.CountPulsesLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.CountPulsesLabel.TabIndex = 19;
            this.CountPulsesLabel.Text = "Counter pulses label";
            this.CountPulsesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BehaviorAtGateStart
            // 
            this.BehaviorAtGateStart.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.MinCbxEditor;
            this.BehaviorAtGateStart.DisplayContextMenu = true;
            this.BehaviorAtGateStart.FormattingEnabled = true;
            this.BehaviorAtGateStart.ImageList = null;
            this.BehaviorAtGateStart.ItemHeight = 12;
            this.BehaviorAtGateStart.Location = new System.Drawing.Point(402, 402);
            this.BehaviorAtGateStart.MaxDropDownItems = 12;
            this.BehaviorAtGateStart.MouseHover = false;
            this.BehaviorAtGateStart.MultiLanguageText = null;
            this.BehaviorAtGateStart.Name = "BehaviorAtGateStart";
            this.BehaviorAtGateStart.PromptText = null;
            this.BehaviorAtGateStart.SeparatorsList = ((List<int>)(resources.GetObject("BehaviorAtGateStart.SeparatorsList")));
            this.BehaviorAtGateStart.ShowPromptText = false;
            this.BehaviorAtGateStart.ShowUnitText = false;
            this.BehaviorAtGateStart.Size = new System.Drawing.Size(210, 18);
            this.BehaviorAtGateStart.TabIndex = 28;
            this.BehaviorAtGateStart.Tag = "Configuration.CounterBehavior.AtGateStart";
            this.BehaviorAtGateStart.UnitText = null;
            // 
            // ResetModeOnLimit
            // 
            this.ResetModeOnLimit.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.MinCbxEditor;
            this.ResetModeOnLimit.DisplayContextMenu = true;
            this.ResetModeOnLimit.FormattingEnabled = true;
            this.ResetModeOnLimit.ImageList = null;
            this.ResetModeOnLimit.ItemHeight = 12;
            this.ResetModeOnLimit.Location = new System.Drawing.Point(402, 378);
            this.ResetModeOnLimit.MaxDropDownItems = 12;
            this.ResetModeOnLimit.MouseHover = false;
            this.ResetModeOnLimit.MultiLanguageText = null;
            this.ResetModeOnLimit.Name = "ResetModeOnLimit";
            this.ResetModeOnLimit.PromptText = null;
            this.ResetModeOnLimit.SeparatorsList = ((List<int>)(resources.GetObject("ResetModeOnLimit.SeparatorsList")));
            this.ResetModeOnLimit.ShowPromptText = false;
            this.ResetModeOnLimit.ShowUnitText = false;
            this.ResetModeOnLimit.Size = new System.Drawing.Size(210, 18);
            this.ResetModeOnLimit.TabIndex = 27;
            this.ResetModeOnLimit.Tag = "Configuration.CounterBehavior.SetValue";
            this.ResetModeOnLimit.UnitText = null;
            // 
            // BehaviorOnLimit
            // 
            this.BehaviorOnLimit.ComoBoxDropDownListWidth = Siemens.Automation.UI.Controls.ComboBoxDropDownListWidth.MinCbxEditor;
            this.BehaviorOnLimit.DisplayContextMenu = true;
            this.BehaviorOnLimit.FormattingEnabled = true;
            this.BehaviorOnLimit.ImageList = null;
            this.BehaviorOnLimit.ItemHeight = 12;
            this.BehaviorOnLimit.Location = new System.Drawing.Point(402, 354);
            this.BehaviorOnLimit.MaxDropDownItems = 12;
            this.BehaviorOnLimit.MouseHover = false;
            this.BehaviorOnLimit.MultiLanguageText = null;
            this.BehaviorOnLimit.Name = "BehaviorOnLimit";
            this.BehaviorOnLimit.PromptText = null;
            this.BehaviorOnLimit.SeparatorsList = ((List<int>)(resources.GetObject("BehaviorOnLimit.SeparatorsList")));
            this.BehaviorOnLimit.ShowPromptText = false;
            this.BehaviorOnLimit.ShowUnitText = false;
            this.BehaviorOnLimit.Size = new System.Drawing.Size(210, 18);
            this.BehaviorOnLimit.TabIndex = 25;
            this.BehaviorOnLimit.Tag = "Configuration.CounterBehavior.AtLimit";
            this.BehaviorOnLimit.UnitText = null;
            // 
            // BehaviorAtGateStartLabel
            // 
            this.BehaviorAtGateStartLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DoubleLine;
            this.BehaviorAtGateStartLabel.Location = new System.Drawing.Point(18, 402);
            this.BehaviorAtGateStartLabel.Name = "BehaviorAtGateStartLabel";
            this.BehaviorAtGateStartLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.BehaviorAtGateStartLabel.Size = new System.Drawing.Size(378, 18);
            this.BehaviorAtGateStartLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.BehaviorAtGateStartLabel.TabIndex = 14;
            this.BehaviorAtGateStartLabel.Tag = "Configuration.CounterBehavior.AtGateStart?Label";
            this.BehaviorAtGateStartLabel.Text = "Behavior at gate start";
            this.BehaviorAtGateStartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ResetModeOnLimitLabel
            // 
            this.ResetModeOnLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DoubleLine;
            this.ResetModeOnLimitLabel.Location = new System.Drawing.Point(18, 378);
            this.ResetModeOnLimitLabel.Name = "ResetModeOnLimitLabel";
            this.ResetModeOnLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.ResetModeOnLimitLabel.Size = new System.Drawing.Size(378, 18);
            this.ResetModeOnLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.ResetModeOnLimitLabel.TabIndex = 20;
            this.ResetModeOnLimitLabel.Tag = "Configuration.CounterBehavior.SetValue?Label";
            this.ResetModeOnLimitLabel.Text = "Define how to reset the counter value when the limit is exceeded";
            this.ResetModeOnLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BehaviorOnLimitLabel
            // 
            this.BehaviorOnLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DoubleLine;
            this.BehaviorOnLimitLabel.Location = new System.Drawing.Point(18, 354);
            this.BehaviorOnLimitLabel.Name = "BehaviorOnLimitLabel";
            this.BehaviorOnLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.BehaviorOnLimitLabel.Size = new System.Drawing.Size(378, 18);
            this.BehaviorOnLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.BehaviorOnLimitLabel.TabIndex = 12;
            this.BehaviorOnLimitLabel.Tag = "Configuration.CounterBehavior.AtLimit?Label";
            this.BehaviorOnLimitLabel.Text = "Behavior of the counter when the limit is exceeded";
            this.BehaviorOnLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StartValueLabel
            // 
            this.StartValueLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DoubleLine;
            this.StartValueLabel.Location = new System.Drawing.Point(474, 138);
            this.StartValueLabel.Name = "StartValueLabel";
            this.StartValueLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.StartValueLabel.Size = new System.Drawing.Size(210, 18);
            this.StartValueLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.StartValueLabel.TabIndex = 17;
            this.StartValueLabel.Tag = "Configuration.Values.StartValue?Label";
            this.StartValueLabel.Text = "Start value";
            // 
            // StopLabel
            // 
            this.StopLabel.BackColor = System.Drawing.Color.Transparent;
            this.StopLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.StopLabel.Location = new System.Drawing.Point(492, 300);
            this.StopLabel.Name = "StopLabel";
            this.StopLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.StopLabel.Size = new System.Drawing.Size(192, 18);
            this.StopLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.StopLabel.TabIndex = 18;
            this.StopLabel.Text = "Stop";
            this.StopLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // StartLabel
            // 
            this.StartLabel.BackColor = System.Drawing.Color.Transparent;
            this.StartLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.StartLabel.Location = new System.Drawing.Point(492, 276);
            this.StartLabel.Name = "StartLabel";
            this.StartLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.StartLabel.Size = new System.Drawing.Size(192, 18);
            this.StartLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.StartLabel.TabIndex = 15;
            this.StartLabel.Text = "Start";
            this.StartLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // CounterValueAxisLabel
            // 
            this.CounterValueAxisLabel.BackColor = System.Drawing.Color.Transparent;
            this.CounterValueAxisLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.SingleLine;
            this.CounterValueAxisLabel.Location = new System.Drawing.Point(18, 42);
            this.CounterValueAxisLabel.Name = "CounterValueAxisLabel";
            this.CounterValueAxisLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.CounterValueAxisLabel.Size = new System.Drawing.Size(138, 18);
            this.CounterValueAxisLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.CounterValueAxisLabel.TabIndex = 16;
            this.CounterValueAxisLabel.Text = "Counter val";
            this.CounterValueAxisLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UpperLimitLabel
            // 
            this.UpperLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DoubleLine;
            this.UpperLimitLabel.Location = new System.Drawing.Point(474, 66);
            this.UpperLimitLabel.Name = "UpperLimitLabel";
            this.UpperLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.UpperLimitLabel.Size = new System.Drawing.Size(210, 18);
            this.UpperLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.UpperLimitLabel.TabIndex = 13;
            this.UpperLimitLabel.Tag = "Configuration.Values.UpperCountingLimit?Label";
            this.UpperLimitLabel.Text = "Upper limit";
            this.UpperLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LowerLimitLabel
            // 
            this.LowerLimitLabel.LabelLines = Siemens.Automation.UI.Controls.LabelLine.DoubleLine;
            this.LowerLimitLabel.Location = new System.Drawing.Point(474, 210);
            this.LowerLimitLabel.Name = "LowerLimitLabel";
            this.LowerLimitLabel.SchemaType = Siemens.Automation.UI.Controls.SchemaType.UserDefined;
            this.LowerLimitLabel.Size = new System.Drawing.Size(210, 18);
            this.LowerLimitLabel.Style = Siemens.Automation.UI.Controls.LabelStyle.Normal;
            this.LowerLimitLabel.TabIndex = 11;
            this.LowerLimitLabel.Tag = "Configuration.Values.LowerCountingLimit?Label";
            this.LowerLimitLabel.Text = "Lower limit";
            this.LowerLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LowerLimit
            // 
            this.LowerLimit.Location = new System.Drawing.Point(474, 234);
            this.LowerLimit.Name = "LowerLimit";
            this.LowerLimit.ShouldValidateValue = true;
            this.LowerLimit.Size = new System.Drawing.Size(138, 18);
            this.LowerLimit.TabIndex = 24;
            this.LowerLimit.Tag = "Configuration.Values.LowerCountingLimit";
            this.LowerLimit.Text = "";
            // 
            // StartValue
            // 
            this.StartValue.Location = new System.Drawing.Point(474, 162);
            this.StartValue.Name = "StartValue";
            this.StartValue.ShouldValidateValue = true;
            this.StartValue.Size = new System.Drawing.Size(138, 18);
            this.StartValue.TabIndex = 23;
            this.StartValue.Tag = "Configuration.Values.StartValue";
            this.StartValue.Text = "";
            // 
            // UpperLimit
            // 
            this.UpperLimit.Location = new System.Drawing.Point(474, 90);
            this.UpperLimit.Name = "UpperLimit";
            this.UpperLimit.ShouldValidateValue = true;
            this.UpperLimit.Size = new System.Drawing.Size(138, 18);
            this.UpperLimit.TabIndex = 22;
            this.UpperLimit.Tag = "Configuration.Values.UpperCountingLimit";
            this.UpperLimit.Text = "";
            // 
            // counterBehaviorDiagram1
            // 
            this.counterBehaviorDiagram1.Adapter = null;
            this.counterBehaviorDiagram1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.counterBehaviorDiagram1.BackColor = System.Drawing.Color.Transparent;
            this.counterBehaviorDiagram1.Location = new System.Drawing.Point(18, 66);
            this.counterBehaviorDiagram1.Name = "counterBehaviorDiagram1";
            this.counterBehaviorDiagram1.ScrollBarCustomizer = null;
            this.counterBehaviorDiagram1.Size = new System.Drawing.Size(450, 210);
            this.counterBehaviorDiagram1.TabIndex = 29;
            this.counterBehaviorDiagram1.TabStop = false;
            this.counterBehaviorDiagram1.ToolTipRequired = true;
            // 
            // CounterBehavior
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.CounterBehaviorGroupBox);
            this.Name = "CounterBehavior";
            this.Size = new System.Drawing.Size(696, 432);
            this.CounterBehaviorGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpperLimit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
