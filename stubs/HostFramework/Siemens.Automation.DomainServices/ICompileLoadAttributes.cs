// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainServices
{
    public interface ICompileLoadAttributes
    {
        void SetHwSwDownloadRequired(ICoreObject target);
    }
}
