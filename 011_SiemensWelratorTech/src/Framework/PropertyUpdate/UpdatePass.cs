using Siemens.Welrator.Tech.Framework.Property;
namespace Siemens.Welrator.Tech.Framework.PropertyUpdate
{
  /// <summary>
  /// One update pass: the recalculation of the properties that depend on a change.
  /// </summary>
  public class UpdatePass
  {
    public UpdatePass(ChangeTrigger changeTrigger)
    {
      ChangeTrigger = changeTrigger;
    }

    public ChangeTrigger ChangeTrigger { get; }
  }
}
