using System;
using System.Runtime.CompilerServices;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Tech.Framework.BusinessLogic
{
  /// <summary>
  /// Hands out the business logic of a technology object: made once per object by the factory of
  /// its type (the DLC the technological service names for it) and kept while the object lives.
  /// </summary>
  public class TOBusinessLogicManager : IDlc
  {
    private const string TechnologicalServiceId = "Siemens.Welrator.PlcLanguages.TechnologicalService.TechnologicalService";

    private readonly ConditionalWeakTable<ICoreObject, IBusinessLogicObject> m_BusinessLogics = new ConditionalWeakTable<ICoreObject, IBusinessLogicObject>();

    /// <summary>
    /// The business logic of the object; made when asked for and not made yet. Null when the
    /// object has none (or has none yet and none is to be made).
    /// </summary>
    public IBusinessLogicObject GetTOBusinessLogic(ICoreObject coreObject, bool create)
    {
      if (coreObject == null)
      {
        throw new ArgumentNullException(nameof(coreObject));
      }
      IBusinessLogicObject businessLogic;
      if (m_BusinessLogics.TryGetValue(coreObject, out businessLogic) || !create)
      {
        return businessLogic;
      }
      var technologicalService = WorkingContext.DlcManager.Load(TechnologicalServiceId) as ITechnologicalService;
      string serviceId = technologicalService?.GetServiceId(coreObject);
      var factory = serviceId == null ? null : WorkingContext.DlcManager.Load(serviceId) as IBusinessLogicObjectFactory;
      businessLogic = factory?.CreateBusinessLogicObject(coreObject, 0);
      if (businessLogic != null)
      {
        m_BusinessLogics.Add(coreObject, businessLogic);
      }
      return businessLogic;
    }

    #region IDlc

    public bool Attach(IWorkingContext workingContext)
    {
      WorkingContext = workingContext;
      return true;
    }

    public void PostAttach() { }

    public void PreDetach() { }

    public void Detach() { }

    public PreDetachResults CanUnload => PreDetachResults.CanUnload;

    public IDlc Clone(IWorkingContext workingContext) => null;

    public string ClassName => GetType().FullName;

    public IWorkingContext WorkingContext { get; private set; }

    #endregion
  }
}
