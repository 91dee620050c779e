using System;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Extensions;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    /// <summary>
    /// Description of BehaviorDI.
    /// </summary>
    public partial class BehaviorDI0 : AbstractDeactivatableControl
    {

        public BehaviorDI0()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            /*
             * The AccessibleName of the contained controls has to be unique. Traverse collects all
             * controls, including the nested ones (e.g. the radio buttons inside a group-box). The
             * Where-selector filters only controls with an AccessibleName. Finally the type name of
             * this ui (GetType().Name) is put in front of the AccessibleName of each control.
             */
            base.Controls.Cast<Control>() .Traverse(c => c.Controls.Cast<Control>()) .Where(c => c.AccessibleName != null) .ForEach(control => control.AccessibleName = string.Format("{0}.{1}", GetType().Name, control.AccessibleName));

            // Localize and SetBindingInfo read the virtual Index from the constructor, so a
            // derived override must not rely on its own constructor having run.
            Localize();
            SetBindingInfo();
        }

        /// <summary>
        /// Bind unbound stuff to data.
        /// </summary>
        private void SetBindingInfo()
        {
            // Read current index -> Just for performance
            int index = Index;

            // Every string tag holding "BehaviorDI0" is rebased to this input's number, e.g.
            // "Configuration.BehaviorDI0.EdgeSelection" becomes
            // "Configuration.BehaviorDI2.EdgeSelection" for index 2. Tags without that text keep
            // their value.
            base.Controls.Cast<Control>() .Traverse(c => c.Controls.Cast<Control>()) .Where(c => c.Tag is string && c.Tag.ToString().Contains("BehaviorDI0")) .ForEach(c => c.Tag = c.Tag.ToString().Replace("BehaviorDI0", "BehaviorDI" + index));

            // Change pathes where necessary 
            switch (index)
            {
                // Only the filter-time tag is changed here, because it names no "BehaviorDI0" and
                // so was missed by the rename above. Every "0" in it is replaced, so the tag must
                // hold no other zero: "FiltertimeSwitchDI0" becomes "FiltertimeSwitchDI1".
                case 1: FilterTime.Tag = FilterTime.Tag.ToString().Replace("0", "1"); break;
                case 2:
                    // For input 2 the page itself gets a tag, and the filter time is bound to a
                    // read-only path instead of a per-input switch.
                    Tag = "IsDI2Available";
                    FilterTime.Tag = "Configuration.FiltertimeDI?ReadOnly";
                    break;
            }
        }

        /// <summary>
        /// Call all relevant localization code here.
        /// CommonResource is the common ressource file of any supported language.
        /// </summary>
        private void Localize()
        {
            var resType = typeof(Siemens.Welrator.Tech.TechModules.Resources.CommonResource);

            // The index is passed as a format argument as well as being part of the resource key.
            FunctionOfDIGroupBox.MultiLanguageText = new MultiLanguageString("Text_Function_Of_DI" + Index, resType, Index);
            FunctionOptionsGroupBox.MultiLanguageText = new MultiLanguageString("Text_Function_Option_Menu", resType);

            // Level selection options
            LevelSelectionGroupBox.MultiLanguageText = new MultiLanguageString("Text_Level_Selection", resType);

            // Counter Value Options
            CounterValueBehaviorGroupBox.MultiLanguageText = new MultiLanguageString("Text_Behavior_Of_Counter_Value_For_Capture",
                                                                                      resType);
        }

        /// <summary>
        /// Provide the index for this ui. Has to be overriden by derived classes!
        /// </summary>
        protected virtual int Index
        {
            // Input 0 is the default, so this class binds unchanged to the "BehaviorDI0" paths.
            get { return 0; }
        }
    }
}
