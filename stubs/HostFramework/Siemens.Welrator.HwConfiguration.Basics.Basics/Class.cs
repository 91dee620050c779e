// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class Class
    {
        public dynamic CreateObject(params object[] args) => null;
    }
}
