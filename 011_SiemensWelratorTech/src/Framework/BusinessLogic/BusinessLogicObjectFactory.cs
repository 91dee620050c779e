using System;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;

namespace Siemens.Welrator.Tech.Framework.BusinessLogic
{
  /// <summary>
  /// The DLC that makes the business logic (the parameter model) of a technology object type;
  /// a subclass makes the object in OnCreateBusinessLogicObject.
  /// </summary>
  public abstract class BusinessLogicObjectFactory : IBusinessLogicObjectFactory, IDlc
  {
    public IBusinessLogicObject CreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie)
    {
      if (coreObject == null)
      {
        throw new ArgumentNullException(nameof(coreObject));
      }
      return OnCreateBusinessLogicObject(coreObject, serviceCookie);
    }

    public abstract IBusinessLogicObject OnCreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie);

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

    /// <summary>Whether an object of the type may be made in the folder; yes unless a subclass says no.</summary>
    public virtual bool CreateIsSupported(ICoreObject folderData, string name, string typename, Version version)
    {
      return true;
    }

    /// <summary>Whether the type takes part in multi-language import and export; yes unless a subclass says no.</summary>
    public virtual bool MLImExportIsSupported(ICoreObject folderData, string name, string typename, Version version)
    {
      return true;
    }
  }
}
