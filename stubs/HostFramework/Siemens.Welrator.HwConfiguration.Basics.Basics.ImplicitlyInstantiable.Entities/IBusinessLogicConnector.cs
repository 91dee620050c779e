// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics.ImplicitlyInstantiable.Entities
{
    public interface IBusinessLogicConnector
    {
        dynamic GetBusinessLogic(params object[] args);
        dynamic SetBusinessLogic(params object[] args);
    }
}
