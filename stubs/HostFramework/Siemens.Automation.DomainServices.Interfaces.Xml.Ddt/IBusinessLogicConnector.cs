// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainServices.Interfaces.Xml.Ddt
{
    public interface IBusinessLogicConnector
    {

        dynamic SetBusinessLogic(params object[] args);

        dynamic GetBusinessLogic(params object[] args);
    }
}
