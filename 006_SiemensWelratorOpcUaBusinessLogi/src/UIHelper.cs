/*
 * Corrects the layout of WinForms controls by fixed pixel offsets. ApplyFix on a collection walks
 * every control and its children recursively. ApplyFix on one control applies a fix chosen by its
 * exact runtime type. Each fix adds its offset again on every call, so a control that is processed
 * twice is shifted twice.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal static class UIHelper
    {
        /// <summary>
        /// Moves left-aligned labels 2 px down.
        /// </summary>
        private static readonly Size s_LabelLeftFix = new Size(0, 2);
        /// <summary>
        /// Makes right-aligned labels 5 px wider.
        /// </summary>
        private static readonly Size s_LabelRightFix = new Size(5, 0);
        /// <summary>
        /// Moves link labels 1 px to the left.
        /// </summary>
        private static readonly Size s_LinkLabelFix = new Size(-1, 0);

        public static void ApplyFix(Control.ControlCollection controls)
        {
            if (controls == null)
            {
                return;
            }

            foreach (Control control in controls)
            {
                ApplyFix(control);
                ApplyFix(control.Controls);
            }
        }

        public static void ApplyFix(Control control)
        {
            if (control == null)
            {
                return;
            }

            var controlType = control.GetType();
            // The exact type is compared, so subclasses of these controls get no fix.
            if (controlType == typeof(Automation.UI.Controls.Label))
            {
                // Center alignments match no case and are left unchanged.
                switch (((Label)control).TextAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.BottomLeft:
                        ApplyLocationFix(control, s_LabelLeftFix);
                        break;
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.BottomRight:
                        ApplySizeFix(control, s_LabelRightFix);
                        break;
                }

                return;
            }

            if (controlType == typeof(Automation.UI.Controls.LinkLabel))
            {
                ApplyLocationFix(control, s_LinkLabelFix);
                return;
            }

            if (controlType == typeof(PictureBox))
            {
                // Uses the control's Name as its accessible name.
                ApplyAccessibilityFix(control);
            }
        }

        private static void ApplyLocationFix(Control control, Size fix)
        {
            // Example: location (10, 20) with fix (0, 2) becomes (10, 22).
            control.Location = Point.Add(control.Location, fix);
        }

        private static void ApplySizeFix(Control control, Size fix)
        {
            // Example: size (100, 20) with fix (5, 0) becomes (105, 20).
            control.Size = Size.Add(control.Size, fix);
        }

        private static void ApplyAccessibilityFix(Control control)
        {
            control.AccessibleName = control.Name;
        }
    }
}
