using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.Framework.BusinessLogic
{
  /// <summary>
  /// Tells the class (subtype) of the technology objects a factory makes.
  /// </summary>
  public interface IObjectClassifier
  {
  }
}
