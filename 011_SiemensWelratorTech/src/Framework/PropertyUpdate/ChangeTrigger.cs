namespace Siemens.Welrator.Tech.Framework.PropertyUpdate
{
  /// <summary>
  /// What started an update pass: an edit (user or script), or a value read online.
  /// </summary>
  public enum ChangeTrigger
  {
    None,
    User,
    Online
  }
}
