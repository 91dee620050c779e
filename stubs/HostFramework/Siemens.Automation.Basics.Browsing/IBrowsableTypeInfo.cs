// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Automation.Basics.Browsing
{
    public interface IBrowsableTypeInfo
    {
        string TypeName { get; }
        IBrowsableTypeInfo[] GetBaseTypes();
        string GetNameOfNameAttribute();
        MultiLanguageString GetLocalizedTypeName(bool plural);
        MultiLanguageString GetLocalizedAttributeName(string attributeName);
        ImageResource GetIcon();
    }
}
