/*
 * Builds the DQ output configuration page from the designer layout, then prefixes every accessible
 * name with the runtime type name, sets localized texts from Index and, when Index is not 0,
 * rewrites the data-binding Tags from DQ0 paths to DQ1 paths. Localize and SetBindingInfo must run
 * after InitializeComponent, because they read and replace the Tags and texts it sets.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Siemens.Automation.UI.Controls;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration
{
    public partial class BehaviorDQ0 : Siemens.Automation.UI.Controls.UserControl
    {
        public BehaviorDQ0()
        {
            InitializeComponent();

            // Traverse recurses into nested controls, so the children of the group box are
            // included; "Hysteresis" becomes "BehaviorDQ0.Hysteresis", or the subclass name when
            // derived. Controls with a null AccessibleName, such as UpperLimitLabel, are skipped.
            foreach (var child in Controls.Cast<Control>().Traverse(c => c.Controls.Cast<Control>()).Where(c => c.AccessibleName != null))
            {
                child.AccessibleName = string.Format("{0}.{1}", GetType().Name, child.AccessibleName);
            }

            this.Localize();
            this.SetBindingInfo();
        }

        private void Localize()
        {
            // Set text for controls
            OutputBehaviorGroupBox.MultiLanguageText = new MultiLanguageString("Text_Function_Of_DO" + Index, typeof(CommonResource));
            // Index 0 gives the resource key "Text_DQ0".
            DoAxisLabel.MultiLanguageText = new MultiLanguageString("Text_DQ" + Index, typeof(CommonResource));
        }

        private void SetBindingInfo()
        {
            // The following code is only valid for DQ1
            if (Index == 0)
            {
                // With Index 0 the designer Tags stay bound to the DQ0 paths.
                return;
            }

            this.UseCounterValue.Tag = "Configuration.OperatingMode?ReadOnly##1";
            this.UseMeasuredValue.Tag = "Configuration.OperatingMode?ReadOnly##2";

            foreach (var control in new Control[]{this.SetOutput, this.SetOutputLabel,
                this.CountingDirection, this.CountingDirectionLabel,
                this.PulseDuration, this.PulseDurationLabel,
                this.SubstituteValue, this.SubstituteValueLabel, this.OutputBehaviorImage,
                this.PlcSetLabel, this.PlcResetLabel,
                this.SignalDurationLabel1, this.SignalDurationLabel2, this.SignalDurationLabel3, this.SignalDurationLabel4})
            {
                // The string cast assumes each listed Tag is a string;
                // "Configuration.BehaviorDQ0.SetOutput" becomes
                // "Configuration.BehaviorDQ1.SetOutput".
                control.Tag = ((string) control.Tag).Replace("DQ0", "DQ1");
            }

            this.ReferenceValue.Tag = "Configuration.Values.Reference1_Switch";
            this.ReferenceValueLabel.Tag = "Configuration.Values.Reference1?Label";

            foreach (var control in new Control[]{this.ReferenceValue0_1, this.ReferenceValue0_1Label, this.ReferenceValue1_1, this.ReferenceValue1_1Label})
            {
                // Replace changes every "_0", so "Configuration.Values.Reference0_0_Switch"
                // becomes "Configuration.Values.Reference0_1_Switch".
                control.Tag = ((string) control.Tag).Replace("_0", "_1");
            }

            this.Hysteresis.Tag = "Configuration.Hysteresis?ReadOnly";
        }

        /// <summary>
        /// Returns 0 here; an override selects the DQ1 bindings and texts.
        /// </summary>
        protected virtual int Index
        {
            get
            {
                return 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
