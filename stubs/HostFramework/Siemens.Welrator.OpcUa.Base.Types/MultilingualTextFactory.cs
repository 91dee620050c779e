// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class MultilingualTextFactory
    {
        public static Siemens.Automation.Basics.MultilingualText CreateStringBased(string text) => new Siemens.Automation.Basics.MultilingualText(text);

        /// <summary>The text of a resource key of a resource class, formatted with the parameters.</summary>
        public static MultilingualText CreateResourceBased(string key, Type resourceType, params object[] formatParams)
        {
            string text = new MultiLanguageString(key, resourceType).ToString();
            return new MultilingualText(formatParams != null && formatParams.Length > 0 ? string.Format(text, formatParams) : text);
        }
    }
}
