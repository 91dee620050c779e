namespace Siemens.Welrator.Evvaza.Communications.OUCWizard
{
	using System;
	using Siemens.Welrator.Lang.Common;
	using System.ComponentModel;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;

	using Siemens.Automation.Basics;
	using Siemens.Automation.Basics.DataBinding;
	using Siemens.Automation.ObjectFrame;
	using Siemens.Automation.ObjectFrame.Events;
	using Siemens.Welrator.HwConfiguration.Basics.Basics;
	using Siemens.Welrator.Evvaza.Communications._Enums;
	using Siemens.Welrator.Evvaza.Communications._Interfaces;
	using Siemens.Welrator.Evvaza.Communications.WizardBase;

	/// <summary>
	/// Class to manage common functionality for wizards.
	/// </summary>
	internal class OUCBlockService : WizardBlockService
	{
		/// <summary>
		/// The reason passed on refreshing the property adapters after a block modification.
		/// </summary>
		private const PropertyChangedReason BlockModifiedRefreshReason = (PropertyChangedReason)4;

		#region constructors

		/// <summary>
		/// Initializes a new instance of the OUCBlockService class.
		/// </summary>
		/// <param name="workingContext">The working context.</param>
		/// <param name="service">The service.</param>
		internal OUCBlockService(Siemens.Automation.Basics.IWorkingContext workingContext, object service)
			: base(workingContext, service)
		{
		}

		#endregion

		#region public methods

		/// <summary>
		/// Creates the remote Udt.
		/// </summary>
		/// <returns>the core object uC.</returns>
		public override ICoreObject CreateRemoteUdtDb()
		{
			ICoreObject remoteTargetObject = this.Service.RemoteTarget.Target;
			// No partner block is created while an undo is in progress. The block would otherwise
			// be recreated out of step with the undo.
			if (remoteTargetObject == null || this.Service.Utilities.IsUndoContext(this.Service.WorkingContext))
			{
				return null;
			}

			string dbName = this.CreateUdtDbName(remoteTargetObject);
			// The free id is taken before the block is created, so the new block is not counted as
			// using it.
			int nextConnectionIdRemote = WizardUtilities.GetNextFreeId(this.Service.SettingsService.DefaultConnectionId, remoteTargetObject, this);

			ICoreObject folderLocal = this.Service.Utilities.FolderForDBbyTarget(remoteTargetObject);

			this.Service.InitRemoteDataObject(this.CreateAndCopyUdt(remoteTargetObject, folderLocal, dbName, string.Empty));
			if (this.Service.RemoteUdt != null)
			{
				// The partner block created here is kept, not removed automatically.
				WizardUtilities.SetAutoDeleteDb(this.Service.RemoteUdt, false);
			}

			if (this.Service?.EditorSupport != null)
			{
				IWizardPropertyAdapterBase propertyAdapterConnectionIdRemote = this.Service.GetDictionaryPropertyAdapter("TechFunc.ConnectionIDPartner");
				this.Service.EditorSupport.ConnectorService?.PropertyAdapterHandler.SetConnectionIdRemote(propertyAdapterConnectionIdRemote, nextConnectionIdRemote.ToString(System.Globalization.CultureInfo.InvariantCulture));

				// set new local_device_id
				IWizardDataObject dataObjectRemote = this.Service.EditorSupport.DataContainer.DataObjectRemote;
				if (dataObjectRemote != null)
				{
					byte value = WizardBlockService.GetDeviceId(this.Service, false);

					object tempObject = dataObjectRemote.GetValue("local_device_id");
					if (tempObject != null)
					{
						// local_device_id is written only when it differs, to avoid needless
						// modification events. When the value is absent it is left unset.
						if (!((byte)tempObject ).Equals(value))
						{
							dataObjectRemote.SetValue("local_device_id", value);
						}
					}
				}
			}

			// Partner fields follow the local settings last, overriding the defaults that creation
			// applied.
			this.UpdateRemoteDataObjectValues();

			return this.Service.RemoteUdt;
		}

		/// <summary>
		/// Creates the remote Udt.
		/// </summary>
		/// <param name="name">The name of the UDT.</param>
		/// <returns>the core object ud.</returns>
		internal override ICoreObject CreateRemoteUdtDb(string name)
		{
			if (string.IsNullOrEmpty(name) || this.Service.Utilities.IsUndoContext(this.Service.WorkingContext))
			{
				return null;
			}

			ICoreObject remoteTarget = this.Service.RemoteTarget.Target;
			if (remoteTarget == null)
			{
				return null;
			}

			// An existing partner block of this name is reused as is. Only a new block gets
			// initial values.
			ICoreObject remoteDb = this.TryToGetUdt(remoteTarget, name);
			if (remoteDb != null)
			{
				this.Service.InitRemoteDataObject(remoteDb);
			}
			else
			{
				// if not exist remote DB of userdatatype then create new
				ICoreObject remoteFolder = this.Service.Utilities.FolderForDBbyTarget(remoteTarget);
				if (remoteFolder == null)
				{
					return null;
				}

				// create DB structure
				remoteDb = this.CreateAndCopyUdt(remoteTarget, remoteFolder, name, string.Empty);
				if (remoteDb == null)
				{
					return null;
				}

				// reset all values and get remote interface coreobject
				if (this.Service.EditorSupport.DataContainer.DataObjectRemote == null)
				{
					this.Service.InitRemoteDataObject(remoteDb);
					this.SetDataObjectInitialValues(this.Service.EditorSupport.DataContainer.DataObjectRemote);
				}

				// The partner id is captured before the data object is fetched again. The second
				// InitRemoteDataObject and SetDataObjectInitialValues reset it, and it is restored
				// only when it is non-zero.
				ushort connectionId = (ushort)this.Service.EditorSupport.DataContainer.DataObjectRemote.GetValue("id");

				// fetch the object again to have a proper remote object
				this.Service.InitRemoteDataObject(remoteDb);

				// set values to remote DataObject
				this.SetDataObjectInitialValues(this.Service.EditorSupport.DataContainer.DataObjectRemote);

				if (connectionId > 0)
				{
					this.Service.EditorSupport.DataContainer.DataObjectRemote.SetValue<ushort>("id", connectionId);
				}
			}

			this.UpdateRemoteDataObjectValues();
			return this.Service.RemoteUdt;
		}

		/// <summary>
		/// Updates the remote data object values.
		/// </summary>
		public override void UpdateRemoteDataObjectValues()
		{
			if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null || this.Service.EditorSupport.DataContainer.DataObjectRemote == null)
			{
				return;
			}

			IWizardDataObject dataObjectLocal = this.Service.EditorSupport.DataContainer.DataObjectLocal;
			IWizardDataObject dataObjectRemote = this.Service.EditorSupport.DataContainer.DataObjectRemote;
			WizardConnectionType connectionType = (WizardConnectionType)dataObjectLocal.GetValue("connectiontype");
			ushort localTsap_IDNumerical = Convert.ToUInt16(dataObjectLocal.GetValue("id"));

			if ((WizardConnectionType)dataObjectRemote.GetValue("connectiontype") != connectionType)
			{
				dataObjectRemote.SetValue("connectiontype", connectionType);
			}

			string localTSapID = dataObjectLocal.GetValue("local_tsap_id") as string;
			// The partner keeps a remote port only when the target allows it for this connection
			// type and local active flag. Otherwise a non-empty rem_tsap_id is cleared so that no
			// stale port remains.
			if (WizardUtilities.AllowToUseRemotePort(this.Service.RemoteTarget.Target, connectionType, Convert.ToByte(dataObjectLocal.GetValue("active_est")) == 1))
			{
				if (localTSapID != dataObjectRemote.GetValue("rem_tsap_id") as string)
				{
					dataObjectRemote.SetValue("rem_tsap_id", localTSapID);
				}
			}
			else if (((string)dataObjectRemote.GetValue("rem_tsap_id")).Length != 0)
			{
				dataObjectRemote.SetValue("rem_tsap_id", string.Empty);
			
			}

			string remoteTSapID = dataObjectLocal.GetValue("rem_tsap_id") as string;

			if (connectionType == WizardConnectionType.UDP)
			{
				// For UDP the partner gets the local side's own local_tsap_id, not the swapped
				// remote one, and is always flagged active.
				dataObjectRemote.SetValue("local_tsap_id", localTSapID);
				dataObjectRemote.SetValue("active_est", 1);
			}
			else
			{
				// For connection-oriented types the IDs cross over, so the local rem_tsap_id
				// becomes the partner's local_tsap_id.
				if (remoteTSapID != dataObjectRemote.GetValue("local_tsap_id") as string)
				{
					dataObjectRemote.SetValue("local_tsap_id", remoteTSapID);
				}
				
				byte createActiveEstablished = Convert.ToByte(dataObjectLocal.GetValue("active_est"));
				// Outside UDP the partner takes the opposite role. A local active_est of 0 becomes
				// 1 on the partner, and any non-zero value becomes 0, so exactly one side
				// establishes the connection.
				dataObjectRemote.SetValue("active_est", createActiveEstablished == 0 ? 1 : 0);
			}

			byte[] localStandardAddress = this.GetLocalInterfaceNodeAddress();
			byte[] remStaddr = dataObjectRemote.GetValue<byte[]>("rem_staddr");

			// compare StandardAddress of local with the saved Address from remote udt
			// in the case of multicast/broadcast, addresses can be different
			if (!this.CompareRemStaddr(localStandardAddress, remStaddr))
			{
				// rem_staddr is only rewritten when the comparison reports a difference, so
				// multicast and broadcast entries that legitimately differ are not touched by a
				// plain inequality.
				dataObjectRemote.SetValue<byte[]>("rem_staddr", this.GetLocalInterfaceNodeAddress());
			}

			// The local id is read at the start and written back if it changed while the partner
			// was being updated. Setting partner values can feed back into the local object.
			if (Convert.ToUInt16(dataObjectLocal.GetValue("id")) != localTsap_IDNumerical)
			{
				dataObjectLocal.SetValue("id", localTsap_IDNumerical);
			}
		}
	
		#endregion

		#region internal methods
		
		/// <summary>
		/// Fired when block is deleted.
		/// </summary>
		/// <param name="sender"> Sender object </param>
		/// <param name="e">Event Args</param>
		internal override void PlcDeletedEvent(object sender, CoreObjectEventArgs e)
		{
			// remove event handler
			ICoreObject sendingPlcObject = sender as ICoreObject;

			if (sendingPlcObject == null)
			{
				return;
			}

			// The service is reset before the handlers are removed, while the deleted controller
			// is still known to this object.
			this.Service?.ResetService(sendingPlcObject, false);
			this.RemovePlcEventHandler(sendingPlcObject);
		}
		
		/// <summary>
		/// Called when the attribute from the block changed.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="attributeSet">The attributeSet.</param>
		/// <param name="attributeName">Name of the attribute.</param>
		internal override void OnBlockModified(object sender, string attributeSet, string attributeName)
		{
			if (this.Service == null)
			{
				return;
			}

			// Both the connection and partner-storage adapters are refreshed, since a block change
			// can affect either display.
			this.Service.GetDictionaryPropertyAdapter("TechFunc.CONNECT").Refresh(BlockModifiedRefreshReason, false, null);
			this.Service.GetDictionaryPropertyAdapter("TechFunc.StoragePartner").Refresh(BlockModifiedRefreshReason, false, null);
		}

		/// <summary>
		/// Installs the event handler.
		/// </summary>
		internal override void InstallEventHandler()
		{
			// local
			this.InstallPlcEventHandler(this.Service.EditorSupport.DataContainer.LocalTarget);

			// remote
			this.InstallPlcEventHandler(this.Service.RemoteTarget.Target);

			// local
			this.InstallBlockEventHandler(this.Service.EditorSupport.DataContainer.LocalTarget);

			// remote
			this.InstallBlockEventHandler(this.Service.RemoteTarget.Target);
		}

		/// <summary>
		/// Removes the database event handler for event plc changes.
		/// </summary>
		internal override void RemoveEventHandler()
		{
			if (this.Service == null)
			{
				return;
			}

			// destroy the local events
			if (this.Service.EditorSupport.DataContainer.LocalTarget != null)
			{
				this.RemovePlcEventHandler(this.Service.EditorSupport.DataContainer.LocalTarget);
				this.RemoveBlockEventHandler(this.Service.EditorSupport.DataContainer.LocalTarget);
			}

			// destroy the remote events
			if (this.Service.RemoteTarget == null)
			{
				return;
			}

			this.RemovePlcEventHandler(this.Service.RemoteTarget.Target);
			this.RemoveBlockEventHandler(this.Service.RemoteTarget.Target);
		}

	    /// <summary>
		/// Determines whether [use TSAP ID as int] [the specified local].
		/// </summary>
		/// <param name="local">if set to <c>true</c> [local].</param>
		/// <returns>True, if [use TSAP ID as int] [the specified local]; otherwise, false.</returns>
		internal override bool UseTSapAsInt(bool local)
		{
			string dbType;
			WizardConnectionType connType = WizardConnectionType.Unknown;
			if (local)
			{
				dbType = WizardBlockUtilities.GetDbType(this.Service.LocalUdt);
				connType = (WizardConnectionType)this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
			}
			else
			{
				dbType = WizardBlockUtilities.GetDbType(this.Service.RemoteUdt);
				if (this.Service.EditorSupport.DataContainer.DataObjectRemote != null)
				{
					connType = (WizardConnectionType)this.Service.EditorSupport.DataContainer.DataObjectRemote.GetValue("connectiontype");
				}
			}

			// An empty block type or an unset connection type returns false. On the remote side
			// this covers a remote data object that has not been created yet.
			if (string.IsNullOrEmpty(dbType) || connType == default(WizardConnectionType))
			{
				return false;
			}

			// Integer TSAP handling applies only when both hold: the block type is a plain DB or a
			// TCON_IP_v4 / TCON_IP_RFC structure, and the connection is TCP or UDP. Any other
			// pairing returns false.
			return (dbType == "DB" || dbType == "TCON_IP_v4" || dbType == "TCON_IP_RFC") && (connType == WizardConnectionType.TCP || connType == WizardConnectionType.UDP);
		}

		/// <summary>
		/// Gets the local node address.
		/// </summary>
		/// <returns>the byte array.</returns>
		internal override byte[] GetLocalInterfaceNodeAddress()
		{
			// The configured interface node is used first, then the first Ethernet node of the
			// local controller.
			var localNode = WizardBlockService.GetInterfaceNode(this.Service, true) ?? WizardNavigation.GetFirstEthernetNode(this.Service.EditorSupport.DataContainer.LocalTarget);
			if (localNode == null)
			{
				// Every fallback returns six zero bytes, so callers always get a fixed-length
				// address.
				return new byte[6];
			}

			var configLocalNode = this.Service.EvvazaBasicsFacade.GetConfigObject(localNode);
			if (configLocalNode == null)
			{
				return new byte[6];
			}

			var connType = (WizardConnectionType)this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");

			long lNetworkAddr = 0;
			// When the IP address comes from the user program, the address is zero because no
			// configured address exists.
			if (WizardAddressUtilitiesIp.IpAddrFromUserProgram(localNode))
			{
				return WizardAddressUtilitiesIp.ConvertToByteArray(lNetworkAddr);
			}

			// A real address is used only when the IP suite is not set by another path,
			// NodeIPConfiguration is 0 and the connection is not UDP. Any other case gives zeros.
			if (!((IConfigObject)configLocalNode).AttributeAccess.GetAnyAttribute("PnPnIpSuiteViaOtherPath", new AttributeAccessCode(), false) &&
				((((IConfigObject)configLocalNode).AttributeAccess.GetAnyAttribute("NodeIPConfiguration", new AttributeAccessCode(), 0) == 0 &&
					connType != WizardConnectionType.UDP)))
			{
				// A cluster IP takes precedence over the node's own address when it is active.
				lNetworkAddr = WizardUtilities.IsClusterIpActive(localNode)
								   ? WizardAddressUtilitiesIp.GetNodeClusterIpAddress(localNode) : WizardAddressUtilitiesIp.GetNodeIpAddress(localNode);
			}
			else
			{
				return new byte[6];
			}

			return WizardAddressUtilitiesIp.ConvertToByteArray(lNetworkAddr);
		}

		/// <summary>
		/// Gets the default TSAP ID local.
		/// </summary>
		/// <returns>A string.</returns>
		internal override string GetDefaultTsapId_Local()
		{
			// A local default TSAP exists only for a specific partner. Unspecific, broadcast and
			// multicast partners get an empty string.
			if (this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Specific)
			{
				return string.Empty;
			}

			return this.Service.SettingsService.DefaultTsapId;
		}

		/// <summary>
		/// Gets the default TSAP ID remote.
		/// </summary>
		/// <returns>A string.</returns>
		internal override string GetDefaultTsapId_Remote()
		{
			var targetType = this.Service.RemoteTarget.TargetType;
			switch (targetType)
			{
			case WizardControllerTargetType.Specific:
				return this.Service.SettingsService.DefaultTsapId;
			case WizardControllerTargetType.Unspecific:
			case WizardControllerTargetType.Broadcast:
			case WizardControllerTargetType.Multicast:
				{
					break;
				}

			default:
				{
					// Unknown target types give an empty string. The default value falls through
					// to port allocation only when a local block exists.
					if (targetType != default(WizardControllerTargetType) || this.Service.LocalUdt == null)
					{
						return string.Empty;
					}

					break;
				}
			}

			var tmp = this.Service.SettingsService.DefaultPortHex(this.Service.EditorSupport.DataContainer.LocalTarget, null);
			// The default port is passed to the port helper, and the free port it returns is
			// returned.
			tmp = GetNextFreePortHex(tmp, this.Service.EditorSupport.DataContainer.LocalTarget, this.Service.RemoteTarget?.Target, this.Service.LocalUdt, this, "0.0.0.0");
			return tmp;
		}

		/// <summary>
		/// Gets the remote standard address.
		/// </summary>
		/// <returns>the byte array.</returns>
		internal override byte[] GetRemoteStandardAddress()
		{
			var targetType = this.Service.RemoteTarget.TargetType;
			switch (targetType)
			{
			case WizardControllerTargetType.Specific:
				var remoteNode = WizardNavigation.GetFirstEthernetNode(this.Service.RemoteTarget.Target);
				if (remoteNode == null)
				{
					return new byte[6];
				}

				long lIpAddr = 0;

				// The node address is taken only when it is not assigned by the user program.
				// Otherwise it stays 0.
				if (!WizardAddressUtilitiesIp.IpAddrFromUserProgram(remoteNode))
				{
					lIpAddr = WizardAddressUtilitiesIp.GetNodeIpAddress(remoteNode);
				}

				// An IP suite set by another path, or a UDP connection, forces the address back to
				// 0 even after it was read.
				if (WizardAddressUtilitiesIp.IpSuiteViaOtherPath(remoteNode)
					|| this.Service.EditorSupport.DataContainer.ConnectionType == WizardConnectionType.UDP)
				{
					lIpAddr = 0;
				}

				return WizardAddressUtilitiesIp.ConvertToByteArray(lIpAddr);
			case WizardControllerTargetType.Broadcast:
				// The broadcast address is derived from the subnet state of the local node.
				var currentSubnetState = this.Service.EvvazaBasicsFacade.GetConfigObject(this.Service.ConnectorService.PropertyAdapterHandler.GetLocalNodeCoreObject());

				return WizardAddressUtilitiesIp.ConvertToByteArray(this.Service.Utilities.ConnectionService.ConnUtilities.GetRemoteUdpBroadcastAddress(currentSubnetState));
			case WizardControllerTargetType.Multicast:
				// Multicast always uses the fixed group address 224.0.1.0.
				return WizardAddressUtilitiesIp.ConvertToByteArray("224.0.1.0");
			default: return new byte[6];
			}
		}
		#endregion
	}
}
