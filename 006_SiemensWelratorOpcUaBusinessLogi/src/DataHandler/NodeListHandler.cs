using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    /// <summary>
	/// Business logic handler for a list of nodes.
	/// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", 
        Justification = "BusinessLogic and UI have to use the same class; UI wants to use it as fachklasse")]
    [SuppressMessage("ReSharper", "InconsistentlySynchronizedField")]
    internal class NodeListHandler : CommonInterfaceNodeListHandler
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">The name of the list handler.</param>
        /// <param name="coreObjectId">The id of the associated core object.</param>
        public NodeListHandler(String name, String coreObjectId = "") : base(coreObjectId)
        {
            // Only the name is set here, so no child rows are built; the overload that takes a
            // node fills them at construction.
            this.Name = name;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">The name of the list handler.</param>
        /// <param name="node">The node data for the list handler.</param>
        /// <param name="coreObjectId">The id of the associated core object.</param>
        public NodeListHandler(String name, IDataNode node, String coreObjectId = "") : base(coreObjectId)
        {
            this.Name = name;
            // Runs after Name is assigned, so the name is already set while the child rows are
            // being created.
            this.CreateChildRows(node);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Drops onto this list are always accepted; no check is made here on what is dropped.
        /// </summary>
        protected override bool DropAllowed()
        {
            return true;
        }
        #endregion

        #region Object methods

        // The ToString() method is used for the navigation object sorting, so don't change this method!
        /// <summary>
        /// Converts the value of this instance to a String.
        /// </summary>
        /// <returns>A string whose value is the same as this instance. If Value is null, the method returns String.Empty.</returns>
        public override String ToString()
        {
            // The sort order of navigation objects follows this value, so the list handler's name
            // decides where it appears.
            return this.Name;
        }

        #endregion
    }
}
