/*
 * Declares a DLC whose identifier is its full type name; as a service provider it returns null for
 * every requested service type.
 */
using System;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class OpcUaClipboardDlc : DlcBase, IServiceProvider
    {
        /// <summary>
        /// Id of this Dynamic Link Component.
        /// </summary>
        public static string DlcId { get; } = typeof(OpcUaClipboardDlc).ToString();

        #region IServiceProvider Members

        public object GetService(Type serviceType)
        {
            object service = null;
            return service;
        }
        #endregion
    }
}
