// Part of the stand-in for the host framework.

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
