/*
 * Uploads OPC UA related data from a connected PLC or card reader slot into the offline project,
 * as one step of a larger load command. Init stores the connection and command and derives the
 * upload mode from the command's objects. Upload then collects online data blocks according to
 * that mode and deletes client interfaces whose databases are not among them. It then rebuilds
 * client interfaces from the stored DB properties, and finally uploads server interfaces when the
 * target's configuration enables it. The services fetched in PostAttach are used by all these
 * steps, so PostAttach has to run before Init and Upload.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.UploadService
{
	using System;
	using Siemens.Automation.CommonServices;
	using Siemens.Automation.DomainServices;
	using System.Collections.Generic;
	using Siemens.Automation.ObjectFrame;
	using System.Linq;
	using Siemens.Welrator.OpcUa.Model;
	using Siemens.Automation.DomainServices.FolderService;
	using Siemens.Automation.ObjectFrame.Extensions;
	using System.Globalization;
	using Siemens.Automation.ObjectFrame.Meta;
	using Siemens.Automation.DomainModel;
	using Siemens.Welrator.OpcUa.BusinessLogic.Base;
	using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;
	using Siemens.Welrator.Lang.Model.Blocks;
	using Siemens.Welrator.Lang.Model.ProgUnit;
	using Siemens.Welrator.HwConfiguration.Basics.Basics;
	using Siemens.Welrator.HwConfiguration.Model;
	using Siemens.Automation.DomainServices.ProgUnit;
	using Siemens.Automation.Basics.Extensions;
	using Siemens.Welrator.PlcLanguages.BlockLogic;
	using Siemens.Welrator.Lang.API.TypeSystem;

	/// <summary>
	/// Implements the IUpload interface (UPLOAD).
	/// </summary>
	internal class UploadService : Base.DlcBase, IUpload
	{
		/// <summary>
		/// Upload action enum
		/// </summary>
		internal enum UploadActionEnum
		{
			/// <summary>
			/// None
			/// </summary>
			None = 0x0,

			/// <summary>
			/// SW-Complete
			/// </summary>
			SwComplete = 0x1,

			/// <summary>
			/// SW-ProgramUnit
			/// </summary>
			SwProgramUnit = 0x2,

			/// <summary>
			/// Overwrite all blocks
			/// </summary>
			OverwriteBlocks = 0x3,

			/// <summary>
			/// Rename all blocks
			/// </summary>
			RenameBlocks = 0x4
		}

		#region private member

		/// <summary>
		/// Resolved in PostAttach; stays null if the OPC UA service DLC cannot be loaded, in which
		/// case the navigation and factory fields below are null as well.
		/// </summary>
		private IOpcUaService m_OpcUaService;
		private IObjectFrameNavigationService m_FrameNavigation;
		private ICoreObjectFactory m_CoreObjectFactory;
		private IOnlineService m_OnlineServices;
		private IEvvazaBasicsFacade m_EvvazaBasicsFacade;
		/// <summary>
		/// Recreated on each Init from the current connection; Upload uses it only when
		/// ResponsibleForServerInterfaceUpload returns true.
		/// </summary>
		private ServerUpload m_ServerUpload;

		#endregion

		#region private properties

		private ILoadConnection LoadConnection { get; set; }
		/// <summary>
		/// Set once per Init by InitializeUploadMode and read by FindOnlineBlocks to choose which
		/// units are searched.
		/// </summary>
		private UploadActionEnum UploadAction { get; set; }
		private ICommand LoadCommand { get; set; }
		private ICoreObject OnlineTarget { get { return LoadConnection.OnlineTarget; } }
		/// <summary>
		/// Loaded from the DLC manager on first access and cached afterwards.
		/// </summary>
		private IOnlineService OnlineService
		{
			get
			{
				if (m_OnlineServices == null)
				{
					m_OnlineServices = (IOnlineService)WorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.OnlineService");
				}
				return m_OnlineServices;
			}
		}
		/// <summary>
		/// Unlike OnlineService this is not cached: each access asks the DLC manager again, and the
		/// result is null if the loaded object is not an IFolderService.
		/// </summary>
		internal IFolderService IFolderService
		{
			get
			{
				return WorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.FolderService") as IFolderService;
			}
		}

		#endregion

		#region public properties

		public ILoadData LoadData { get; private set; }

		#endregion

		#region protected methods

		protected override void PostAttach()
		{
			m_OpcUaService = (WorkingContext.DlcManager.Load(
				"Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)
				?.GetService(typeof(IOpcUaService)) as IOpcUaService;
			m_FrameNavigation = m_OpcUaService?.ServiceFactory.GetService<IObjectFrameNavigationService>();
			m_CoreObjectFactory = m_OpcUaService?.ServiceFactory.GetService<ICoreObjectFactory>();
			// Loaded independently of the OPC UA service; ResponsibleForServerInterfaceUpload
			// treats a null facade as no server upload.
			m_EvvazaBasicsFacade = WorkingContext?.DlcManager?.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;
			base.PostAttach();
		}

		#endregion

		#region private methods

		/// <summary>
		/// Scans the command objects in order. The first device, controller target or card reader
		/// slot returns SwComplete at once, and the first TZ tag table or online UDT returns None
		/// at once. Units and program-units folders only set SwProgramUnit and the scan goes on.
		/// For example, [UnitData, DeviceData] yields SwComplete, but [UnitData,
		/// OnlineUserTypeData] yields None. A null list, an empty list or only unrelated objects
		/// give None.
		/// </summary>
		private UploadActionEnum InitializeUploadMode()
		{
			List<ICoreObject> objectsToUpload = GetLoadObjectsFromLoadCommand();
			if (objectsToUpload == null)
			{
				return UploadActionEnum.None;
			}

			UploadActionEnum result = UploadActionEnum.None;
			foreach (ICoreObject objectToTest in objectsToUpload)
			{
				if (objectToTest == null)
				{
					continue;
				}
				if (objectToTest.IsTypeOf(typeof(DeviceData)) || objectToTest.IsTypeOf(typeof(S7ControllerTargetData)) || objectToTest.IsTypeOf(typeof(CardReaderSlotData)))
				{
					return UploadActionEnum.SwComplete;
				}
				//skip TZ and OnlineUdt objects
				if (objectToTest.IsTypeOf(EAMTZTagTableData.FullName) ||
					objectToTest.IsTypeOf(OnlineUserTypeData.FullName))
				{
					return UploadActionEnum.None;
				}
				if (objectToTest.IsTypeOf(typeof(UnitData)) || IsSoftwareUnitsFolder(objectToTest))
				{
					result = UploadActionEnum.SwProgramUnit;
				}
			}
			return result;
		}

		/// <summary>
		/// True only for a folder whose core subtype is exactly "ProgramUnitsFolder".
		/// </summary>
		private static bool IsSoftwareUnitsFolder(ICoreObject objectToTest)
		{
			return objectToTest.IsTypeOf(FolderData.FullName) &&
				objectToTest.GetAttributeSet<ICoreAttributes>().Subtype == "ProgramUnitsFolder";
		}

		/// <summary>
		/// Returns null when the command has no CommandObjects argument or when that argument is
		/// not a List&lt;ICoreObject&gt;.
		/// </summary>
		private List<ICoreObject> GetLoadObjectsFromLoadCommand()
		{
			List<ICoreObject> objectsToUpload = null;
			if (LoadCommand.Arguments["CommandObjects"] != null)
			{
				objectsToUpload = LoadCommand.Arguments["CommandObjects"] as List<ICoreObject>;
			}
			return objectsToUpload;
		}

		#endregion

		#region IUpload Members

		/// <summary>
		/// Calculate expected upload size.
		/// </summary>
		/// <param name="id">Call Id</param>
		/// <returns>Uploaded bytes</returns>
		long IUpload.CalculateTotalUploadSize(int id)
		{
			// Always zero, matching CanCalculateTotalUploadSize, which reports that no size
			// calculation is supported.
			return 0L;
		}

		/// <summary>
		/// Checks whether the calculation of the total upload size is possible (inexpensive). 
		/// </summary>
		/// <param name="id">Call Id</param>
		/// <returns>Correct upload size calculation supported?</returns>
		bool IUpload.CanCalculateTotalUploadSize(int id)
		{
			return false;
		}

		/// <summary>
		/// Clean up the object.
		/// </summary>
		void IUpload.Dispose()
		{
		}

		/// <summary>
		/// Initialize the object.
		/// </summary>
		/// <param name="id">Call Id</param>
		/// <param name="command">Command</param>
		/// <param name="messagePathFactory">Message factory</param>
		/// <param name="loadMessageHeadline">Load headline</param>
		/// <param name="loadConnection">Online connection</param>
		/// <param name="domainServiceProcessState">Domain service process state</param>
		/// <param name="loadData">Load data</param>
		void IUpload.Init(int id, ICommand command, IMessagePathFactory messagePathFactory, 
			ILoadMessageHeadline loadMessageHeadline, ILoadConnection loadConnection, 
			IDomainServiceProcessState domainServiceProcessState, ILoadData loadData)
		{
			// LoadCommand must be assigned before InitializeUploadMode runs, because the mode is
			// derived from the command's objects.
			this.LoadConnection = loadConnection;
			this.LoadCommand = command;
			this.UploadAction = this.InitializeUploadMode();
			this.LoadData = loadData;
			m_ServerUpload = new ServerUpload(loadConnection, m_FrameNavigation, WorkingContext);
		}

		/// <summary>
		/// Performs actions after the upload.
		/// </summary>
		/// <param name="id">Call Id.</param>
		/// <returns>Success?</returns>
		bool IUpload.PostUploadAction(int id)
		{
			return true;
		}

		/// <summary>
		/// Uploads a set of module specific objects from the connected PLC.
		/// </summary>
		/// <param name="id">Call Id.</param>
		/// <returns>Success?</returns>
		bool IUpload.Upload(int id)
		{
			List<ICoreObject> uploadObjects = new List<ICoreObject>();
			// Falls back to the card reader slot when no online target exists; with neither, the
			// upload fails.
			ICoreObject target = this.OnlineTarget;
			if (target == null)
			{
				target = this.LoadConnection.CardReaderSlot;
				if (target == null)
				{
					return false;
				}
			}
			uploadObjects.AddRange(FindOnlineBlocks(target, OnlineDataBlockData.FullName));

			// Interfaces are cleared before regeneration so that only those backed by the uploaded
			// data blocks remain.
			ClearExistingClientInterfaces(uploadObjects);

			RegenerateInterfaces(uploadObjects, true);

			// When no online data blocks were found, command objects that are online UDTs get
			// their UDT links refreshed in the offline target instead.
			if (!uploadObjects.Any())
			{
				List<ICoreObject> blocksToUpdate = new List<ICoreObject>();
				var blocks = this.GetLoadObjectsFromLoadCommand() ?? new List<ICoreObject>();
				// Missing command objects are treated as an empty list.
				foreach (var coreBlock in blocks)
				{
					if (coreBlock.IsTypeOf(OnlineUserTypeData.FullName))
					{
						blocksToUpdate.Add(coreBlock);
					}
				}
				if (blocksToUpdate.Any())
				{
					this.m_OpcUaService.ServiceFactory.GetService<IOpcUaBlockService>().UpdateUdtLinks(LoadConnection.OfflineTarget, blocksToUpdate);
				}
			}

			// Succeeds without a server interface upload when the target does not enable it;
			// otherwise the result is that of ServerUpload.
			return !this.ResponsibleForServerInterfaceUpload() || this.m_ServerUpload.UploadServerInterfaces();
		}

		/// <summary>
		/// Clears all client interfaces that will be uploaded
		/// </summary>
		/// <param name="dataBlocks">List of data blocks that will be uploaded</param>
		private void ClearExistingClientInterfaces(List<ICoreObject> dataBlocks)
		{
			// An empty upload list deletes nothing, so existing interfaces are kept when no data
			// blocks were found.
			if (dataBlocks == null || !dataBlocks.Any())
			{
				return;
			}

			ICoreObject target = this.m_FrameNavigation.LookupCoreObject(LoadConnection.OfflineTarget.Id.ToString());
			if (target == null)
			{
				return;
			}

			ICoreObject client = m_FrameNavigation.GetOpcUaClientFolder(target);
			if (client == null)
			{
				return;
			}

			var children = client.GetChildren();
			// Walks from last to first so that deleting a child does not shift the entries not yet
			// visited.
			for (int i = children.Count - 1; i >= 0; i--)
			{
				var child = children[i];
				var expando = child?.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
				var configDbGuid = expando?.GetAttribute("ConfigDbGuid") as string;
				var storageId = expando?.GetAttribute("StorageDbGuid") as string;

				// Missing or empty GUID attributes leave the looked-up object null.
				var configDbCoreObj = string.IsNullOrEmpty(configDbGuid) ? null : m_FrameNavigation.LookupCoreObject(new Guid(configDbGuid));
				var storageDbCoreObj = string.IsNullOrEmpty(storageId) ? null : m_FrameNavigation.LookupCoreObject(new Guid(storageId));

				// Delete instances whose databases have no name match among the uploaded data blocks
				var matchingConfigDb = dataBlocks.FirstOrDefault(x => x.GetName() == configDbCoreObj?.GetName());
				var matchingStorageDb = dataBlocks.FirstOrDefault(x => x.GetName() == storageDbCoreObj?.GetName());
				// One matching DB is enough to keep the child and both of its DBs.
				if (matchingConfigDb == null && matchingStorageDb == null)
				{
					configDbCoreObj?.Delete();
					storageDbCoreObj?.Delete();
					child?.Delete();
				}
			}
		}

		/// <summary>
		/// Returns whether uploaded targeted object should contains the interface information within complex data
		/// </summary>
		private bool ResponsibleForServerInterfaceUpload()
		{
			// With a card reader slot and no online target, the offline target's configuration
			// decides; with neither, no server interface upload is needed.
			ICoreObject target = null;
			if (this.OnlineTarget == null)
			{
				if (this.LoadConnection.CardReaderSlot != null)
				{
					target = this.LoadConnection.OfflineTarget;
				}
				if (target == null)
				{
					return false;
				}
			}
			else
			{
				target = this.OnlineTarget;
			}

			IConfigBase configBase = this.m_EvvazaBasicsFacade?.GetConfigObject(target);
			if (configBase == null)
			{
				return false;
			}

			// A missing attribute reads as 0. The bit with value 4 decides: features 6 (binary
			// 110) gives true, features 3 (binary 011) gives false.
			int features = configBase.AttributeAccess.GetAnyAttribute<int>("OpcUaFeatures", default(AttributeAccessCode), 0);
			return (features & 0x04) != 0;
		}

		/// <summary>
		/// Recursively collects objects of the given block type below a folder. It descends into
		/// every linked object whose subtype contains "folder" in any letter case and adds each
		/// other object once. Objects without a subtype are skipped.
		/// </summary>
		private static void FindOnlineBlocksInOnlineFolder(ICoreObject parent, string onlineBlockDataType, ICollection<ICoreObject> uploadObjects)
		{
			if (parent == null || string.IsNullOrEmpty(onlineBlockDataType) || uploadObjects == null)
			{
				return;
			}

			using (ICoreObjectCollection linkedObjects = parent.GetLinkedObjects(FolderData.AggregatedElements, 
				new IObjectTypeInfo[] { parent.Context.Meta.GetObjectType(onlineBlockDataType), parent.Context.Meta.GetObjectType(FolderData.FullName) },
				GetLinkedObjectsFlags.HonorPredicateForLinks))
			{
				foreach (ICoreObject coreObject in linkedObjects)
				{
					/*
					 * Due to an unknown reason the online sub folders are not separated (concider sub type).
					 */
					ICoreAttributes coreAttributes = coreObject.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
					if (coreAttributes != null && !string.IsNullOrEmpty(coreAttributes.Subtype))
					{
						if (coreAttributes.Subtype.ToLower(CultureInfo.InvariantCulture).Contains("folder"))
						{
							FindOnlineBlocksInOnlineFolder(coreObject, onlineBlockDataType, uploadObjects);
						}
						else if (!uploadObjects.Contains(coreObject))
						{
							uploadObjects.Add(coreObject);
						}
					}
				}
			}
		}
		/// <summary>
		/// With a unit container, SwComplete takes all units from GetUnits(false). SwProgramUnit
		/// takes all units from GetUnits(true) when a program-units folder was in the command, and
		/// otherwise the units whose names match command objects. None takes no units. Only code
		/// elements of exactly the requested type are kept. Without a unit container, only
		/// SwComplete searches the target's appropriate folder for that type.
		/// </summary>
		private List<ICoreObject> FindOnlineBlocks(ICoreObject target, string onlineBlockDataType)
		{
			List<ICoreObject> uploadObjects = new List<ICoreObject>();

			if (string.IsNullOrEmpty(onlineBlockDataType))
			{
				return uploadObjects;
			}

			IUnitContainer unitContainer = null;
			if (target.TryGetService(out unitContainer))
			{
				List<IUnit> uploadUnits;
				switch (this.UploadAction)
				{
					case UploadActionEnum.SwComplete:
						uploadUnits = new List<IUnit>(unitContainer.GetUnits(false));
						break;
					case UploadActionEnum.SwProgramUnit:
						var objectsToUpload = GetLoadObjectsFromLoadCommand();

						if (objectsToUpload != null && objectsToUpload.Any(x => IsSoftwareUnitsFolder(x)))
						{						
							uploadUnits = new List<IUnit>(unitContainer.GetUnits(true));
							break;
						}

						IUnit unit = null;
						uploadUnits = new List<IUnit>();
						foreach (ICoreObject objectToTest in objectsToUpload)
						{
							unit = unitContainer.FindUnit(objectToTest.GetName());
							if (unit != null)
							{
								uploadUnits.Add(unit);
							}
						}
						break;
					default:
						uploadUnits = new List<IUnit>();
						break;
				}

				foreach (IUnit unitContainerUnit in uploadUnits)
				{
					var onlineBlocks = unitContainerUnit.GetCodeElements()
						.Select(uce => uce.GetService<ICoreObject>())
						.Where(co => co.GetObjectType().FullName == onlineBlockDataType);
					uploadObjects.AddRange(onlineBlocks);
				}
			}
			else if (this.UploadAction == UploadActionEnum.SwComplete)
			{
				FindOnlineBlocksInOnlineFolder(IFolderService.GetAppropriateFolder(target, onlineBlockDataType, false, true), onlineBlockDataType, uploadObjects);
			}

			return uploadObjects;
		}

		/// <summary>
		/// Looks up the offline counterpart of each online DB by name and groups them by
		/// InterfaceGuid, placing each under the configuration or storage slot according to
		/// IsConfigDb. It then restores one client interface per group that has a configuration DB.
		/// </summary>
		private void RegenerateInterfaces(List<ICoreObject> onlineDataBlocks, bool overwrite)
		{
			var onlineInfos = new Dictionary<string, OnlineInfo>();
			
			var blockService = this.m_OpcUaService.ServiceFactory.GetService<IOpcUaBlockService>();
			IBlockService plcLanguageBlockService = this.m_OpcUaService.ServiceFactory.GetService<IBlockService>();
			foreach (ICoreObject onlineDb in onlineDataBlocks)
			{
				ICoreObject offlineDb = plcLanguageBlockService.FindBlockByName(
					LoadConnection.OfflineTarget, BlockClass.BlkDb, onlineDb.GetName());
				Dictionary<string, string> onlineOpcUaInfos = blockService.ReadDbProperties(offlineDb);
				// Only blocks whose properties report store version "1" are taken; others, and
				// blocks without properties, are skipped.
				if (onlineOpcUaInfos == null || onlineOpcUaInfos.Count == 0 || onlineOpcUaInfos["StoreVersion"] != "1") // in case of others e.g. SCL engineered block.
				{
					continue;
				}

				var guidKey = onlineOpcUaInfos["InterfaceGuid"]; // key for client object
				if (string.IsNullOrEmpty(guidKey))
				{
					continue;
				}

				OnlineInfo dbInfo = null;
				// A config DB and a storage DB sharing a GUID end up in the same OnlineInfo; a
				// second DB of the same kind replaces the first.
				if (onlineInfos.ContainsKey(guidKey))
				{
					dbInfo = onlineInfos[guidKey];
				}
				else
				{
					dbInfo = new OnlineInfo();
					onlineInfos.Add(guidKey, dbInfo);
				}

				if (onlineOpcUaInfos.ContainsKey("IsConfigDb") && bool.Parse(onlineOpcUaInfos["IsConfigDb"]))
				{
					dbInfo.ConfigurationDBProperties = onlineOpcUaInfos;
					dbInfo.IsConfigurationDbOnline = true;
					dbInfo.ConfigurationDb = offlineDb;
				}
				else
				{
					dbInfo.StorageDbProperties = onlineOpcUaInfos;
					dbInfo.IsStorageDbOnline = true;
					dbInfo.StorageDb = offlineDb;
				}
			}

			// Regenerate interfaces from online
			foreach (var onlKvp in onlineInfos)
			{
				ICoreObject lookedUpClientInterface = null;
				// Groups with only a storage DB are skipped, since the interface name comes from
				// the configuration DB properties.
				if (onlKvp.Value?.ConfigurationDb != null)
				{
					if (onlKvp.Value?.ConfigurationDBProperties != null)
					{
						// find or create reference & client interface
						ICoreObject referenceFolder = this.m_FrameNavigation.LookupClientConfigurationFolder(LoadConnection.OfflineTarget.Id.ToString());
						if (referenceFolder != null)
						{
							lookedUpClientInterface = this.FindOrCreateClientInterfaceObject(referenceFolder, onlKvp.Value.ConfigurationDBProperties["InterfaceName"]);
						}
					}
				}

				if (lookedUpClientInterface == null)
				{
					continue;
				}
				// The first failed restore, or a missing block service, ends the method and leaves
				// later groups unrestored.
				if (blockService == null || !blockService.ClientInterfaceRestore(this.m_CoreObjectFactory, lookedUpClientInterface, onlKvp.Value.ConfigurationDb, onlKvp.Value.StorageDb))
				{
					return;
				}
			}
		}

		/// <summary>
		/// Reuses a child with the given name after resetting its list containers, or else creates
		/// a new client configuration object under the folder.
		/// </summary>
		private ICoreObject FindOrCreateClientInterfaceObject(ICoreObject clientFolder, string name)
		{
			ICoreObject existingChild = clientFolder.GetChildren()?.ToArray()?.ToList().FirstOrDefault(x => x.GetName() == name);
			if (existingChild != null)
			{
				// Touch element for change tracking
				string oldSubtype = existingChild.GetSubType();
				existingChild.SetSubType("TEMP");
				existingChild.SetSubType(oldSubtype);
				this.m_CoreObjectFactory.ResetListsContainers(clientFolder, existingChild);
				return existingChild;
			}
			return this.m_CoreObjectFactory.CreateOpcUaClientConfigurationData(clientFolder, name);
		}

		/// <summary>
		/// Holds the configuration DB and the storage DB, with their properties, that share one
		/// InterfaceGuid.
		/// </summary>
		private class OnlineInfo
		{
			internal bool DoesInterfaceExists { get; set; }
			internal Dictionary<string, string> StorageDbProperties { get; set; }
			internal ICoreObject StorageDb { get; set; }
			internal bool IsStorageDbOnline { get; set; }

			internal Dictionary<string, string> ConfigurationDBProperties { get; set; }
			internal ICoreObject ConfigurationDb { get; set; }
			internal bool IsConfigurationDbOnline { get; set; }
		}

		#endregion
	}
}
