using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.XRef.Data;
using Siemens.Automation.XRef.ExtensionContract.XRefSupport;
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.XRef
{
    /// <summary>
    ///     Represents an OPC UA interface model for XRef.
    /// </summary>
    [XRefObjectTypeMapping("ServerInterfaceClass", typeof(OpcUAObjectType))]
    [BrowsableTypeMapping("Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData.OpcUa.ServerConfiguration")]
    [BrowsableTypeMapping("Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData.OpcUa.WelratorInterface")]
    [BrowsableTypeMapping("Siemens.Welrator.OpcUa.Model.OpcUaServerConfigurationData.OpcUa.ReferenceNamespace")]
    internal class ServerInterfaceClass : IXRefSupport
    {
        /// <summary>
        /// Stored but never read by this class.
        /// </summary>
        private readonly IDlcManager m_DlcManager;

        /// <summary>
        ///    Initializes a new instance of the <see cref="ServerInterfaceClass"/>.
        /// </summary>
        /// <param name="dlcManager"></param>
        public ServerInterfaceClass(IDlcManager dlcManager)
        {
            m_DlcManager = dlcManager;
        }

        /// <summary>
        /// Gets the hierarchy object in which the given browsable element is referenced.
        /// </summary>
        /// <param name="browsable">Browsable object for which the IXRefHierarchyObject is to be generated. May not be null.</param>
        /// <returns>The hierarchy object for given browsable. Never null.</returns>
        public IXRefHierarchyObject GetXRefHierarchyObject(IBrowsable browsable)
        {
            if (browsable == null)
            {
                throw new ArgumentNullException(nameof(browsable));
            }

            // A browsable without an ICoreObject yields null, despite the doc comment saying the
            // result is never null.
            var coreObject = browsable.GetService<ICoreObject>();
            if (coreObject == null)
            {
                return null;
            }
            // The parent becomes the scope, so references are grouped under the object that
            // contains the interface.
            var scopeObject = coreObject.GetParent();
            return new ServerInterfaceXRefHierarchyObject((XRefObjectType)OpcUAObjectType.ServerInterfaceClass, scopeObject,
                                                          coreObject);
        }

        /// <summary>
        /// Gets the detailed information associated with the element identified by a hierarchy object.
        /// </summary>
        /// <param name="source">IXRefHierarchyObject object which is source of the relation.</param>
        /// <param name="sourceDetails">Details from the source of the relation (e.g. source port of a reference)</param>
        /// <returns>IDetailedDisplayInformation that specifies how the referencing element should be displayed in specific cases. May be null, in case no detail display information can be evaluated for this hierarchy object.</returns>
        public IDetailedDisplayInformation GetDisplayInformation(IXRefHierarchyObject source, ReferenceInfo sourceDetails)
        {
            // No detailed display information is provided for server interface references.
            return null;
        }

        /// <summary>
        /// Gets displayable information for the element identified by a hierarchy object.
        /// </summary>
        /// <param name="hierarchyObject">The hierarchy object. May not be null.</param>
        /// <returns>Object that specifies how the element should be displayed in specific situations. May be null in case no display information can be evaluated for this hierarchy object.</returns>
        public IDisplayInformation GetDisplayInformation(IXRefHierarchyObject hierarchyObject)
        {
            // A null hierarchyObject throws NullReferenceException here.
            return new XRefServerInterfaceClassDisplayInformation(hierarchyObject.GetPrimaryObject());
        }
    }
}
