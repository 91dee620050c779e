using System;
using Siemens.Welrator.Tech.Framework.Property;
using System.Collections.Generic;

namespace Siemens.Welrator.Tech.Framework.PropertyUpdate
{
  /// <summary>
  /// Runs actions once the running update pass is over; outside a pass at once.
  /// </summary>
  public static class ActionExecutor
  {
    [ThreadStatic]
    private static List<Action> s_Pending;

    public static void ExecuteAfterCurrentUpdatePass(Action action)
    {
      if (PropertyUpdater.CurrentUpdatePass.ChangeTrigger == ChangeTrigger.None)
      {
        action();
        return;
      }
      (s_Pending ?? (s_Pending = new List<Action>())).Add(action);
    }

    /// <summary>Runs the actions queued during the pass that just ended.</summary>
    internal static void RunPending()
    {
      while (s_Pending != null && s_Pending.Count > 0)
      {
        Action action = s_Pending[0];
        s_Pending.RemoveAt(0);
        action();
      }
    }
  }
}
