/*
 * Keeps the partner (remote) side of a connection wizard's data in step with the local side, and
 * creates the partner's data block on demand. CreateRemoteUdtDb builds and seeds the remote block
 * on the remote target, passes its connection id to a property adapter, then calls
 * UpdateRemoteDataObjectValues. That method mirrors the connection type, crosses ports or
 * transport selectors over, gives the remote the opposite active/passive role, and writes the
 * local node address as the remote address. GetLocalInterfaceNodeAddress supplies that address as
 * a byte array, and both sides are read through the shared wizard data container.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using System;
using System.Globalization;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Evvaza.Communications.UCWizard
{
    /// <summary>
    /// Specialises the wizard block service so that remote values are derived from the local data
    /// object.
    /// </summary>
    internal class UCBlockService : WizardBlockService
    {
        internal UCBlockService(IWorkingContext workingContext, object service) : base(workingContext, service) { }

        public override void UpdateRemoteDataObjectValues()
        {
            IWizardDataContainer container = this.Service.EditorSupport.DataContainer;
            // Nothing changes until both data objects exist, so calling this before the remote
            // block is created is a no-op.
            if (container.DataObjectLocal == null || container.DataObjectRemote == null)
            {
                return;
            }

            WizardConnectionType localCT = (WizardConnectionType)container.DataObjectLocal.GetValue("connectiontype");
            // The local id is captured before any writes and is put back near the end if it no
            // longer matches.
            Int16 fixedId = Convert.ToInt16(container.DataObjectLocal.GetValue("id"));
            var local = container.DataObjectLocal;
            var remote = container.DataObjectRemote;
            WizardConnectionType remoteCT = (WizardConnectionType)remote.GetValue("connectiontype");
            // The connection type is copied first, and every branch below decides on the local
            // type.
            if (localCT != remoteCT)
            {
                remote.SetValue("connectiontype", localCT);
            }

            if (local.DataManager.DbType == WizardDbType.TCON_IP_v4)
            {
                if (localCT == WizardConnectionType.UDP)
                {
                    // For UDP the ports cross over: the local localport becomes the remote
                    // remoteport, and a null local port is written as "0". This step is skipped
                    // when the remote is a global DB.
                    var localPort = local.GetValue("localport") as string;
                    var remotePort = remote.GetValue("remoteport") as string;
                    if (!remote.IsGlobalDb && remotePort != localPort)
                    {
                        remote.SetValue("remoteport", localPort ?? "0");
                    }

                    // A global local DB keeps its partner port in REM_PORT_NR rather than
                    // remoteport. That value becomes the remote localport unless the editor
                    // support is TRCV_C_Support.
                    var remPortOfUdtFromView = local.IsGlobalDb ? local.GetValue("REM_PORT_NR") as string : local.GetValue("remoteport") as string;
                    var localPortOfViewData = remote.GetValue("localport") as string;
                    if ((!(this.Service.EditorSupport is TRCV_C_Support)) && localPortOfViewData != remPortOfUdtFromView)
                    {
                        remote.SetValue("localport", remPortOfUdtFromView ?? "0");
                    }
                }
                else
                {
                    // Non-UDP uses the same crossover, but each remote item is written only if it
                    // exists in DbData. A missing local value becomes an empty string. Example:
                    // local localport "2000" and remoteport "2001" give remote remoteport "2000"
                    // and localport "2001".
                    string localPort = string.Empty;
                    var value = local.GetValue("localport");
                    if (value != null)
                    {
                        localPort = value.ToString();
                    }

                    if (remote.DataManager.DbData.GetItem("remoteport") != null)
                    {
                        string remPort = remote.GetValue("remoteport").ToString();
                        if (localPort != remPort)
                        {
                            remote.SetValue("remoteport", localPort);

                        }
                    }

                    string remotePort = string.Empty;
                    if (local.DataManager.DbData.GetItem("remoteport") != null)
                    {
                        remotePort = local.GetValue("remoteport").ToString();
                    }
                    if (remote.DataManager.DbData.GetItem("localport") != null)
                    {
                        var remoteLocalPort = remote.GetValue("localport").ToString();
                        if (remoteLocalPort != remotePort)
                        {
                            remote.SetValue("localport", remotePort);
                        }
                    }
                }
            }


            if (local.DataManager.DbType == WizardDbType.TCON_IP_RCV)
            {
                // Transport selectors cross over the same way as ports. The local values are read
                // without a null check.
                string localTSel = local.GetValue("localtselector").ToString();

                if (remote.DataManager.DbData.GetItem("remotetselector") != null)
                {
                    string remTSel = remote.GetValue("remotetselector").ToString();
                    if (localTSel != remTSel)
                    {
                        remote.SetValue("remotetselector", localTSel);
                    }
                }

                localTSel = local.GetValue("remotetselector").ToString();

                if (remote.DataManager.DbData.GetItem("localtselector") != null)
                {
                    string cpuTSel2 = remote.GetValue("localtselector").ToString();
                    if (cpuTSel2 != localTSel)
                    {
                        remote.SetValue("localtselector", localTSel);
                    }
                }

            }

            // For UDP the remote is always set to 1. Otherwise the remote gets the opposite of a
            // local 0 or 1, for example local 1 gives remote 0. Any other local value leaves the
            // remote unchanged.
            int localActiveEstablished = local.GetValue<int>("activeestablished");
            int remoteActiveEstablished = remote.GetValue<int>("activeestablished");
            if (localCT == WizardConnectionType.UDP)
            {
                //Only one active connection possible
                if (remoteActiveEstablished != 1)
                {
                    remote.SetValue("activeestablished", 1);
                }
            }
            else if (localActiveEstablished == 0 && remoteActiveEstablished != 1)
            {
                remote.SetValue("activeestablished", 1);
            }
            else if (localActiveEstablished == 1 && remoteActiveEstablished != 0)
            {
                remote.SetValue("activeestablished", 0);
            }

            //copys node-address to remoteaddress if remote is opposite local
            byte[] localAddress = localCT == WizardConnectionType.UDP && remote.IsGlobalDb ? new byte[6] : this.GetLocalInterfaceNodeAddress();
            // The address chosen above is six zero bytes for UDP towards a global remote DB. In
            // every other case it is the local interface node address.
            var remoteAddress = remote.GetValue("remoteaddress");
            if (remoteAddress == null)
            {
                remote.SetValue("remoteaddress", localAddress);
            }
            else
            {
                // The stored value may be a byte array or a string, and a string is converted
                // first. If the conversion yields null, the stored value is kept. Otherwise it is
                // overwritten unless CompareRemStaddr reports a match.
                var currentRemoteAdress = remoteAddress as byte[] ??
                    WizardAddressUtilitiesIp.ConvertToByteArray(remoteAddress.ToString());
                if (currentRemoteAdress != null && !CompareRemStaddr(localAddress, currentRemoteAdress))
                {
                    remote.SetValue("remoteaddress", localAddress);
                }
            }

            if (Convert.ToInt16(local.GetValue("id")) != fixedId)
            {
                local.SetValue("id", fixedId);
            }

            // SetTaddrValues runs last, after every remote value above has been written.
            remote.DataManager.SetTaddrValues();
        }

        //destination is everytime a remote one since local is inserted from library into Program_blocks
        public override ICoreObject CreateRemoteUdtDb()
        {
            // Without a remote target nothing is created and null is returned.
            ICoreObject remoteTarget = this.Service.RemoteTarget.Target;
            if (remoteTarget == null)
            {
                return null;
            }
            var container = this.Service.EditorSupport.DataContainer;
            string remoteUdtName = this.CreateUdtDbName(remoteTarget);
            // The id is taken as the next free one starting from the configured default connection
            // id on the remote target.
            int newId = WizardUtilities.GetNextFreeId(this.Service.SettingsService.DefaultConnectionId, remoteTarget, this);
            WizardConnectionType ct = DetermineProtocolTypeForConfiguration();
            ICoreObject libTargetGroup = this.Service.Utilities.FolderForDBbyTarget(remoteTarget);
            // The "GLOBAL" attribute is used only for UDP on a CPU with type-safe DBs. That kind
            // of block is what IsGlobalDb checks in UpdateRemoteDataObjectValues.
            string localAttributes = (ct == WizardConnectionType.UDP && WizardUtilities.CpuSupportsTypeSafeDBs(remoteTarget) ? "GLOBAL" : string.Empty);
            this.Service.InitRemoteDataObject(this.CreateAndCopyUdt(remoteTarget, libTargetGroup, remoteUdtName, localAttributes));

            if (this.Service.RemoteUdt != null)
            {
                // Auto-delete is switched off for the new remote block.
                WizardUtilities.SetAutoDeleteDb(this.Service.RemoteUdt, false);
            }

            // Invariant culture keeps the id string free of locale-specific digits or separators.
            string newContainerId = newId.ToString(CultureInfo.InvariantCulture);
            if (this.Service != null)
            {
                this.Service.BlockService.SetDataObjectInitialValues(container.DataObjectRemote);
                //check for TRCV_C and set remote DataObject - if not initial call before remote container ist initialized leads to NullException
                if (this.Service.EditorSupport is TRCV_C_Support)
                {
                    // For TRCV_C the id comes from the remote data object just seeded above rather
                    // than from newId. This relies on SetDataObjectInitialValues running first.
                    newContainerId = container.DataObjectRemote.GetValue("id").ToString();
                }
                if (this.Service.EditorSupport != null)
                {
                    // The partner connection id is passed on only when a connector service exists.
                    IWizardPropertyAdapterBase rConActive = this.Service.GetDictionaryPropertyAdapter("TechFunc.ConnectionIDPartner");
                    if (this.Service.ConnectorService != null)
                    {
                        this.Service.ConnectorService.PropertyAdapterHandler.SetConnectionIdRemote(rConActive, newContainerId);
                    }
                }
            }

            // The new block is synchronised with the local side before it is returned. The result
            // can be null if the remote UDT was not set.
            this.UpdateRemoteDataObjectValues();
            return this.Service.RemoteUdt;
        }

        /// <summary>
        /// Returns the node address of the local interface
        /// </summary>
        /// <returns>array of bytes</returns>
        internal override byte[] GetLocalInterfaceNodeAddress()
        {
            // The wizard's interface node is used first, then the first Ethernet node of the local
            // target. With neither, six zero bytes are returned.
            ICoreObject node = WizardBlockService.GetInterfaceNode(this.Service, true)
                ?? WizardNavigation.GetFirstEthernetNode(this.Service.EditorSupport.DataContainer.LocalTarget);
            if (node == null)
            {
                return new byte[6];
            }

            // The address stays 0 when the node takes its IP from the user program. Otherwise the
            // cluster IP is used only when the UseClusterIp adapter value is true.
            long unsignedInt = 0;
            if (!WizardAddressUtilitiesIp.IpAddrFromUserProgram(node))
            {
                IWizardPropertyAdapterBase clusterActive = this.Service.GetDictionaryPropertyAdapter("TechFunc.UseClusterIp");
                unsignedInt = clusterActive.Value != null && (bool)clusterActive.Value ?
                    WizardAddressUtilitiesIp.GetNodeClusterIpAddress(node) :
                    WizardAddressUtilitiesIp.GetNodeIpAddress(node);
            }

            //In case of S7-SUITE via 'other path', fill in 0 for IP,
            //as it is dynamically assigned
            if (WizardAddressUtilitiesIp.IpSuiteViaOtherPath(node))
            {
                unsignedInt = 0;
            }

            // Every path ends by converting the numeric address to a byte array, including the 0
            // cases.
            return WizardAddressUtilitiesIp.ConvertToByteArray(unsignedInt);
        }

        /// <summary>
        /// Adds nothing to disposal; it only forwards to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

    }
}
