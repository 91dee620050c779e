// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IObjectTypeInfo
    {
        string FullName { get; }
        TypeId Id { get; }
        bool IsTypeOf(string typeFullName);
        bool IsTypeOf(System.Type type);
    }
}
