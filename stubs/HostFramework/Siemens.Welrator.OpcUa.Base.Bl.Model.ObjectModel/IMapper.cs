// Part of the stand-in for the host framework.

using System;
namespace Siemens.Welrator.OpcUa.Base.Bl.Model.ObjectModel
{
    public interface IMapper
    {
        dynamic GetAbsolutePath(params object[] args);
    }
}
