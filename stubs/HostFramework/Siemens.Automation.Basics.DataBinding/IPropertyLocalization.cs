// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Siemens.Automation.Basics;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyLocalization
    {
        MultiLanguageString GetAttributeName(ITypeDescriptorContext typeContext);
    }
}
