using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.TmBase.Model
{
  /// <summary>
  /// Extension of IMyProp for ease of use, add additional
  /// Members to IMyProperty.
  /// </summary>
  internal interface IMyEnumProp : IMyProp
  {
    /// <summary>
    /// Allowed Values of the Property. See Remarks for accepted Value Types.
    /// </summary>
    /// <remarks>
    /// Value can be IConvertible, which is also
    /// the returned type:
    /// - double
    /// - float
    /// - int
    /// - long
    /// - short
    /// - sbyte
    /// - ushort
    /// - uint
    /// - ulong
    /// - byte
    /// - bool
    /// - char
    /// - string
    /// </remarks>
    IEnumerable<Option> Options { get; }
  }
}
