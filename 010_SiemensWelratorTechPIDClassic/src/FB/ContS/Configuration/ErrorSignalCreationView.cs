/*
 * Hosts the ErrorSignalCreation panel as a configuration view through the generic base.
 */
namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS.Configuration
{
	class ErrorSignalCreationView : ConfigurationAbstractViewDlc<ErrorSignalCreation>
	{
	}
}
