/*
 * Base for the OPC UA property editors, which draw a small icon and text. GetPaintValueSupported
 * returns true so that the PaintValue override of each subclass is called. Text starts at x 20,
 * leaving room for an icon drawn at x 2.
 */
using System.ComponentModel;
using System.Drawing.Design;

using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    internal abstract class OpcUaTypeEditor : UITypeEditorBase
    {
        internal const int IconX = 2;
        internal const int IconY = 0;
        internal const int TextX = 20;
        internal const int TextY = 0;

        internal IClientInterfaceListsHandler Handler;

        protected override void PerformCleanUp()
        {
        }
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
