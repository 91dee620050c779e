/*
 * Maps a library GUID and a controller target to a notification strategy, or to null when nothing
 * should happen. Only two GUIDs are recognised, one for the Ouc strategy and one for the ModBus
 * TCP strategy. Each returns its strategy only for a 1200-base CPU whose firmware passes the 4.1
 * check. The working context is passed to the strategy for later feedback-service lookup.
 */
using JetBrains.Annotations;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications.LibraryVersionServiceNotification
{
    internal static class LibraryVersionServiceNotificationStrategyFactory
    {
        internal static ILibraryVersionServiceNotificationStrategy GetLibraryVersionServiceNotificationStrategy(
            [NotNull] IWorkingContext workingContext, [NotNull] ICoreObject target, Guid libGuid)
        {
            // The GUID is formatted with hyphens and uppercased with the invariant culture so it
            // matches the uppercase literals regardless of the current locale.
            switch (libGuid.ToString().ToUpper(CultureInfo.InvariantCulture))
            {
                case "7F9AC48B-FE0F-4F09-A48F-B98017BE6FB3":
                    return GetLibraryVersionServiceNotificationStrategyOuc(workingContext, target);

                case "134BE666-DA27-437C-A56A-673B0F5FB38F":
                    return GetLibraryVersionServiceNotificationStrategyModBus(workingContext, target);
                default:
                    // Any other library GUID yields null, which the caller treats as "no
                    // notification".
                    return null;
            }
        }

        private static ILibraryVersionServiceNotificationStrategy GetLibraryVersionServiceNotificationStrategyOuc(
            [NotNull] IWorkingContext workingContext, [NotNull] ICoreObject target)
        {
            // Rejected when the target is not a 1200-base CPU or when comparing its firmware
            // version against 4 and 1 gives a negative result.
            if (!WizardUtilities.IsCpuTypeBase1200(target) || WizardUtilities.CheckFwVersionHiLo(WizardUtilities.GetFwVersion(target), 4, 1) < 0)
                return null;
            return new LibraryVersionServiceNotificationStrategyOuc1200(workingContext);
        }

        private static ILibraryVersionServiceNotificationStrategy GetLibraryVersionServiceNotificationStrategyModBus(
            [NotNull] IWorkingContext workingContext, [NotNull] ICoreObject target)
        {
            // Uses the same CPU and firmware gate as the Ouc branch. Only the strategy type
            // created differs.
            if (!WizardUtilities.IsCpuTypeBase1200(target) || WizardUtilities.CheckFwVersionHiLo(WizardUtilities.GetFwVersion(target), 4, 1) < 0)
                return null;
            return new LibraryVersionServiceNotificationStrategyModBusTCP(workingContext);
        }
    }
}
