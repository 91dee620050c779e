using Siemens.Automation.DomainServices;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.ReleaseManagement;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.Framework
{
  /// <summary>
  /// What the technology editors ask of a technology object: its block type name, its controller,
  /// whether that controller is online and whether the products its type needs are installed.
  /// </summary>
  public static class TechCoreObjectExtensions
  {
    public static string GetToDbName(this ICoreObject coreObject)
    {
      return Util.GetToDbName(coreObject);
    }

    public static ICoreObject GetControllerTarget(this ICoreObject coreObject)
    {
      return Util.GetControllerTarget(coreObject);
    }

    /// <summary>
    /// True when the release management reports the products of the object's controller as
    /// installed; false without a controller or without the release management service.
    /// </summary>
    public static bool AreRequiredProductsInstalled(this ICoreObject coreObject)
    {
      ICoreObject target = coreObject?.GetTarget();
      IWorkingContext workingContext = Util.GetWorkingContext(target);
      var releaseManagementService = workingContext?.DlcManager.Load("Siemens.Automation.CommonServices.ReleaseManagement.ReleaseManagementService") as IReleaseManagementService;
      return releaseManagementService != null && releaseManagementService.AreProductsInstalled(new[] { target });
    }

    /// <summary>True when the object's controller is connected online (its "Online" attribute).</summary>
    public static bool IsControllerTargetOnline(this ICoreObject coreObject, IWorkingContext workingContext)
    {
      var target = coreObject.GetControllerTarget() as CoreObject;
      return target != null && string.Equals(target.GetAttribute("Online") as string, "true", System.StringComparison.OrdinalIgnoreCase);
    }

    public static IOnlineService OnlineServiceFromContextBoundObject(this ICoreObject coreObject)
    {
      return Util.OnlineServiceFromContextBoundObject(coreObject);
    }
  }
}
