// Part of the stand-in for the host framework.

using System;
namespace Siemens.Welrator.OpcUa.Base.Types
{
    public interface IXRefService
    {
        dynamic CreateRequest(params object[] args);
    }
}
