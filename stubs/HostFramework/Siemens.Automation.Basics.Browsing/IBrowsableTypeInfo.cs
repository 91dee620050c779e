// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.Base.Bl.Mapper;
namespace Siemens.Automation.Basics.Browsing
{
    public interface IBrowsableTypeInfo
    {

        string TypeName { get; }

        IBrowsableTypeInfo[] GetBaseTypes();

        string GetNameOfNameAttribute();


        MultiLanguageString GetLocalizedAttributeName(string attributeName);

        ImageResource GetIcon();

        MultiLanguageString GetLocalizedTypeName(bool plural = false);
    }
}
