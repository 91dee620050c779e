using System;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Utilities
{
    /// <summary>
    /// reads a text of the resources of this assembly when it is asked for (so in the language of that moment)
    /// </summary>
    public static class MultiLanguage
    {
        /// <summary>
        /// the text the accessor reads
        /// </summary>
        public static MultiLanguageString Load(Func<string> resourceAccessor)
        {
            return new MultiLanguageString(resourceAccessor?.Invoke());
        }
    }
}
