/*
 * Writes a value of type T through a command-based property adapter.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    delegate void AdapterSetHandler<T>(ICommandBasedPropertyAdapter<T> adapter, T propertyValue);
}
