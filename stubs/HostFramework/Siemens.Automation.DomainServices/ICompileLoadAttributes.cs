// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    public interface ICompileLoadAttributes
    {
        void SetHwSwDownloadRequired(ICoreObject target);
    }
}
