namespace Siemens.Welrator.Tech.TmBase.Utilities
{
    using Automation.ObjectFrame;
    using PlcLanguages.BlockLogic;

    internal static class IecplUtilities
    {
        /// <summary>
        /// Gets the iecpl object for the given core object.
        /// </summary>
        /// <param name="coreObject">The core object.</param>
        /// <returns>An instance of this class or derived class or null</returns>
        public static IIECPLObject GetIecplObject(this ICoreObject coreObject)
        {
            // A null core object gives null here instead of an exception.
            if (coreObject == null)
            {
                return null;
            }

            var iecplInfo = coreObject.LoadDlc<IIecplInfoPublicFacade>("Siemens.Welrator.Lang.Utilities.IecplUtilities");
            // Null is returned when the service cannot be loaded.
            return iecplInfo == null ? null : iecplInfo.GetIECPLObject(coreObject);
        }
    }
}
