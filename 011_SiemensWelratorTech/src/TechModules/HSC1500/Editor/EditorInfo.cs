/*
 * Describes one editor opened on a core object. The constructor reads the object's major version
 * and, through an offline domain object, fetches the nested property container named after the
 * editor: "Configuration" reads "ConfigurationProperties". The view IDs depend on the editor name
 * and, for Configuration, on that version. The offline and online property containers are looked
 * up from the stored container on each access. Dispose releases the offline domain object the
 * container was obtained from.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.TmBase.Editor;
using Siemens.Welrator.Tech.TmBase.Spl;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
	internal class EditorInfo : IEditorInfo
	{
		private readonly int m_Version;
		private readonly string m_EditorName;
		private readonly OfflineDomainObject m_OfflineDomainObject;
		private readonly IPropertyContainer m_Properties;

		public EditorInfo(ICoreObject coreObject, string editorName, bool canModifyOfflineData)
		{
			m_EditorName = editorName;
			CanModifyOfflineData = canModifyOfflineData;
			 m_Version = TfBlock.GetMajorVersion(coreObject);

			// Kept in a field rather than a local so that Dispose can release it once the editor
			// is done.
			m_OfflineDomainObject = new OfflineDomainObject { CoreObject = coreObject };
			var offlineProperties = (IPropertyContainer)m_OfflineDomainObject.GetService(typeof(IPropertyContainer));
			m_Properties = (IPropertyContainer)offlineProperties[m_EditorName + "Properties"].PropertyValue;
		}

		/// <summary>
		/// Each short ID gets the editor namespace prefix, so "MeasurementView" becomes
		/// "Siemens.Welrator.Tech.TechModules.HSC1500.Editor.MeasurementView".
		/// </summary>
		public IEnumerable<string> ViewIDs => ViewIDsWithoutEditorPrefix.Select(p => "Siemens.Welrator.Tech.TechModules.HSC1500.Editor." + p);

		private IEnumerable<string> ViewIDsWithoutEditorPrefix
		{
			get
			{
				// An editor name matching none of the cases yields an empty sequence.
				switch (m_EditorName)
				{
					case "Configuration":
						yield return "HardwareInterfaceView";
						yield return "CounterBehaviorView";
						yield return "CounterInputsView";
						yield return "BehaviorDI0View";
						yield return "BehaviorDI1View";
						yield return "BehaviorDI2View";
						// Below version 3 there are two output views plus a hysteresis view, so
						// Configuration yields 10 IDs; from version 3 it gets the _V3 output views
						// and no hysteresis view, giving 9.
						if (m_Version < 3)
						{
							yield return "BehaviorDQ0View";
							yield return "BehaviorDQ1View";
							yield return "HysteresisView";
						}
						else
						{
							yield return "BehaviorDQ0View_V3";
							yield return "BehaviorDQ1View_V3";
						}
						yield return "MeasurementView";
						break;
					case "Commissioning":
						yield return "CommissioningStatusView";
						break;
					case "Diagnostics":
						yield return "DiagnosticsStatusView";
						break;
				}
			}
		}

		/// <summary>
		/// The "as" cast returns null when the stored value is not a property container.
		/// </summary>
		public IPropertyContainer OfflineProperties => m_Properties["OfflineProperties"].PropertyValue as IPropertyContainer;

		public IPropertyContainer OnlineProperties => m_Properties["OnlineProperties"].PropertyValue as IPropertyContainer;

		public void Dispose()
		{
			m_OfflineDomainObject.Dispose();
		}

		public bool CanModifyOfflineData { get; }
	}
}
