/*
 * Supplies the property adapters of a view as an IPropertyContainer.
 */
using Siemens.Automation.Basics.DataBinding;


namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl
{
  internal interface IViewDataProvider
  {
    IPropertyContainer GetPropertyAdapters();
  }

}
