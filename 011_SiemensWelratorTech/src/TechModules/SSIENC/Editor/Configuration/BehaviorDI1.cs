namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration
{
	/// <summary>
	/// This is the behavior of standard DI1.
	/// </summary>
	internal class BehaviorDI1 : BehaviorDI0
	{
		/// <summary>
		/// Creates a new instance of DI behavior.
		/// </summary>
		public BehaviorDI1()
		{
            
        }

	    /// <summary>
	    /// Returns a constant, because the base constructor reads it before this constructor's body
	    /// runs.
	    /// </summary>
	    protected override int Index => 1;
	}
}
