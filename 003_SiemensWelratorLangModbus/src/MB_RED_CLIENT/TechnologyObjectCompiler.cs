/*
 * Overrides the base compiler's feedback service ID and its error and warning message IDs with
 * fixed strings, using ModbusTCP as the service ID.
 */
using Siemens.Welrator.Tech.Framework.SPL;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
  class TechnologyObjectCompiler : AbstractIECPLBlockCompiler
  {
    protected override string FeedbackServiceId { get { return "ModbusTCP"; } }
    protected override string ErrorMessageId { get { return "FEEDBACK_ID_TFP_COMPILE_ERROR"; } }
    protected override string WarningMessageId { get { return "FEEDBACK_ID_TFP_COMPILE_WARNING"; } }
  }
}
