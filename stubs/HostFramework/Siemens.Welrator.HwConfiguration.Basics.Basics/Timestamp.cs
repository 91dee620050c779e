// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class Timestamp
    {
        public Timestamp()
        {
        }

        public Timestamp(params object[] args)
        {
        }
    }
}
