/*
 * Supplies the base block compiler with the "ModbusTCP" feedback service and the compile error and
 * warning message IDs used when generating the technology object's data block.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.Tech.Framework.SPL;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
	/// <summary>
	/// The TechnologyObjectCompiler is used for the DB generation of the technology object
	/// </summary>
	internal class TechnologyObjectCompiler : AbstractIECPLBlockCompiler
	{
		#region Overrides
		/// <summary>
		/// These values match MainServiceProvider, so messages from either compiler come through
		/// the same feedback service.
		/// </summary>
		protected override string FeedbackServiceId
		{
			get
			{
				return "ModbusTCP";
			}
		}

		protected override string ErrorMessageId
		{
			get
			{
				return "FEEDBACK_ID_TFP_COMPILE_ERROR";
			}
		}

		protected override string WarningMessageId
		{
			get
			{
				return "FEEDBACK_ID_TFP_COMPILE_WARNING";
			}
		}

		#endregion Overrides
	}
}
