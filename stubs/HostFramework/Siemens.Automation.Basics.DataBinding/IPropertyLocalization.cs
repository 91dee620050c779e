// Part of the stand-in for the host framework.
using System.ComponentModel;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyLocalization
    {
        MultiLanguageString GetAttributeName(ITypeDescriptorContext typeContext);
    }
}
