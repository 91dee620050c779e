// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.ObjectFrame.Extensions
{
    public static class CoreObjectExtensions
    {
        /// <summary>The attribute set of the given interface.</summary>
        public static T GetAttributeSet<T>(this ICoreObject coreObject) where T : class
        {
            return coreObject.GetAttributeSet(typeof(T)) as T;
        }
    }
}
