/*
 * Static helpers with untyped arguments for connection-type info and configured connections. As
 * written, each of the three methods returns its result type's default value, whatever it is
 * passed.
 */
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal static class WizardConfiguredConnectionUtilities
    {
        public static IConnInfo GetConfiguredConnectionTypeInfo(object p0, object p1, object p2, object p3) { return default(IConnInfo); }
        public static IConnInfo GetConfiguredConnectionTypeInfo(object p0, object p1, object p2) { return default(IConnInfo); }
        public static dynamic CreateConfiguredConnection(object p0, object p1) { return null; }
    }
}
