/*
 * Copy handler for a grid that adds nothing to CopyObjectStandard.
 */
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
   internal class CopyObjectHandler : CopyObjectStandard
   {
      public CopyObjectHandler(IGrid grid)
         : base(grid)
      {
      }
   }
}
