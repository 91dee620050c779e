// Part of the stand-in for the host framework.
using System.Globalization;
using Siemens.Automation.Basics.Licensing;

namespace Siemens.Automation.Basics
{
    /// <summary>
    /// The stand-in of the host's licence manager (DLC id "Siemens.Automation.Basics.LicenseManager"). No licence
    /// key is installed here, so every request is refused: a negative error code and no licence taken.
    /// </summary>
    public class LicenseManager : StandInDlc, ILicenseManager
    {
        /// <summary>The error code of a refused request: no licence key is installed.</summary>
        public const int NoLicenseKey = -1;

        public int GrantLicense(CultureInfo culture, string licenseName, string licenseVersion, object reserved1, object reserved2,
            object reserved3, object reserved4, LicenseGrantModes grantModes, out byte noOfLicencesTaken)
        {
            noOfLicencesTaken = 0;
            return NoLicenseKey;
        }

        public void ShowMissingLicenseFeedback(string licenseId)
        {
            CommonServices.FeedbackService.Add("MissingLicense", CommonServices.DisplayStrategy.MessagePane, new object[] { licenseId });
        }
    }
}
