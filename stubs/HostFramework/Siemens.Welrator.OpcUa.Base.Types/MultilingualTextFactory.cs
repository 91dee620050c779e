// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class MultilingualTextFactory
    {
        public static MultilingualText CreateStringBased(string text) => new MultilingualText(text);

        /// <summary>The text of a resource key of a resource class, formatted with the parameters.</summary>
        public static MultilingualText CreateResourceBased(string key, Type resourceType, params object[] formatParams)
        {
            string text = new MultiLanguageString(key, resourceType).ToString();
            return new MultilingualText(formatParams != null && formatParams.Length > 0 ? string.Format(text, formatParams) : text);
        }
    }
}
