namespace Siemens.Welrator.Tech.Framework
{
  /// <summary>
  /// The suffixes that pick an aspect of a block parameter by name, for example "GAIN?Online" for
  /// the value read from the controller.
  /// </summary>
  public static class ConstHelper
  {
    /// <summary>The value in the controller.</summary>
    public const string BindingOnline = "?Online";

    /// <summary>The configured (offline) value.</summary>
    public const string BindingConfiguration = "?Configuration";

    /// <summary>The online value while monitoring, else the configured value.</summary>
    public const string BindingOnOffline = "?OnOffline";
  }
}
