// Part of the stand-in for the host framework.

using System;
namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public interface IFormatterCache
    {
        dynamic GetReadOnlyFormatter(params object[] args);
    }
}
