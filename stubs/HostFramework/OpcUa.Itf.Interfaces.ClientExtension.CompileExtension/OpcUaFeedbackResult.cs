// Part of the stand-in for the host framework.

using System;
namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    public class OpcUaFeedbackResult
    {
        public static dynamic Combine(params object[] args) => null;
        public static dynamic From(params object[] args) => null;
    }
}
