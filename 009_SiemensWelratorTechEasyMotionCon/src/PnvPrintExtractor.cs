using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Printing;
using System.Collections.Generic;

namespace Siemens.Welrator.Tech.EasyMotionControl
{
    class PnvPrintExtractor : PrintExtractorPNV
    {
        /// <summary>
        /// Gets a list of printing items from the axis control.
        /// </summary>
        /// <param name="coreObject">The object for which to get the print items.</param>
        /// <returns>Typically PnV elements.</returns>
        public override IList<IGrapicalPrintingItem> GetPrintingItems(ICoreObject coreObject)
        {
            // Uses the same page list as the editor printing.
            return AxisPrintItems.GetItems(coreObject);
        }
    }
}
