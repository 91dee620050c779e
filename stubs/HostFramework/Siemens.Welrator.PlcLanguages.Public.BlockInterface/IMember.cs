// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IMember
    {
        dynamic AccessPath { get; set; }
        dynamic Children { get; set; }
        dynamic ChildrenCount { get; set; }
        dynamic Comment { get; set; }
        dynamic DisplayValue { get; set; }
        dynamic FirstLevelMember { get; set; }
        dynamic GetErrors(params object[] args);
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
        dynamic Name { get; set; }
        dynamic Parent { get; set; }
        dynamic Section { get; set; }
        dynamic TypeData { get; set; }
        dynamic TypeName { get; set; }
    }
}
