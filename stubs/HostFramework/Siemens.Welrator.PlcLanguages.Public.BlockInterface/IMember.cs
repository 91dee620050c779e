// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMember
    {
        ICoreObject Block { get; }
        MemberID MemberID { get; }
        string TypeName { get; }
        IMemberTypeData TypeData { get; }
        string DefaultValue { get; }
        string DisplayValue { get; set; }
        bool HasErrors { get; }
        string GetFullName();
        string GetValue(ValueSource valueSource);
        void SetValue(string value, bool displayValue);
        bool IsChangeable(MemberProperty memberProperty);
        IEnumerable<ICompileMessage> GetErrors(MemberProperty memberProperty, bool recursive);
        IPropertyContainer GetPropertyContainer();
    }
}
