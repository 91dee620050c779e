// Part of the stand-in for the host framework.

using System;
namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    public interface IOpcUaFeedbackMeta
    {
    }
}
