/*
 * Hosts the Controller control as a configuration view; all behavior comes from the generic base.
 */
namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS.Configuration
{
	class ControllerView : ConfigurationAbstractViewDlc<Controller>
	{
	}
}
