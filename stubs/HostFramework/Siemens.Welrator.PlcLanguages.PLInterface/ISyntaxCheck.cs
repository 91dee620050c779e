// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Welrator.PlcLanguages.PLInterface
{
    public interface ISyntaxCheck
    {
        bool InitValue(string literal, TypeClass operandType, out IInitInfo initInfo);
        bool CheckConstant(int position, IInitInfo initInfo, TypeClass operandType, int length, out ErrorInfo errorInfo);
    }
}
