/*
 * Supplies the feedback service id and the error and warning message ids to the
 * AbstractIECPLBlockCompiler base. These are the same three values MainServiceProvider returns.
 */
using Siemens.Welrator.Tech.Framework.SPL;


namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
  internal class TechnologyObjectCompiler : AbstractIECPLBlockCompiler
  {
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

  }
}
