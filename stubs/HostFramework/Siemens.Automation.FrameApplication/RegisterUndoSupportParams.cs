// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication
{
    public class RegisterUndoSupportParams
    {
        public RegisterUndoSupportParams()
        {
        }

        public RegisterUndoSupportParams(params object[] args)
        {
        }

        public dynamic CommandArguments { get; set; }
    }
}
