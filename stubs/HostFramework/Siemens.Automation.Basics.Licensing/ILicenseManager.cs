// Part of the stand-in for the host framework.
using System.Globalization;

namespace Siemens.Automation.Basics.Licensing
{
    /// <summary>The host's licence manager: grants a licence by name and version, or refuses it.</summary>
    public interface ILicenseManager
    {
        int GrantLicense(CultureInfo culture, string licenseName, string licenseVersion, object reserved1, object reserved2,
            object reserved3, object reserved4, LicenseGrantModes grantModes, out byte noOfLicencesTaken);

        void ShowMissingLicenseFeedback(string licenseId);
    }
}
