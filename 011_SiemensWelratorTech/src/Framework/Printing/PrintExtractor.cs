using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;

namespace Siemens.Welrator.Tech.Framework.Printing
{
  /// <summary>
  /// Base of the print extractors the host loads by DLC id to print a technology object: the
  /// pages, the error and warning summary and the property container the pages are bound to.
  /// </summary>
  public abstract class PrintExtractor : IDlc
  {
    /// <summary>
    /// The pages to print; none unless a technology object supplies them.
    /// </summary>
    public virtual IList<IGrapicalPrintingItem> GetPrintingItems(ICoreObject coreObject)
    {
      return new List<IGrapicalPrintingItem>();
    }

    /// <summary>
    /// The errors and warnings printed with the object; null when there is no summary.
    /// </summary>
    public virtual TechStatusInfoForPrinting GetErrorWaringAddInfoData(ICoreObject coreObject)
    {
      return null;
    }

    /// <summary>
    /// The property container the printed pages are bound to; null when the pages bind themselves.
    /// </summary>
    public virtual IPropertyContainer GetToPropertyContainer(IBusinessLogicObject logicObject)
    {
      return null;
    }

    #region IDlc

    public bool Attach(IWorkingContext workingContext)
    {
      WorkingContext = workingContext;
      return true;
    }

    public void PostAttach() { }

    public void PreDetach() { }

    public void Detach()
    {
      WorkingContext = null;
    }

    public PreDetachResults CanUnload => PreDetachResults.CanUnload;

    public IDlc Clone(IWorkingContext workingContext) => null;

    public string ClassName => GetType().FullName;

    public IWorkingContext WorkingContext { get; private set; }

    #endregion
  }

  /// <summary>
  /// Print extractor of the configuration editor.
  /// </summary>
  public abstract class PrintExtractorEditor : PrintExtractor
  {
  }

  /// <summary>
  /// Print extractor of the project navigation (printing from the project tree).
  /// </summary>
  public abstract class PrintExtractorPNV : PrintExtractor
  {
  }
}
