using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    public interface ICommandBasedPropertyAdapter<T>
    {
    }
}
