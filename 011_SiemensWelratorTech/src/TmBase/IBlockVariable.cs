namespace Siemens.Welrator.Tech.TmBase
{
	/// <summary>
	/// Interface to extend the operand
	/// </summary>
	internal interface IBlockVariable
	{
		/// <summary>
		/// StartValue
		/// </summary>
		string StartValue { get; set; }

		/// <summary>
		/// Typed start value, e.g. byte, bool 
		/// </summary>
		object TypedStartValue { get; }
	}
}
