/*
 * Declares a view type that specializes ConfigurationAbstractViewDlc with the ErrorSignalCreation
 * control as its type argument and has no members beyond an empty constructor.
 */
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;

using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.UI;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Configuration
{
	internal class ErrorSignalCreationView : ConfigurationAbstractViewDlc<Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Configuration.ErrorSignalCreation>
	{
		public ErrorSignalCreationView() : base()
		{
		}
	}
}
