/*
 * Joins the command-target and property-adapter contracts into one adapter interface that exposes
 * a property name and a type converter.
 */
using System.ComponentModel;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    public interface ICommandBasedPropertyAdapter<T> : ICommandTarget, Siemens.Automation.Basics.DataBinding.IPropertyAdapter
    {
        string PropertyName { get; }
        TypeConverter TypeConverter { get; }
    }
}
