using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl {

  /// <summary>
  /// Supplies the data handler and configuration object id to property pages and hands out their
  /// property container.
  /// </summary>
  internal interface IOpcUaPvcPropertyPageSupportController {

    /// <summary>
    /// Set this before the pages read data through the handler.
    /// </summary>
    void SetPropertyPageSupportDataHandler(IPropertyPageSupportDataHandler propertyPageSupportDataHandler);

    /// <summary>
    ///   Sets the configuration core object id for every propertypage.
    /// </summary>
    /// <param name="configurationCoreObjectId">The configuration core object id.</param>
    void SetConfigurationCoreObjectId(string configurationCoreObjectId);

    /// <summary>
    ///   Gets the property container for the propertypage.
    /// </summary>
    /// <returns>The property container for the propertypage.</returns>
    IPropertyContainer GetPropertyContainer();
  }
}
