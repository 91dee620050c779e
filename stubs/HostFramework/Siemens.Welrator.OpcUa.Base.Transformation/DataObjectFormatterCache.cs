// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    /// <summary>
    /// The formatter cache of a data object (a drag's or the clipboard's): its formatter reads the objects the data
    /// object holds in the clipboard's format; a data object without that format holds no clipboard objects.
    /// </summary>
    public sealed class DataObjectFormatterCache : IFormatterCache, Siemens.Automation.UI.Controls.Grid.IClipboardFormatterCache
    {
        /// <summary>The format under which a data object holds the clipboard's objects (a list).</summary>
        public static readonly string Format = typeof(ClipboardFormatter).FullName;

        private readonly IDataObject m_DataObject;

        public DataObjectFormatterCache(IDataObject dataObject)
        {
            m_DataObject = dataObject;
        }

        public dynamic GetReadOnlyFormatter(params object[] args)
        {
            var objects = m_DataObject != null && m_DataObject.GetDataPresent(Format) ? m_DataObject.GetData(Format) as List<object> : null;
            return objects == null ? null : new ClipboardFormatter(objects);
        }
    }
}
