// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    public interface IRejectMasterCopyByTypeSupport
    {
    }
}
