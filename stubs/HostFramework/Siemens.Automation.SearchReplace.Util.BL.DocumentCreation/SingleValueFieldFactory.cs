// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.SearchReplace.BL.SearchCore;

namespace Siemens.Automation.SearchReplace.Util.BL.DocumentCreation
{
    public class SingleValueFieldFactory
    {
        public IField CreateMultiLanguageStringField(string name, MultiLanguageString value, Func<IBrowsable, string, FieldDisplayInfo> displayInfo)
        {
            return new Field(name, value, displayInfo);
        }

        private class Field : IField
        {
            public Field(string name, MultiLanguageString value, Func<IBrowsable, string, FieldDisplayInfo> displayInfo)
            {
                Name = name;
                Value = value;
                DisplayInfo = displayInfo;
            }

            public string Name { get; }

            public MultiLanguageString Value { get; }

            public Func<IBrowsable, string, FieldDisplayInfo> DisplayInfo { get; }

            public override string ToString() => Name + "=" + Value;
        }
    }
}
