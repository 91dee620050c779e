using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Printing;
using System.Collections.Generic;

namespace Siemens.Welrator.Tech.EasyMotionControl
{
    class EditorPrintExtractor : PrintExtractorEditor
    {
        /// <summary>
        /// Gets a list of printing items from the axis editor.
        /// </summary>
        /// <param name="coreObject">The object for which to get the print items.</param>
        /// <returns>Typically PnV elements.</returns>
        public override IList<IGrapicalPrintingItem> GetPrintingItems(ICoreObject coreObject)
        {
            // Editor printing and PnV printing share one page list, so both print the same pages.
            return AxisPrintItems.GetItems(coreObject);
        }
    }
}
