/*
 * PNV print extractor: it resolves the core object's subtype and returns the same three
 * configuration page items as PrintingStarter.
 */
using System.Collections.Generic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Printing;
using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    public class PrintingStarterPnv : PrintExtractorPNV
    {
        public override IList<IGrapicalPrintingItem> GetPrintingItems(ICoreObject coreObject)
        {
            return PrintPnvItems.GetAllPrintItems(Util.GetSubtype(coreObject));
        }
    }
}
