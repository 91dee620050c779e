// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class ErrorCode
    {
        /// <summary>The object is not in the controller's object model.</summary>
        public const int OmsObjectNotFound = 2;

        /// <summary>The class of an object to create is not known.</summary>
        public const int TicClassIDNotFound = 3;
    }
}
