// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public interface IUaData
    {
        dynamic DataType { get; set; }
        dynamic HasValueRank { get; set; }
        dynamic IsWelratorArray { get; set; }
        dynamic ValueRank { get; set; }
        dynamic WelratorTypeDisplayStr { get; set; }
    }
}
