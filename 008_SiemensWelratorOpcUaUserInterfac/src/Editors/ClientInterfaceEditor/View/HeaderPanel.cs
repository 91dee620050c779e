/*
 * Builds a fixed-height header strip for the client interface editor views and lets callers reach
 * its text label later. Create builds a top-docked gray panel that holds a two-column table
 * layout. The label sits in the second column, so the empty first column acts as a left indent.
 * GetLabel finds the label by the name Create gives it, so both methods must use the same name.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Siemens.Automation.Basics;
    using Siemens.Automation.UI.Controls;
    using Siemens.Automation.UI.Theming;

    /// <summary>
    /// Provides header panel.
    /// </summary>
    class HeaderPanel
    {
        /// <summary>
        /// Name given to the inner table layout; nothing in this class looks the layout up by this
        /// name.
        /// </summary>
        private static readonly string s_LayoutName = "HeaderLayout";

        private static Theme DefaultTheme
        {
            get
            {
                return ThemeManager.Instance.DefaultTheme;
            }
        }

        /// <summary>
        /// Creates header panel in given size.
        /// </summary>
        /// <param name="multiLanguageString">Text for label.</param>
        /// <param name="isBold">Whether the first level headline font is used.</param>
        /// <returns>new header panel.</returns>
        public static Siemens.Automation.UI.Controls.Panel Create(MultiLanguageString multiLanguageString, bool isBold)
        {
            // Docked to the top with a fixed height, so the header stays 21 pixels high whatever
            // the parent's size, while the inner layout fills it.
            Siemens.Automation.UI.Controls.Panel headerPanel = new Siemens.Automation.UI.Controls.Panel
                                {
                                    Dock = DockStyle.Top,
                                    Height = 21,
                                    BackColor = Color.LightGray,
                                };

            // The Siemens label is passed where a WinForms label is expected, so it derives from
            // one. The name LABEL is what GetLabel searches for, and 20 becomes the width of the
            // empty first column.
            TableLayoutPanel layout = CreateTableLayout(new Siemens.Automation.UI.Controls.Label
                                                        {
                                                            Dock = DockStyle.Fill,
                                                            TextAlign = ContentAlignment.MiddleLeft,
                                                            Font = isBold ? DefaultTheme.Font.PVCHeadlineLV1 : DefaultTheme.Font.PVCHeadlineLV2,
                                                            MultiLanguageText = multiLanguageString,
                                                            Name = "LABEL",
                                                        },
                                                        20);
            headerPanel.Controls.Add(layout);

            return headerPanel;
        }

        public static System.Windows.Forms.Label GetLabel(Siemens.Automation.UI.Controls.Panel panel)
        {
            // Searches child controls recursively. First throws if no control named LABEL exists,
            // and the cast gives null if the match is not a WinForms label.
            return panel.Controls.Find("LABEL", true).First() as System.Windows.Forms.Label;
        }

        private static TableLayoutPanel CreateTableLayout(System.Windows.Forms.Label label, float firstColumnSize)
        {

            // Column 0 (firstColumnSize pixels) stays empty and column 1 (300 pixels) holds the
            // label at row 0, so with 20 the text starts 20 pixels in. The single row takes 100
            // percent of the height.
            return new TableLayoutPanel
                   {
                       AutoSize = true,
                       ColumnCount = 2,
                       ColumnStyles =
                       {
                           new ColumnStyle(SizeType.Absolute, firstColumnSize),
                           new ColumnStyle(SizeType.Absolute, 300),
                       },
                       Controls =
                       {
                           {label, 1, 0},
                       },
                       Dock = DockStyle.Fill,
                       Name = s_LayoutName,
                       RowCount = 1,
                       RowStyles =
                       {
                           new RowStyle(SizeType.Percent, 100F),
                       },
                   };
        }
    }
}
