/*
 * Asks the user whether pasted rows should be inserted or should overwrite existing rows. It shows
 * an insert/overwrite dialog whose caption and radio-button labels come from localized resources.
 * It then maps the user's answer to an AutoFilloutMode. The dialog is disposed when the method
 * returns.
 */
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Utilities;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
   internal static class ClipboardMessageBox
   {
      public static AutoFilloutMode Show()
      {
         using (var dialog = new InsertOverwriteDialog())
         {
            dialog.Text = MultiLanguage.Load(() => Resources.ClipboardMessageBox.InsertOverwriteDialotHeaderText).ToString();
            dialog.OverwriteRadioButtonText = MultiLanguage.Load(() => Resources.ClipboardMessageBox.OverwriteRadioButtonText).ToString();
            dialog.InsertRadioButtonText = MultiLanguage.Load(() => Resources.ClipboardMessageBox.InsertRadioButtonText).ToString();

            // Cancel means the paste is refused. Any other dialog result goes on to read the
            // radio-button choice.
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
               return AutoFilloutMode.NotAllowed;
            }

            // Only an explicit Overwrite choice overwrites. Every other FillOutMode value falls
            // through to Insert.
            if (dialog.FillOutMode == AutoFilloutMode.Overwrite)
            {
               return AutoFilloutMode.Overwrite;
            }

            return AutoFilloutMode.Insert;
         }
      }
   }
}
