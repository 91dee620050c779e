using Siemens.Automation.Multiuser.Classification;

namespace Siemens.Welrator.Tech.Framework.Common
{
  /// <summary>
  /// The classification of a technology object for multiuser engineering when its type asks for
  /// nothing special: the default behaviour of the base.
  /// </summary>
  public class DefaultObjectClassification : ObjectClassificationBase, IObjectClassification
  {
  }
}
