using Siemens.Automation.Multiuser.Classification;

namespace Siemens.Welrator.Tech.Framework.Common
{
  /// <summary>The classification of a technology object for the multiuser server: the default one, no special handling.</summary>
  public class DefaultObjectClassification : ObjectClassificationBase, IObjectClassification
  {
  }
}
