// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics
{
    public class UserException
    {
        public UserException()
        {
        }

        public UserException(params object[] args)
        {
        }
    }
}
