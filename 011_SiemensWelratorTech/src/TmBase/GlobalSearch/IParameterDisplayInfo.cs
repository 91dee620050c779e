using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.TmBase.GlobalSearch
{
  /// <summary>
  /// UI-independet interface for displaying parameters.
  /// </summary>
  internal interface IParameterDisplayInfo
  {
    /// <summary>
    /// Gets the language independet name of the parameter.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Gets view path string for the parameter.
    /// </summary>
    string GetViewPath();

    /// <summary>
    /// Creates a language dependet name of the parameter. 
    /// </summary>
    /// <returns>Tranlated name of the parameter.</returns>
    MultiLanguageString CreateMultiLanguageName();
  }
}
