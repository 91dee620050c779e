using System;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using TmExtensions = Siemens.Welrator.Tech.TmBase.Utilities.CoreObjectExtensions;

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
  
    /// <summary>
    /// The working context the object's project lives in.
    /// </summary>
    public static IWorkingContext GetWorkingContext(this ICoreObject coreObject)
    {
      return TmExtensions.GetWorkingContext(coreObject);
    }

    /// <summary>
    /// The subtype of a technology object ("DB.TO.TM.HSC1500", ...); empty for other objects.
    /// </summary>
    public static string GetSubtype(this ICoreObject coreObject)
    {
      return TmExtensions.GetSubtype(coreObject);
    }

    /// <summary>
    /// The name of the technology object's data block: the object's name.
    /// </summary>
    public static string GetToDbName(this ICoreObject coreObject)
    {
      return coreObject?.Name;
    }

    /// <summary>
    /// Whether the products the object's controller needs are installed.
    /// </summary>
    public static bool AreRequiredProductsInstalled(this ICoreObject coreObject)
    {
      return TmExtensions.AreRequiredProductsInstalled(coreObject);
    }

    /// <summary>
    /// The controller (target) the object belongs to; null when it belongs to none.
    /// </summary>
    public static ICoreObject GetControllerTarget(this ICoreObject coreObject)
    {
      return coreObject?.GetTarget();
    }

    /// <summary>
    /// The online service of the object's working context.
    /// </summary>
    public static IOnlineService OnlineServiceFromContextBoundObject(this ICoreObject coreObject)
    {
      if (coreObject?.Context == null)
      {
        return null;
      }
      return coreObject.GetWorkingContext()?.DlcManager.Load(typeof(OnlineService).FullName) as IOnlineService;
    }

    /// <summary>
    /// Whether the object's controller is online in the given working context.
    /// </summary>
    public static bool IsControllerTargetOnline(this ICoreObject coreObject, IWorkingContext workingContext)
    {
      if (coreObject == null || workingContext == null)
      {
        return false;
      }
      var onlineService = workingContext.DlcManager.Load(typeof(OnlineService).FullName) as IOnlineService;
      return onlineService != null && onlineService.GetOnlineState(coreObject) == TargetOnlineState.Online;
    }

    /// <summary>
    /// Whether the object lies in the live list of accessible devices (not in the project).
    /// </summary>
    public static bool IsScopeLifeList(this ICoreObject coreObject)
    {
      return HasAncestorOfType(coreObject, "LifeList");
    }

    /// <summary>
    /// Whether the object lies on a memory card in a card reader (not in the project).
    /// </summary>
    public static bool IsScopeCardReader(this ICoreObject coreObject)
    {
      return HasAncestorOfType(coreObject, "CardReader");
    }

    /// <summary>
    /// Whether the object's controller is a classic PLC (S7-300/400): its "IsClassicPLC" attribute.
    /// </summary>
    public static bool IsClassicPLC(this ICoreObject coreObject)
    {
      var target = coreObject.GetControllerTarget() as CoreObject;
      return string.Equals(target?.GetAttribute("IsClassicPLC") as string, "true", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Whether the object is a multi-instance (a block instance inside another block's data).
    /// </summary>
    public static bool IsCoreMultiInstance(this ICoreObject coreObject)
    {
      return coreObject != null && coreObject.TypeName.IndexOf("MultiInstance", StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// Whether the object is a code block (OB, FB, FC).
    /// </summary>
    public static bool IsCoreCodeBlock(this ICoreObject coreObject)
    {
      return coreObject != null && coreObject.TypeName.IndexOf("CodeBlock", StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// The object a command is about: its first core object.
    /// </summary>
    public static ICoreObject GetCoreObjectFromCmd(ICommand command)
    {
      return command?.CommandObjects?.OfType<ICoreObject>().FirstOrDefault();
    }

    private static bool HasAncestorOfType(ICoreObject coreObject, string typeNamePart)
    {
      for (var current = coreObject; current != null; current = current.GetParent())
      {
        if (current.TypeName != null && current.TypeName.IndexOf(typeNamePart, StringComparison.OrdinalIgnoreCase) >= 0)
        {
          return true;
        }
      }
      return false;
    }
  }
}
