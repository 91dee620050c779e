using System;

namespace Siemens.Welrator.Tech.TmBase.Model
{
	/// <summary>
	/// ChangeType: for this locigal combination the value will be mandatory after change; 
	/// </summary>
	[Flags]
  internal enum ChangeType
	{
		None = 0,
		/// <summary>
		/// Single bits, so several kinds of change combine with bitwise OR.
		/// </summary>
		Visualization = 1 << 0,
		ValueRange = 1 << 1,
		UnitText = 1 << 2,
    Value = 1 << 3,
    
    /// <summary>
    ///  Reload / Evaluate all properties Value ChangeType <see cref="Value"/> will not be triggered in order to keep current user modification and prevent
    ///  the unnecessary change of Default Flags <see cref="Siemens.Welrator.Tech.TmBase.Model.PropertyChangedEventArgs.UserDefined"/>
    ///  if required the the Valaue type should be addjusted in explicit way.
    /// </summary>
		All = ushort.MaxValue
	}
}
