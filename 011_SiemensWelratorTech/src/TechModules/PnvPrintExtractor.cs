using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.Basics.DataBinding;
using System.Collections.Generic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework.Printing;

namespace Siemens.Welrator.Tech.TechModules
{
  /// <summary>
  /// Class for extracting the printing items from a core object
  /// </summary>
  public class PnvPrintExtractor : PrintExtractorPNV
  {
    /// <summary>
    /// Get the printing items
    /// </summary>
    public override IList<IGrapicalPrintingItem> GetPrintingItems(ICoreObject coreObject)
    {
      // The same pages as the editor print, built by the shared helper.
      return PrintPnvItems.GetAllPrintItems(coreObject);
    }

    /// <summary>
    /// Get error and warning infos
    /// </summary>
    public override TechStatusInfoForPrinting GetErrorWaringAddInfoData(ICoreObject coreObject)
    {
      // The extractor supplies the working context used to load the business logic manager.
      return PrintPnvItems.GetErrorInfos(coreObject, this);
    }

    /// <summary>
    /// Get the property container of sub editor (Commissioning)
    /// </summary>
    public override IPropertyContainer GetToPropertyContainer(IBusinessLogicObject logicObject)
    {
      // Uses the same offline properties path as the editor extractor so both print identical
      // values.
      return PrintPnvItems.GetPropertyContainer(logicObject, "ConfigurationProperties\\OfflineProperties");
    }
  }
}
