using System;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;

namespace Siemens.Welrator.Tech.Framework.BusinessLogic
{
  /// <summary>
  /// Creates the business logic object (the parameter model) of a technology object when the host
  /// asks for it, and tells whether an object of a type version may be created or imported.
  /// </summary>
  public abstract class BusinessLogicObjectFactory : IBusinessLogicObjectFactory, IDlc
  {
    public IBusinessLogicObject CreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie)
    {
      return OnCreateBusinessLogicObject(coreObject, serviceCookie);
    }

    public abstract IBusinessLogicObject OnCreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie);

    /// <summary>Whether an object of this type version may be created; yes unless a type says otherwise.</summary>
    public virtual bool CreateIsSupported(ICoreObject folderData, string name, string typename, Version version)
    {
      return true;
    }

    /// <summary>Whether an object of this type version may be imported or exported; yes unless a type says otherwise.</summary>
    public virtual bool MLImExportIsSupported(ICoreObject folderData, string name, string typename, Version version)
    {
      return true;
    }

    #region IDlc

    public bool Attach(IWorkingContext workingContext)
    {
      WorkingContext = workingContext;
      return true;
    }

    public void PostAttach()
    {
    }

    public void PreDetach()
    {
    }

    public void Detach()
    {
      WorkingContext = null;
    }

    public PreDetachResults CanUnload => PreDetachResults.CanUnload;

    public IDlc Clone(IWorkingContext workingContext)
    {
      return null;
    }

    public string ClassName => GetType().FullName;

    public IWorkingContext WorkingContext { get; private set; }

    #endregion
  }
}
