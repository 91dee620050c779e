// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMember : IMemberBase, IMemberContainer, IServiceProvider
    {
        ICoreObject Block { get; }
        MemberID MemberID { get; }
        string TypeName { get; }
        dynamic TypeData { get; }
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
        IMemberList Children { get; }

        dynamic ChildrenCount { get; set; }

        dynamic Comment { get; set; }
        IMember FirstLevelMember { get; }

        dynamic Id { get; set; }

        dynamic InsideExternal { get; set; }

        dynamic IsHmiAccessible { get; set; }

        dynamic IsHmiVisible { get; set; }

        dynamic IsSection { get; set; }

        dynamic LidPath { get; set; }

        dynamic LocalId { get; set; }

        IMemberRoot MemberView { get; }
        string Name { get; set; }
        IMember Parent { get; }

        dynamic Section { get; set; }

        List<dynamic> GetErrors(params object[] args);

        dynamic IsHmiReadonly { get; set; }

        void Delete();
    }
}
