using System;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;

namespace Siemens.Welrator.Tech.Framework.BusinessLogic
{
  /// <summary>
  /// Creates the business logic (the parameter model) of a technology object; a subclass says
  /// which objects it makes and whether they may be created and exported.
  /// </summary>
  public abstract class BusinessLogicObjectFactory : IDlc, IBusinessLogicObjectFactory
  {
    public IBusinessLogicObject CreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie)
    {
      return OnCreateBusinessLogicObject(coreObject, serviceCookie);
    }

    public abstract IBusinessLogicObject OnCreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie);

    /// <summary>
    /// Whether an object of the type may be created in the folder.
    /// </summary>
    public virtual bool CreateIsSupported(ICoreObject folderData, string name, string typename, Version version)
    {
      return true;
    }

    /// <summary>
    /// Whether the object's texts may be exported and imported.
    /// </summary>
    public virtual bool MLImExportIsSupported(ICoreObject folderData, string name, string typename, Version version)
    {
      return false;
    }

    public virtual object GetService(Type serviceType)
    {
      return serviceType.IsInstanceOfType(this) ? this : null;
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
