using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  /// <summary>
  /// Tells whether a feature can be used on the current target, including the 1200 case.
  /// </summary>
  internal interface IFeatureChecker
  {
    /// <summary>
    /// Feature-level flag; the per-node check is IsFeaturNotSupported below.
    /// </summary>
    bool IsFeatureNotSupported { get; }

    /// <summary>
    /// Determines if <paramref name="node"/> contains welrator type information that is not available on system 1200
    /// </summary>
    /// <param name="node">the node to check</param>
    /// <returns><c>true</c> if <paramref name="node"/> contains welrator type information that is not available on system 1200</returns>
    bool IsFeaturNotSupported(UaDataSimaticNode node);

    /// <summary>
    /// Reports whether the target is a 1200 system, the case IsFeaturNotSupported checks against.
    /// </summary>
    bool Is1200 { get; }
  }
}
