// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class CreateParams : ICreateParams
    {

        public object Initializer { get; set; }
    }
}
