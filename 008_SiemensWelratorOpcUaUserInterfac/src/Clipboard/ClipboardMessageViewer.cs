/*
 * Wraps a function that yields the paste fill-out mode. With no function supplied, Show refuses
 * the paste by returning NotAllowed.
 */
using Siemens.Automation.UI.Controls.Grid;
using System;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
   internal class ClipboardMessageViewer
   {
      /// <summary>
      /// May be null, and Show checks for this.
      /// </summary>
      private readonly Func<AutoFilloutMode> m_MessageBox;

      public ClipboardMessageViewer(Func<AutoFilloutMode> messageBox)
      {
         m_MessageBox = messageBox;
      }

      public AutoFilloutMode Show()
      {
         if (m_MessageBox == null)
         {
            return AutoFilloutMode.NotAllowed;
         }

         return m_MessageBox();
      }
   }
}
