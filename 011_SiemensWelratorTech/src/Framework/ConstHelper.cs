namespace Siemens.Welrator.Tech.Framework
{
  /// <summary>
  /// The suffixes that bind a public property to one value of its data-block member.
  /// </summary>
  public static class ConstHelper
  {
    /// <summary>
    /// The online value (read from the CPU while monitoring).
    /// </summary>
    public const string BindingOnline = "?Online";

    /// <summary>
    /// The start value of the data block.
    /// </summary>
    public const string BindingStartValue = "?StartValue";

    /// <summary>
    /// The configured (offline) value.
    /// </summary>
    public const string BindingConfiguration = "?Configuration";
  }
}
