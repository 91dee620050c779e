using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics;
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

    /// <summary>The core object of a command: its first command object, null when there is none.</summary>
    public static ICoreObject GetCoreObjectFromCmd(ICommand command)
    {
      return command?.CommandObjects != null && command.CommandObjects.Count > 0 ? command.CommandObjects[0] as ICoreObject : null;
    }

    /// <summary>The parameter model of the object, as the host's business-logic manager keeps it.</summary>
    public static Domain.DomainClass GetDomainClass(IWorkingContext workingContext, ICoreObject coreObject)
    {
      var manager = workingContext?.DlcManager.Load(Common.ConstantStrings.Tech.TOBusinessLogicManagerId) as BusinessLogic.TOBusinessLogicManager;
      return coreObject == null ? null : manager?.GetTOBusinessLogic(coreObject, true) as Domain.DomainClass;
    }

    /// <summary>The subtype of a technology object (for example "DB.TO.PID.Basic.CONT_C"); null when it has none.</summary>
    public static string GetSubtype(ICoreObject coreObject)
    {
      return (coreObject?.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes)?.Subtype;
    }

    /// <summary>The working context the object lives in.</summary>
    public static IWorkingContext GetWorkingContext(ICoreObject coreObject)
    {
      return (coreObject?.Context as IDlc)?.WorkingContext;
    }

    /// <summary>The name of the technology object's block type: the last part of its subtype (for example "CONT_C").</summary>
    public static string GetToDbName(ICoreObject coreObject)
    {
      string subtype = GetSubtype(coreObject);
      return subtype == null ? coreObject?.Name : subtype.Substring(subtype.LastIndexOf('.') + 1);
    }

    /// <summary>The controller the object belongs to; null outside a controller.</summary>
    public static ICoreObject GetControllerTarget(ICoreObject coreObject)
    {
      return coreObject?.GetTarget();
    }

    /// <summary>The online service the object was read through (served by its context); null for an offline object.</summary>
    public static IOnlineService OnlineServiceFromContextBoundObject(ICoreObject coreObject)
    {
      return (coreObject?.Context as System.IServiceProvider)?.GetService(typeof(IOnlineService)) as IOnlineService;
    }

    private const string OnlineServiceId = "Siemens.Automation.DomainServices.OnlineService";

    /// <summary>
    /// True when the products the object's editor needs are at hand: the object exists and belongs
    /// to a controller.
    /// </summary>
    public static bool AreRequiredProductsInstalled(Siemens.Automation.ObjectFrame.ICoreObject coreObject)
    {
      return coreObject != null && !coreObject.IsDeleted && coreObject.GetControllerTarget() != null;
    }

    /// <summary>
    /// True when the controller of the object is online.
    /// </summary>
    public static bool IsControllerTargetOnline(Siemens.Automation.ObjectFrame.ICoreObject coreObject, Siemens.Automation.Basics.IWorkingContext workingContext)
    {
      var onlineService = workingContext?.DlcManager.Load(OnlineServiceId) as Siemens.Automation.DomainServices.IOnlineService;
      var target = coreObject.GetControllerTarget();
      return onlineService != null && target != null && onlineService.GetOnlineState(target) == Siemens.Automation.DomainModel.TargetOnlineState.Online;
    }

    /// <summary>
    /// True for a multi-instance of a block (an instance inside another block's data).
    /// </summary>
    public static bool IsCoreMultiInstance(Siemens.Automation.ObjectFrame.ICoreObject coreObject)
    {
      return coreObject != null && coreObject.GetObjectType().IsTypeOf("MultInstAccessData");
    }

    /// <summary>
    /// True for a code block (an organization block, function or function block).
    /// </summary>
    public static bool IsCoreCodeBlock(Siemens.Automation.ObjectFrame.ICoreObject coreObject)
    {
      return coreObject != null && coreObject.GetObjectType().IsTypeOf("CodeBlock");
    }
    }
}
