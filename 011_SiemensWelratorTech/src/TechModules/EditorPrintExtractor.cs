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
  public class EditorPrintExtractor: PrintExtractorEditor
  {
    /// <summary>
    /// Get the printing items
    /// </summary>
    public override IList<IGrapicalPrintingItem> GetPrintingItems(ICoreObject coreObject)
    {
      // Both editor and PNV printing share one page list, so a page added there appears in both.
      return PrintPnvItems.GetAllPrintItems(coreObject);
    }

    /// <summary>
    /// Get error and warning infos
    /// </summary>
    public override TechStatusInfoForPrinting GetErrorWaringAddInfoData(ICoreObject coreObject)
    {
      // The extractor itself is passed as the loader-owning object used to reach the business
      // logic manager.
      return PrintPnvItems.GetErrorInfos(coreObject, this);
    }

    /// <summary>
    /// Get the property container of sub editor (Commissioning)
    /// </summary>
    public override IPropertyContainer GetToPropertyContainer(IBusinessLogicObject logicObject)
    {
      // The container path is the backslash-separated nested name of the offline configuration
      // properties.
      return PrintPnvItems.GetPropertyContainer(logicObject, "ConfigurationProperties\\OfflineProperties");
    }
  }
}
