/*
 * Supplies the placeholder text of a grid's empty row: it forwards the proxy settings to the base
 * adapter proxy and builds the displayed text from a resource id and a resource type.
 */
using System;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel
{
	internal class EmtpyRowPropertyAdapterMainProxy : AbstractEmptyRowPropertyAdapterProxy
	{
		readonly string m_ResourceId;
		readonly Type m_TypeOfResource;
			
		/// <summary>
		/// The base constructor takes supportCoreObject before showPropertyName, the reverse of the
		/// order this constructor declares them in.
		/// </summary>
		public EmtpyRowPropertyAdapterMainProxy(string proxyPropertyName, bool showPropertyName, bool supportCoreObject, string resourceId, Type typeOfResource) :
			base(proxyPropertyName, supportCoreObject, showPropertyName)
		{
			m_ResourceId = resourceId;
			m_TypeOfResource = typeOfResource;
		}

		/// <summary>
		/// A new multi-language string is built on each call from the stored resource id and type.
		/// </summary>
		protected override MultiLanguageString GetEmptyRowText()
		{
			return new MultiLanguageString(m_ResourceId, m_TypeOfResource);
		}
	}
}
