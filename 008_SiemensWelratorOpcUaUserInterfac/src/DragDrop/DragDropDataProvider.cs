/*
 * Collects arbitrary objects, such as selected grid rows, into a list for drag-and-drop or
 * clipboard transfer. It identifies itself to the clipboard service through a resolver id and its
 * own full type name.
 */
using System.Collections.Generic;
using System.Xml;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Welrator.OpcUa.UserInterface.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.DragDrop
{
	class DragDropDataProvider : IDragDropDataProvider, IClipboardFormattable
	{
		private readonly List<object> m_Data = [];

		public DragDropDataProvider()
		{
		}

		public DragDropDataProvider(IEnumerable<object> selectedRows)
		{
			foreach (var dat in selectedRows) Add(dat);
		}

		public void Add(object data)
		{
			m_Data.Add(data);
		}

		/// <summary>
		/// Returns the internal list itself rather than a copy, so changes a caller makes alter
		/// this provider's contents.
		/// </summary>
		public List<object> Read()
		{
			return m_Data;
		}

		public void Render(XmlWriter objectDescription)
		{
		}

		public string ObjectResolver => DragDropDataProviderResolverDlc.DlcId;

		public string Type => typeof(DragDropDataProvider).FullName;
	}
}
