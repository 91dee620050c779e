namespace Siemens.Welrator.Tech.Framework
{
  /// <summary>
  /// Helpers on texts.
  /// </summary>
  public static class StringExtensions
  {
    /// <summary>True when the text is null or empty.</summary>
    public static bool IsNullOrEmpty(this string text)
    {
      return string.IsNullOrEmpty(text);
    }
  }
}
