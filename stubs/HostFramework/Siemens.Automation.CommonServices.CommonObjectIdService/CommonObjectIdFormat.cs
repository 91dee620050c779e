// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.CommonServices.CommonObjectIdService
{
    public enum CommonObjectIdFormat
    {
    }
}
