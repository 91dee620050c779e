/*
 * Grid collection of the SIMATIC interface editor whose proxy rows are OpcUaSimaticGridRowProxy
 * instances bound to the host.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Collection;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel
{
    /// <summary>
    /// Defines the data model for the simatic interface editor.
    /// </summary>
    internal class SimaticGridCollection : CommonGridCollection
    {
        public SimaticGridCollection(IBrowsable host) : base(host)
        {
        }

        /// <summary>
        /// The parameters are ignored. Every proxy is built for the host and this collection with
        /// the default empty-row text.
        /// </summary>
        protected override object CreateProxyRow(params object[] parameters)
        {
            return new OpcUaSimaticGridRowProxy(Host, this);
        }
    }
}
