/*
 * Supplies the feedback service ID and the error and warning message IDs that the block compiler
 * base class uses when it reports compile results.
 */
using Siemens.Welrator.Tech.Framework.SPL;

namespace Siemens.Welrator.Lang.Modbus.MB_PN_PARAM
{
    internal class TechnologyObjectCompiler
        : AbstractIECPLBlockCompiler
    {
        /// <summary>
        /// This value matches the one in MainServiceProvider.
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
    }
}
