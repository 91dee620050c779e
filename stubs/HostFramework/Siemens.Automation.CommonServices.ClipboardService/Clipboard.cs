// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices.ClipboardService
{
    /// <summary>The clipboard service DLC (Siemens.Automation.CommonServices.ClipboardService.Clipboard).</summary>
    public class Clipboard : StandInDlc, IClipboardService
    {

        /// <summary>A formatter cache reading the clipboard objects a data object holds.</summary>
        public Siemens.Welrator.OpcUa.Base.Transformation.DataObjectFormatterCache CreateFormatterCache(System.Windows.Forms.IDataObject dataObject)
        {
            return new Siemens.Welrator.OpcUa.Base.Transformation.DataObjectFormatterCache(dataObject);
        }
    }
}
