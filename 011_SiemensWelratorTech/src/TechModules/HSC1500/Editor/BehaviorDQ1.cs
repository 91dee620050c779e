/*
 * Reuses the BehaviorDQ0 editor for the second digital output. The constructor rebinds each
 * inherited control by rewriting its Tag to a BehaviorDQ1 or DQ1-specific path. Localize swaps the
 * group and axis captions for DQ1 texts. All other layout and behaviour come unchanged from the
 * base class.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.TechModules.Resources;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
	/// <summary>
	/// BehaviorDQ1
	/// </summary>
    internal sealed class BehaviorDQ1 : BehaviorDQ0
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public BehaviorDQ1()
        {
            // The base constructor has already run by this point, so any tag it gave these
            // controls is overwritten here with the DQ1 paths.
            AdjustBindingInfo();
        }

        /// <summary>
        /// Callback to localize labels or headlines
        /// </summary>
        protected override void Localize()
        {
            // call base
            base.Localize();

            // Runs after base.Localize, so these two captions replace the base texts while every
            // other caption keeps what the base set.
            OutputBehaviorGroupBox.MultiLanguageText = new MultiLanguageString("Text_Function_Of_DO1", typeof(CommonResource));
            DoAxisLabel.MultiLanguageText = new MultiLanguageString("Text_DQ1", typeof(CommonResource));
        }

        /// <summary>
        /// Set the tags for the UI elements
        /// </summary>
        private void AdjustBindingInfo()
        {
            // group
            Tag = "Configuration.BehaviorDQ1.SetOutput";

            // all elements
            SetOutput.Tag = "Configuration.BehaviorDQ1.SetOutput";
            // The DQ1 tags keep the same property suffixes as DQ0, such as CountingDirection and
            // SubstituteValDQ; only the BehaviorDQ1 prefix differs.
            CountingDirection.Tag = "Configuration.BehaviorDQ1.CountingDirection";
            PulseDuration.Tag = "Configuration.BehaviorDQ1.PulseDuration";
            SubstituteValue.Tag = "Configuration.BehaviorDQ1.SubstituteValDQ";

            // image depends on index
            OutputBehaviorImage.Tag = "BehaviorDQ1Image";

            // Label
            SignalDurationLabel1.Tag = "PulseDurationSymbolDQ1CountingUp";
            // Labels 1 and 2 share the counting-up symbol tag, and labels 3 and 4 share the
            // counting-down one.
            SignalDurationLabel2.Tag = "PulseDurationSymbolDQ1CountingUp";
            SignalDurationLabel3.Tag = "PulseDurationSymbolDQ1CountingDown";
            SignalDurationLabel4.Tag = "PulseDurationSymbolDQ1CountingDown";
            PlcSetLabel.Tag = "PlcSetLabelDQ1";
            PlcResetLabel.Tag = "PlcResetLabelDQ1";

            // Text
            SetOutputLabel.Tag = "Configuration.BehaviorDQ1.SetOutput?Label";
            // Each label tag is its field's tag with "?Label" appended, which pairs the label with
            // the same property path.
            CountingDirectionLabel.Tag = "Configuration.BehaviorDQ1.CountingDirection?Label";
            PulseDurationLabel.Tag = "Configuration.BehaviorDQ1.PulseDuration?Label";
            SubstituteValueLabel.Tag = "Configuration.BehaviorDQ1.SubstituteValDQ?Label";

            // Reference value
            ReferenceValue.Tag = "Configuration.Values.Reference1";
            // The three label tags below are built from these values, so changing a path here also
            // changes the matching label binding.
            ReferenceValue1_1.Tag = "Configuration.Values.Reference1_1";
            ReferenceValue0_1.Tag = "Configuration.Values.Reference0_1";
            ReferenceValueLabel.Tag = ReferenceValue.Tag + "?Label";
            ReferenceValue1_1Label.Tag = ReferenceValue1_1.Tag + "?Label";
            ReferenceValue0_1Label.Tag = ReferenceValue0_1.Tag + "?Label";
        }
    }
}
