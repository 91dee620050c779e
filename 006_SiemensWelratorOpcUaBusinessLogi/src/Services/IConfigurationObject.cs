/*
 * Exposes a configuration as a core object and as a browsable.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    interface IConfigurationObject
    {
        ICoreObject ConfigurationObject();

        IBrowsable ConfigurationObjectAsBrowsable();
    }
}
