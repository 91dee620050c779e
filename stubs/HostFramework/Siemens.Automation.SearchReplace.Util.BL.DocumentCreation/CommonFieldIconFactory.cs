// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.SearchReplace.Util.BL.DocumentCreation
{
    public static class CommonFieldIconFactory
    {
        public static object CreateForGeneralTextField() => "GeneralTextField";
    }
}
