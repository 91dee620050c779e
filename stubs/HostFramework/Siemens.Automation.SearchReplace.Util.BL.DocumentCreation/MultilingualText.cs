// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Automation.SearchReplace.Util.BL.DocumentCreation
{
    public class MultilingualText
    {
        public MultilingualText(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public static explicit operator MultilingualText(string text) => new MultilingualText(text);

        public static explicit operator MultilingualText(MultiLanguageString text) => new MultilingualText(text?.ToString());

        public override string ToString() => Text;
    }
}
