/*
 * Exposes a read-only list of extension information entries for a server.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    interface IServerSimaticExtensions
    {
        IReadOnlyList<IWelratorExtensionInformation> WelratorExtensions { get; }
    }
}
