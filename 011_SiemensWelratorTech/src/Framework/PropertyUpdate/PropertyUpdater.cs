using Siemens.Welrator.Tech.Framework.Property;
namespace Siemens.Welrator.Tech.Framework.PropertyUpdate
{
  /// <summary>
  /// The running update pass; outside a pass, a pass without trigger.
  /// </summary>
  public static class PropertyUpdater
  {
    private static readonly UpdatePass s_NoPass = new UpdatePass(ChangeTrigger.None);

    [System.ThreadStatic]
    private static UpdatePass s_CurrentUpdatePass;

    public static UpdatePass CurrentUpdatePass
    {
      get { return s_CurrentUpdatePass ?? s_NoPass; }
      internal set { s_CurrentUpdatePass = value; }
    }
  }
}
