using System;

namespace Siemens.Welrator.Tech.Framework
{
  /// <summary>
  /// Helpers shared by the technology objects.
  /// </summary>
  public static class Util
  {
    /// <summary>
    /// The object itself when it implements the interface, else the service of that type it
    /// provides; null when neither.
    /// </summary>
    public static object GetInterface(object source, Type interfaceType)
    {
      if (source == null || interfaceType == null)
      {
        return null;
      }
      if (interfaceType.IsInstanceOfType(source))
      {
        return source;
      }
      return (source as IServiceProvider)?.GetService(interfaceType);
    }

    /// <summary>
    /// Typed form of <see cref="GetInterface(object, Type)"/>.
    /// </summary>
    public static T GetInterface<T>(object source) where T : class
    {
      return GetInterface(source, typeof(T)) as T;
    }

    private const string OnlineServiceId = "Siemens.Automation.DomainServices.OnlineService";

    /// <summary>
    /// The name of the technology object's data block; null for no object.
    /// </summary>
    public static string GetToDbName(this Siemens.Automation.ObjectFrame.ICoreObject coreObject)
    {
      return coreObject?.Name;
    }

    /// <summary>
    /// The controller the object belongs to.
    /// </summary>
    public static Siemens.Automation.ObjectFrame.ICoreObject GetControllerTarget(this Siemens.Automation.ObjectFrame.ICoreObject coreObject)
    {
      return coreObject == null ? null : Siemens.Automation.ObjectFrame.CoreObjectNavigation.GetTarget(coreObject);
    }

    /// <summary>
    /// True when the products the object's editor needs are at hand: the object exists and belongs
    /// to a controller.
    /// </summary>
    public static bool AreRequiredProductsInstalled(this Siemens.Automation.ObjectFrame.ICoreObject coreObject)
    {
      return coreObject != null && !coreObject.IsDeleted && coreObject.GetControllerTarget() != null;
    }

    /// <summary>
    /// The online service of the working context the object lives in; null when the object has no
    /// context.
    /// </summary>
    public static Siemens.Automation.DomainServices.IOnlineService OnlineServiceFromContextBoundObject(this Siemens.Automation.ObjectFrame.ICoreObject coreObject)
    {
      var workingContext = (coreObject?.Context as Siemens.Automation.Basics.IDlc)?.WorkingContext;
      return workingContext?.DlcManager.Load(OnlineServiceId) as Siemens.Automation.DomainServices.IOnlineService;
    }

    /// <summary>
    /// True when the controller of the object is online.
    /// </summary>
    public static bool IsControllerTargetOnline(this Siemens.Automation.ObjectFrame.ICoreObject coreObject, Siemens.Automation.Basics.IWorkingContext workingContext)
    {
      var onlineService = workingContext?.DlcManager.Load(OnlineServiceId) as Siemens.Automation.DomainServices.IOnlineService;
      var target = coreObject.GetControllerTarget();
      return onlineService != null && target != null && onlineService.GetOnlineState(target) == Siemens.Automation.DomainModel.TargetOnlineState.Online;
    }

    /// <summary>
    /// True for a multi-instance of a block (an instance inside another block's data).
    /// </summary>
    public static bool IsCoreMultiInstance(this Siemens.Automation.ObjectFrame.ICoreObject coreObject)
    {
      return coreObject != null && coreObject.GetObjectType().IsTypeOf("MultInstAccessData");
    }

    /// <summary>
    /// True for a code block (an organization block, function or function block).
    /// </summary>
    public static bool IsCoreCodeBlock(this Siemens.Automation.ObjectFrame.ICoreObject coreObject)
    {
      return coreObject != null && coreObject.GetObjectType().IsTypeOf("CodeBlock");
    }
  }
}
