// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainServices.Interfaces
{
    public interface IIntellisenseKeyword
    {
    }
}
