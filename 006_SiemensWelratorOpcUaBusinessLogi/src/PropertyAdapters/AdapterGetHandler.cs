/*
 * Reads a value of type T from a command-based property adapter.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    delegate T AdapterGetHandler<T>(ICommandBasedPropertyAdapter<T> adapter);
}
