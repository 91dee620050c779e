/*
 * Specializes the shared column support for the read/write list grid by inheriting all of its
 * behaviour and replacing only the cell description factory.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.ReadWriteListSupport
{
    internal class OpcUaReaderWriterColumnSupport : OpcUaCommonColumnSupport
    {
        /// <summary>
        /// Hands both arguments unchanged to the base class; this subclass keeps no state of its
        /// own.
        /// </summary>
        public OpcUaReaderWriterColumnSupport(IBrowsable rootObjectsParent, IGenericBrowser genericBrowser) : base(rootObjectsParent, genericBrowser)
        {}

        public override ICellDescriptionFactory CreateDescriptionFactory()
        {
            // Each call builds a new factory, so callers never share an instance.
            return new ReadWriteListDescriptionFactory();
        }
    }
}
