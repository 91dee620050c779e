/*
 * Names the DataLayerItem entries used in data binding: Local/Remote pairs for callee, target,
 * interface, subnet, address and data object, plus ConnectionType, ConfigurationMode and All.
 */
namespace Siemens.Welrator.Evvaza.Communications._Constants
{
    internal static class WizardDataBindingConstants
    {
        #region Constants for DataLayerItem

        /// <summary>
        /// Every value equals its field name, so nameof on a field yields the same text as the
        /// constant.
        /// </summary>
        internal const string LocalCallee = "LocalCallee";
        internal const string RemoteCallee = "RemoteCallee";
        internal const string LocalTarget = "LocalTarget";
        internal const string RemoteTarget = "RemoteTarget";
        internal const string LocalInterface = "LocalInterface";
        internal const string RemoteInterface = "RemoteInterface";
        internal const string LocalSubnet = "LocalSubnet";
        internal const string RemoteSubnet = "RemoteSubnet";
        internal const string LocalAddress = "LocalAddress";
        internal const string RemoteAddress = "RemoteAddress";
        internal const string DataObjectLocal = "DataObjectLocal";
        internal const string DataObjectRemote = "DataObjectRemote";
        internal const string ConnectionType = "ConnectionType";
        internal const string ConfigurationMode = "ConfigurationMode";
        internal const string All = "All";

        #endregion
    }
}
