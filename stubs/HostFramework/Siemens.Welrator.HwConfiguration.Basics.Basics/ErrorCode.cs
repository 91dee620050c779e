// Part of the stand-in for the host framework.

using System;
namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class ErrorCode
    {
        public static dynamic OmsObjectNotFound { get; set; }
        public static dynamic TicClassIDNotFound { get; set; }
    }
}
