// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.Lang.IdentManager.DOLExternal
{
    public class Ident
    {
        public enum IdentStates
        {
            NOT_EXIST,
            EXIST,
            Availability
        }
    }
}
