using System;
using System.Collections.Generic;
using System.IO;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UpdateStrategy.Interfaces;
using Siemens.Welrator.PlcLanguages.DataModelExtension;
using Siemens.Welrator.Lang.Model;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataBagPlugin
{
	internal sealed class ClientInterfaceDataBagFactory : ExtensionDataBagPluginFactory
	{
		protected override IExtensionDataBagPlugin CreateInstance(IExtensionDataBag dataBag,
																  IExtensionDataBagHostServices hostServices)
		{
			return new ClientInterfaceDataBagPlugin(dataBag, hostServices);
		}
	}

	internal sealed class ClientInterfaceDataBagPlugin : ExtensionDataBagPluginBase
	{
		/// <summary>
		/// Bags are recognised as belonging to this plugin by this id, so changing it would orphan
		/// bags that are already stored.
		/// </summary>
		internal static readonly Guid s_PluginId = new Guid("A5E26177-348E-48F8-A276-12080257AE60");
		internal static readonly string s_ClientPackage = "OPCUA-ClientInterfaceDataBagPlugin";
		
		internal ClientInterfaceDataBagPlugin(IExtensionDataBag dataBag, IExtensionDataBagHostServices hostServices) :
			base(dataBag, hostServices)
		{
			if (dataBag == null)
			{
				throw new ArgumentNullException("dataBag", "The argument must not be null");
			}
		}

		#region data bag management

		/// <summary>
		/// Creates a new client interface DataBag and saves the stream into it if it is readable
		/// </summary>
		/// <param name="configDbCoreObject">CoreObject to create the databag at</param>
		/// <param name="bagName">Name of the databag</param>
		/// <param name="savestream">Stream to be saved into the databag</param>
		/// <returns>the created databag, or null if the stream is not readable</returns>
		internal static IExtensionDataBag CreateDataBag(ICoreObject configDbCoreObject, string bagName,
													   Stream savestream)
		{
			// A null or unreadable stream creates no bag at all and returns null.
			if (savestream != null && savestream.CanRead)
			{
				IServiceProvider serviceProvider = configDbCoreObject as IServiceProvider;
				IDataBagsContainerHost dataBagHost = serviceProvider?.GetService<IDataBagsContainerHost>();
				// Any null in this chain, from a non-provider object to a missing host or a failed
				// create, makes the result null without throwing.
				var databag = dataBagHost?.CreateDataBag(s_PluginId, bagName, s_ClientPackage);
				var databagPlugin = databag?.PluginInstance as ClientInterfaceDataBagPlugin;
				if (databagPlugin != null)
				{
					// Copies from the stream's current position to its end; the caller decides
					// where that position is.
					databagPlugin.SaveDataContainer(savestream);
				}

			// The bag is returned even when its plugin instance is not of this type, in which case
			// no data was written.
			return databag;
			}
			return null;
		}

		/// <summary>
		/// Locates the extension databag with the given name and if found returns its content as stream
		/// </summary>
		/// <param name="dbCoreObject">CoreObject to search the databag at</param>
		/// <param name="bagName">Name of the databag</param>
		/// <param name="readStream">Stream with the databag's content</param>
		/// <returns>true if data bag found</returns>
		internal static bool ReadDataBag(ICoreObject dbCoreObject, string bagName, out Stream readStream)
		{
			IServiceProvider serviceProvider = dbCoreObject as IServiceProvider;
			IDataBagsContainerHost dataBagHost = serviceProvider?.GetService<IDataBagsContainerHost>();

			// Matches on both the plugin id and the bag name; when names repeat, the first match
			// in host order is returned.
			var databag = FindInterfaceDataBags(dataBagHost, bagName);
			var databagPlugin = databag?.PluginInstance as ClientInterfaceDataBagPlugin;
			readStream = databagPlugin?.GetStream();
			// The caller owns the returned stream and is responsible for disposing it.
			return readStream != null;
		}

		private static IDataBagsContainerHost GetDataBagHost(ICoreObject configDbCoreObject)
		{
			IServiceProvider serviceProvider = configDbCoreObject as IServiceProvider;
			IDataBagsContainerHost dataBagsHost = serviceProvider?.GetService<IDataBagsContainerHost>();
			return dataBagsHost;
		}

		/// <summary>
		/// Returns all extension databags that are owned by this plugin
		/// </summary>
		/// <param name="dataBagsHost">Host to be used</param>
		/// <returns>list of extension databags</returns>
		private static List<IExtensionDataBag> ClientInterfaceDataBags(IDataBagsContainerHost dataBagsHost)
		{
			List<IExtensionDataBag> list = new List<IExtensionDataBag>();

			if (dataBagsHost != null)
			{
				foreach (IExtensionDataBag dataBag in dataBagsHost.DataBags)
				{
					// Bags that belong to other plugins on the same host are left out.
					if (dataBag.PluginId == s_PluginId)
					{
						list.Add(dataBag);
					}
				}
			}

			return list;
		}

		private static IExtensionDataBag FindInterfaceDataBags(IDataBagsContainerHost dataBagsHost, string dataBagName)
		{
			if (dataBagsHost != null)
			{
				foreach (IExtensionDataBag dataBag in dataBagsHost.DataBags)
				{
					if (dataBag.PluginId == s_PluginId && dataBag.PluginName == dataBagName)
					{
						return dataBag;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Removes all databags that are owned by this plugin
		/// </summary>
		/// <param name="configDbCoreObject">Object to search databags at</param>
		internal static void RemoveAllDataBags(ICoreObject configDbCoreObject)
		{
			IDataBagsContainerHost dataBagHost = GetDataBagHost(configDbCoreObject);

			// Collected into a separate list first, so that deleting does not change the host
			// collection while it is being enumerated.
			IList<IExtensionDataBag> list = ClientInterfaceDataBags(dataBagHost);
			foreach (IExtensionDataBag databag in list)
			{
				// If the object has no host, the list is empty and this line is never reached.
				dataBagHost.DeleteDataBag(databag);
			}
		}

		/// <summary>
		/// Returns a list of all extension databags of this plugin at given object
		/// </summary>
		/// <param name="configDbCoreObject">CoreObject to search the databags at</param>
		/// <returns>list of databags</returns>
		internal static List<IExtensionDataBag> DataBags(ICoreObject configDbCoreObject)
		{
			IDataBagsContainerHost dataBagHost = GetDataBagHost(configDbCoreObject);
			return ClientInterfaceDataBags(dataBagHost);
		}
		#endregion

		internal void SaveDataContainer(Stream saveStream)
		{
			IExtensionDataBagFullAccess access = GetHostService<IExtensionDataBagFullAccess>();
			CoreBlob blob = access.Data;
			// Writes the stream into the current blob and then assigns the blob back; the
			// reassignment is what stores the new content in the bag.
			using (var blobStream = blob.GetStream(BlobMode.Standard, FileAccess.Write))
			{
				saveStream.CopyTo(blobStream);
			}
			access.Data = blob;
		}
		
		internal Stream GetStream()
		{
			// Returns null when the access service or its data is missing.
			return GetHostService<IExtensionDataBagFullAccess>()?.Data?.GetStream(BlobMode.Standard,FileAccess.Read);
		}
	}
}
