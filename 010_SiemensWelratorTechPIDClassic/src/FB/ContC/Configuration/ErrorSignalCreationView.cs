#region Using-Directives


#endregion

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC.Configuration
{
	/// <summary>
	/// PID process value scaling view class
	/// </summary>
	class ErrorSignalCreationView : ConfigurationAbstractViewDlc<ErrorSignalCreation>
	{
		#region Contructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ErrorSignalCreationView"/> class.
		/// </summary>
		public ErrorSignalCreationView()
		{

		}

		#endregion // Contructor
	}
}
