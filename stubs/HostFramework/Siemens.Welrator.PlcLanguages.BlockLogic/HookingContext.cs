// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public class HookingContext
    {

        /// <summary>The object is made as a new version of an existing one.</summary>
        public static readonly HookingContext CreateAsNewVersion = new HookingContext();

        /// <summary>The object is made new.</summary>
        public static readonly HookingContext CreateNew = new HookingContext();
    }
}
