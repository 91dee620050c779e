namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>What started an update pass, besides a user's change.</summary>
  public enum ChangeTrigger
  {
    UserChange,
    BrowseOffline,
    BrowseOnline,
    Load,
    None,
    User,
    Online
  }
}
