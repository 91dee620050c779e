using System;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Tech.Framework.PropertyUpdate
{
  /// <summary>
  /// The update pass that is running: the change of one property with everything it causes.
  /// </summary>
  public sealed class UpdatePass
  {
    internal UpdatePass(bool isRunning, ITfpProperty initiator, ChangeTrigger changeTrigger)
    {
      IsRunning = isRunning;
      Initiator = initiator;
      ChangeTrigger = changeTrigger;
    }

    /// <summary>
    /// False outside of any pass.
    /// </summary>
    public bool IsRunning { get; }

    /// <summary>
    /// The property whose change started the pass; null outside of any pass.
    /// </summary>
    public ITfpProperty Initiator { get; }

    /// <summary>
    /// What caused the change (None outside of any pass).
    /// </summary>
    public ChangeTrigger ChangeTrigger { get; }
  }

  /// <summary>
  /// Tells the calculators about the running update pass.
  /// </summary>
  public static class PropertyUpdater
  {
    /// <summary>
    /// The running pass; outside of one, a pass that is not running.
    /// </summary>
    public static UpdatePass CurrentUpdatePass => TfpProperty.CurrentUpdatePass;
  }

  /// <summary>
  /// Runs actions once the running update pass is over (a message box, starting a trace), so
  /// that they see the finished state; outside of a pass, at once.
  /// </summary>
  public static class ActionExecutor
  {
    public static void ExecuteAfterCurrentUpdatePass(Action action)
    {
      if (action == null)
      {
        throw new ArgumentNullException(nameof(action));
      }
      TfpProperty.ExecuteAfterCurrentUpdatePass(action);
    }
  }
}
