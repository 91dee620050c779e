namespace Siemens.Welrator.Tech.Framework.PropertyUpdate
{
  /// <summary>
  /// What started an update pass: an edit (user or script), a value read online, or browsing the offline data.
  /// </summary>
  public enum ChangeTrigger
  {
    None,
    User,
    Online,
    BrowseOffline
  }
}
