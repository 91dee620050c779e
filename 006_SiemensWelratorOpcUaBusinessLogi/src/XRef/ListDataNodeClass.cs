using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.XRef.Data;
using Siemens.Automation.XRef.ExtensionContract.XRefSupport;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.XRef
{
    /// <summary>
    ///     Represents an OPC UA list data node for XRef.
    /// </summary>
    [XRefObjectTypeMapping("ListDataNodeClass", typeof(OpcUAObjectType))]
    [BrowsableTypeMapping("Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel.OpcUaSimaticGridRow")]
    internal class ListDataNodeClass : IXRefSupport, IServiceProvider
    {
        private readonly IDlcManager m_DlcManager;
        private IDisplayInformation m_DisplayInformation;

        /// <summary>
        ///    Initializes a new instance of the <see cref="ListDataNodeClass"/>.
        /// </summary>
        /// <param name="dlcManager"></param>
        public ListDataNodeClass(IDlcManager dlcManager)
        {
            // The manager is only stored. No member of this class reads it.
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

            // The id comes from the node's IDataNode service. A browsable without one fails the
            // check below.
            string configurationObjectId = browsable.GetService<IDataNode>()?.CorrespondingConfigurationObjectId;
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                // The exception message is the literal text "configurationObjectId", not a
                // parameter name.
                throw new ArgumentException("configurationObjectId");
            }

            // Any missing link in this service chain yields null, which is reported as an
            // ArgumentException below.
            var coreObject = browsable.GetService<IServiceProvider>()
                ?.GetService<IObjectFrameNavigationService>()
                ?.LookupCoreObject(configurationObjectId);

            if (coreObject == null)
            {
                throw new ArgumentException("serverInterface");
            }

            // The return value is discarded, so this call has no effect on the hierarchy object.
            coreObject.GetParent();

            // The core object serves as both scope and primary object, and no node id is passed,
            // so GetSubObject returns Binary.Empty.
            var xRefListNodeHierarchyObject = new ListDataNodeXRefHierarchyObject((XRefObjectType)OpcUAObjectType.ListDataNodeClass, coreObject, coreObject, null);
            // Display information is cached in a field. Each call overwrites it, so it reflects
            // only the latest browsable.
            m_DisplayInformation = new XRefListNodeDisplayInformation(coreObject);
            return xRefListNodeHierarchyObject;
        }

        /// <summary>
        /// Gets the detailed information associated with the element identified by a hierarchy object.
        /// </summary>
        /// <param name="source">IXRefHierarchyObject object which is source of the relation.</param>
        /// <param name="sourceDetails">Details from the source of the relation (e.g. source port of a reference)</param>
        /// <returns>IDetailedDisplayInformation that specifies how the referencing element should be displayed in specific cases. Never null.</returns>
        public IDetailedDisplayInformation GetDisplayInformation(IXRefHierarchyObject source, ReferenceInfo sourceDetails)
        {
            // Neither argument is checked here, and sourceDetails is not used.
            return new XRefListNodeDetailedDisplayInformation(source);
        }

        /// <summary>
        /// Gets displayable information for the element identified by a hierarchy object.
        /// </summary>
        /// <param name="hierarchyObject">The hierarchy object. May not be null.</param>
        /// <returns>Object that specifies how the element should be displayed in specific situations. May be null in case no display information can be evaluated for this hierarchy object.</returns>
        public IDisplayInformation GetDisplayInformation(IXRefHierarchyObject hierarchyObject)
        {
            if (hierarchyObject == null)
            {
                return null;
            }

            return new XRefListNodeDisplayInformation(hierarchyObject);
        }

        /// <summary>
        /// This implementation just returns the object itself for the valid service interfaces.
        /// </summary>
        /// <param name="serviceType">The type of the service object to be returned. Must not be null.</param>
        /// <returns>Instance of service object or null on unrecognized types.</returns>
        public object GetService(Type serviceType)
        {
            // Only IXRefSupport returns this instance. Validation and result matching get a new
            // object on every request.
            if (serviceType == typeof(IXRefSupport))
            {
                return this;
            }
            if (serviceType == typeof(IXRefCustomObjectValidation))
            {
                return new XRefListNodeCustomValidation();
            }
            if (serviceType == typeof(IXRefResultMatching))
            {
                return new XRefListNodeResultMatching();
            }
            return null;
        }
    }
}
