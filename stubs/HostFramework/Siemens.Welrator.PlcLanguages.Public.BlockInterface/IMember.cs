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

        dynamic AccessPath { get; set; }

        dynamic Children { get; set; }

        dynamic ChildrenCount { get; set; }

        dynamic Comment { get; set; }

        dynamic FirstLevelMember { get; set; }

        dynamic GetErrors(params object[] args);

        dynamic Id { get; set; }

        dynamic InsideExternal { get; set; }

        dynamic IsHmiAccessible { get; set; }

        dynamic IsHmiVisible { get; set; }

        dynamic IsSection { get; set; }

        dynamic LidPath { get; set; }

        dynamic LocalId { get; set; }

        dynamic MemberView { get; set; }

        dynamic Name { get; set; }

        dynamic Parent { get; set; }

        dynamic Section { get; set; }
    }
}
