/*
 * Acts as a DLC service provider that answers only requests for IDataService, creating a new
 * DataService from the working context on each call.
 */
using System;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.Bl.Online;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class DataServiceDlc : DlcBase, IServiceProvider
    {
        /// <inheritdoc/>
        public Object GetService(Type serviceType)
        {
            if (serviceType == typeof(IDataService))
            {
                return new DataService(WorkingContext);
            }

            // Any other requested type yields null instead of an exception.
            return null;
        }

        /// <summary>
        /// The ID of the <see cref="DataServiceDlc"/>.
        /// </summary>
        public static string DlcId { get; } = "Siemens.Welrator.OpcUa.UserInterface.Services.DataServiceDlc";
    }
}
