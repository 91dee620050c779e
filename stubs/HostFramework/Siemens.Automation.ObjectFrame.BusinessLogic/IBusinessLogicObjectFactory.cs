// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.BusinessLogic
{
    /// <summary>A product's DLC that creates the business logic object of the core objects of its types.</summary>
    public interface IBusinessLogicObjectFactory
    {
        IBusinessLogicObject CreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie);
    }
}
