using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer
{
    /// <summary>
    /// This class defines the UI of the Editor component RefactoringControl.
    /// </summary>
    internal class RefactoringControl : UserControl
    {
        /// <summary>
        /// Placeholder view: one group box filling the control, captioned "Refactoring view".
        /// </summary>
        public RefactoringControl()
        {
            // Default UI presentation.
            GroupBox groupBox = new GroupBox();

            groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox.MultiLanguageText = "Refactoring view";
            Controls.Add(groupBox);
        }
    }
}
