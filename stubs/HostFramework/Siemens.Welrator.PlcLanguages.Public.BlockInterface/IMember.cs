// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMember : IMemberBase,IMemberContainer, IServiceProvider
    {
        dynamic AccessPath { get; set; }
        IMemberList Children { get; }
        dynamic ChildrenCount { get; set; }
        dynamic Comment { get; set; }
        dynamic DisplayValue { get; set; }
        IMember FirstLevelMember { get; }
        List<dynamic> GetErrors(params object[] args);
        dynamic HasErrors { get; set; }
        dynamic Id { get; set; }
        dynamic InsideExternal { get; set; }
        dynamic IsHmiAccessible { get; set; }
        dynamic IsHmiVisible { get; set; }
        dynamic IsSection { get; set; }
        dynamic LidPath { get; set; }
        dynamic LocalId { get; set; }
        dynamic MemberID { get; set; }
        dynamic MemberView { get; set; }
        string Name { get; set; }
        IMember Parent { get; }
        dynamic Section { get; set; }
        dynamic TypeData { get; set; }
        dynamic TypeName { get; set; }
        dynamic IsHmiReadonly { get; set; }
        void Delete();
    }
}
