// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class FinalIconPropertyAdapter
    {
        public FinalIconPropertyAdapter()
        {
        }

        public FinalIconPropertyAdapter(params object[] args)
        {
        }
    }
}
