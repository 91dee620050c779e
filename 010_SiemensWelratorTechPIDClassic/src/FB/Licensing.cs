/*
 * Asks the license manager, without showing a dialog, to acquire a fixed license for the
 * controller that owns an object, and reports whether opening is allowed. A missing controller
 * allows it. A missing license manager, an error code, or a result flagged as unlicensed refuses
 * it.
 */
using System;
using System.Globalization;
using System.Threading;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Licensing;

namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    public static  class Licensing
    {
        /// <summary>
        /// Both arguments are required. Null for either throws ArgumentNullException before any
        /// lookup.
        /// </summary>
        public static bool CheckLicense(IWorkingContext workingContext, ICoreObject scopeObject)
        {
            if (workingContext == null)
            {
                throw new ArgumentNullException("workingContext");
            }
            if (scopeObject == null)
            {
                throw new ArgumentNullException("scopeObject");
            }

            // get controller object
            var controllerObject = scopeObject;
            // The object is used directly when it is itself a controller target. Otherwise its
            // target is looked up.
            if (!scopeObject.IsTypeOf(ControllerTargetData.FullName))
            {
                controllerObject = scopeObject.GetTarget();
            }

            if (controllerObject == null)
            {
                // With no controller to license against, the check passes.
                return true;
            }

            // get license manager
            var licenseManager = workingContext.DlcManager.Load("Siemens.Automation.Basics.LicenseManager") as ILicenseManager;
            if (licenseManager == null)
            {
                return false; // assert : no license manager -> no license-> no open.
            }

            // NoDialog keeps the request silent, and Acquire asks for the license to be taken, not
            // just queried.
            const LicenseGrantModes grantModes = LicenseGrantModes.NoDialog | LicenseGrantModes.Acquire;

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;

            byte noOfLicencesTaken;
            const string Pid1200rtLicenseName = "S7PRO1";
            const string Pid1200rtLicenseVersion = "1200";
            int licErrorCode = licenseManager.GrantLicense(culture, Pid1200rtLicenseName, Pid1200rtLicenseVersion  , null, null,
                                                     null, null, grantModes, out noOfLicencesTaken);

            // Negative codes mean the request failed outright. Positive codes fall through but
            // still fail the final test.
            if (licErrorCode < 0)
            {
                return false;
            }

            // Bit 128 of the returned count marks the unlicensed state.
            const byte UnlicensedState = 128; // we have no license

            const string PID1200RTLICENSE = "S7PRO1-1200";

            if ( ( 0 != noOfLicencesTaken ) && ( 0 == (noOfLicencesTaken & UnlicensedState)) )
            {
                licenseManager.ShowMissingLicenseFeedback(PID1200RTLICENSE);
            }

            // Allowed only if the error code is 0 and bit 128 is clear. Example: a count of 1
            // passes, while 129 (1 with bit 128 set) is refused.
            return ((licErrorCode == 0) && ((noOfLicencesTaken & UnlicensedState) == 0));
        }


    }
}
