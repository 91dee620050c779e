/*
 * Declares a lookup chain for the project language. A core object id leads to a config object, and
 * from that config object a culture manager or the current CultureInfo is obtained.
 */
using System.Globalization;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Service CultureInfo of project language
    /// </summary>
    internal interface IProjectLanguageService
    {
        IConfigObject GetConfigObject(string coreObjectId);

        ICultureManager GetCultureManager(IConfigObject configObject);

        CultureInfo GetCurrentCulture(IConfigObject configObject);

    }
}
