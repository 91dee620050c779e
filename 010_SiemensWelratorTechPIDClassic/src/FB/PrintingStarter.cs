/*
 * Print extractor for the editor: it resolves the core object's subtype and returns the three
 * configuration page items built by PrintPnvItems.
 */
using System.Collections.Generic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Printing;
using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    public class PrintingStarter : PrintExtractorEditor
    {
        public override IList<IGrapicalPrintingItem> GetPrintingItems(ICoreObject coreObject)
        {
            return PrintPnvItems.GetAllPrintItems(Util.GetSubtype(coreObject));
        }
    }
}
