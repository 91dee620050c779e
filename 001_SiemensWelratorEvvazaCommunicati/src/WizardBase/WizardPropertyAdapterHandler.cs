/*
 * Abstract base that the connection wizard's property adapters call to build dropdown lists of
 * remote partners and of local and remote interfaces, and to track the chosen interfaces. All
 * wizard state lives in m_Service.EditorSupport.DataContainer, which these members read and write
 * instead of holding copies. The stored connection type decides which interface nodes are offered:
 * GetNodeTypeFromProtocolType picks a node type and an ISO flag, and GetInterfaceListFromNodes
 * then filters candidate nodes against them. Setting LocalInterface or RemoteInterface moves a
 * notification handler from the old node to the new one. When a watched address attribute changes,
 * that handler makes the decorator refresh the addresses. Subclasses supply the per-protocol
 * accessors for ports, TSAPs, LSAPs and connection ids.
 */
using System;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;

using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.HwConfiguration;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.NotificationService;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;

using StandardValuesCollection = System.ComponentModel.TypeConverter.StandardValuesCollection;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
  internal abstract partial class WizardPropertyAdapterHandler : IWizardPropertyAdapterHandler, IDisposable, IServiceProvider
  {
    /// <summary>
    /// Source of every piece of shared state used here; the constructor rejects null, but the
    /// Service setter stores any value, including null.
    /// </summary>
    private ITService m_Service;
    private bool m_Disposed;
    private string m_CurrentCreateUdtName = string.Empty;
    /// <summary>
    /// Business logic objects are only replaced through LocalTobObject and RemoteTobObject, so
    /// their property-changed registration stays paired with the current value.
    /// </summary>
    private TOBusinessLogicObject m_LocalTobObject;
    private TOBusinessLogicObject m_RemoteTobObject;
    /// <summary>
    /// A node notification refreshes addresses only when one of its changed attributes has a name
    /// in this set; changes to other attributes are ignored.
    /// </summary>
    private readonly HashSet<string> m_AttributesOfInterest = new HashSet<string>
    {
      "PnIoIpSuiteViaOtherPath",
      "PnPnIpSuiteViaOtherPath",
      "NodeIPConfiguration",
      "NodeIPAddress"
    };
    private IConfigurationStrategy m_ConfigurationStrategy;

    /// <summary>
    /// The service is required because nearly every member dereferences it without a null check.
    /// </summary>
    protected internal WizardPropertyAdapterHandler(ITService service)
    {
      if (service == null)
        throw new ArgumentNullException(nameof (service));
      this.m_Service = service;
    }

    internal abstract WizardListElementInterface DetermineInterfaceFromWizardConfig(
      bool isLocal);

    /// <summary>
    /// Protocol-specific accessors implemented by subclasses; each receives the adapter that asked
    /// for or supplied the value.
    /// </summary>
    public abstract string GetConnectionIdLocal(IWizardPropertyAdapterBase adapter);

    public abstract string GetConnectionIdRemote(IWizardPropertyAdapterBase adapter);

    public abstract string GetLocalPort(IWizardPropertyAdapterBase adapter);

    public abstract void SetLocalPort(IWizardPropertyAdapterBase adapter, object propertyValue);

    public abstract string GetLocalTsapAsc(IWizardPropertyAdapterBase adapter);

    public abstract void SetLocalTsapAsc(IWizardPropertyAdapterBase adapter, object propertyValue);

    public abstract object GetLocalTsapId(IWizardPropertyAdapterBase adapter);

    public abstract void SetLocalTsapId(IWizardPropertyAdapterBase adapter, object propertyValue);

    public abstract WizardListElementInterface GetRemoteInterface(IWizardPropertyAdapterBase adapter);

    public abstract string GetRemoteSubnet(IWizardPropertyAdapterBase adapter);

    public abstract string GetRemoteAddress(IWizardPropertyAdapterBase adapter);

    public abstract void SetRemoteStorage(IWizardPropertyAdapterBase adapter, object propertyValue);

    public abstract string GetRemotePort(IWizardPropertyAdapterBase adapter);

    public abstract void SetRemotePort(IWizardPropertyAdapterBase adapter, object propertyValue);

    public abstract object GetRemoteTsapAsc(IWizardPropertyAdapterBase adapter);

    public abstract void SetRemoteTsapAsc(IWizardPropertyAdapterBase adapter, object propertyValue);

    public abstract object GetRemoteTsapId(IWizardPropertyAdapterBase adapter);

    public abstract void SetRemoteTsapId(IWizardPropertyAdapterBase adapter, object propertyValue);

    public abstract object GetLocalLSAP(IWizardPropertyAdapterBase adapter);

    public abstract void SetLocalLSAP(IWizardPropertyAdapterBase adapter, object propertyValue);

    public abstract object GetRemoteLSAP(IWizardPropertyAdapterBase adapter);

    public abstract void SetRemoteLSAP(IWizardPropertyAdapterBase adapter, object propertyValue);

    public abstract object GetConnTableStatus(IWizardPropertyAdapterBase adapter);

    /// <summary>
    /// Stored in the data container rather than in this object, so a change made elsewhere alters
    /// the node filtering done by GetNodeTypeFromProtocolType and GetInterfaceListFromNodes.
    /// </summary>
    internal WizardConnectionType AdapterSelectedConnType
    {
      get
      {
        return this.m_Service.EditorSupport.DataContainer.ConnectionType;
      }
      set
      {
        this.m_Service.EditorSupport.DataContainer.ConnectionType = value;
      }
    }

    internal ITService Service
    {
      get
      {
        return this.m_Service;
      }
      set
      {
        this.m_Service = value;
      }
    }

    protected string CurrentCreateUdtName
    {
      get
      {
        return this.m_CurrentCreateUdtName;
      }
      set
      {
        this.m_CurrentCreateUdtName = value;
      }
    }

    internal TOBusinessLogicObject LocalTobObject
    {
      get
      {
        return this.m_LocalTobObject;
      }
      set
      {
        // The old object is unregistered only when a different object replaces it; assigning the
        // same instance again skips the unregister, but RegisterPropertyChanged below still runs.
        if (this.m_LocalTobObject != null && !this.m_LocalTobObject.Equals((object) value))
          this.m_LocalTobObject.UnregisterPropertyChanged();
        this.m_LocalTobObject = value;
        // Assigning null clears the field without registering anything.
        this.m_LocalTobObject?.RegisterPropertyChanged();
      }
    }

    internal TOBusinessLogicObject RemoteTobObject
    {
      get
      {
        return this.m_RemoteTobObject;
      }
      set
      {
        if (this.m_RemoteTobObject != null && !this.m_RemoteTobObject.Equals((object) value))
          this.m_RemoteTobObject.UnregisterPropertyChanged();
        this.m_RemoteTobObject = value;
        this.m_RemoteTobObject?.RegisterPropertyChanged();
      }
    }

    internal WizardListElementInterface LocalInterface
    {
      get
      {
        return this.Service?.EditorSupport.DataContainer.LocalInterface;
      }
      set
      {
        // The setter does nothing unless the editor support is a TPvcSupport, because only that
        // type exposes the NotificationServiceClient used below.
        if (!(this.Service?.EditorSupport is TPvcSupport editorSupport))
          return;
        WizardListElementInterface elementInterface = editorSupport.DataContainer.LocalInterface;
        WizardListElementInterface interfaceToSet = value;
        // An equal value returns early, so no handler is moved and the list adapter is not
        // flagged.
        if (object.Equals((object) elementInterface, (object) interfaceToSet))
          return;
        // The handler must leave the old node before the swap; otherwise edits on a node that is
        // no longer selected would still rewrite the local address.
        if (elementInterface?.Node != null)
          editorSupport.NotificationServiceClient.Remove(elementInterface.Node, new EventHandler<NotificationEventArgs>(this.LocalNodeDataChanged));
        editorSupport.DataContainer.LocalInterface = value;
        if (value?.Node != null)
          editorSupport.NotificationServiceClient.Add(value.Node, new EventHandler<NotificationEventArgs>(this.LocalNodeDataChanged));
        // Flags the local interface list adapter as changed so it can pick up the new selection;
        // when no adapter is registered under this key, nothing is flagged.
        IWizardPropertyAdapterBase adapter = this.Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListLocal");
        if (adapter == null)
          return;
        adapter.AdapterChanged = true;
      }
    }

    internal WizardListElementInterface RemoteInterface
    {
      get
      {
        return this.Service?.EditorSupport.DataContainer.RemoteInterface;
      }
      set
      {
        if (!(this.Service?.EditorSupport is TPvcSupport editorSupport))
          return;
        WizardListElementInterface remoteInterface = editorSupport.DataContainer.RemoteInterface;
        // Unlike the local setter, only the AdapterChanged flag depends on the value differing;
        // the handler is removed and re-added even when the same interface is assigned again.
        if (!object.Equals((object) remoteInterface, (object) value))
        {
          IWizardPropertyAdapterBase adapter = this.Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListPartner");
          if (adapter != null)
            adapter.AdapterChanged = true;
        }
        if (remoteInterface?.Node != null)
          editorSupport.NotificationServiceClient.Remove(remoteInterface.Node, new EventHandler<NotificationEventArgs>(this.RemoteNodeDataChanged));
        editorSupport.DataContainer.RemoteInterface = value;
        if (value?.Node == null)
          return;
        editorSupport.NotificationServiceClient.Add(value.Node, new EventHandler<NotificationEventArgs>(this.RemoteNodeDataChanged));
      }
    }

    /// <summary>
    /// Only the first entry in ChangedData.Values is examined, and ChangedData must not be empty
    /// because First throws on an empty sequence. At the first watched attribute, a Changed
    /// notification refreshes the remote address from the local data object; any other notification
    /// type ends the loop without doing anything.
    /// </summary>
    private void RemoteNodeDataChanged(object sender, NotificationEventArgs e)
    {
      if (!(e is NotificationChangedEventArgs notificationChangedEventArgs))
        return;
      foreach (IAttributeChange current in (IEnumerable<IAttributeChange>) notificationChangedEventArgs.ChangedData.Values.First<IEnumerable<IAttributeChange>>())
      {
        if (!this.m_AttributesOfInterest.Contains(current.AttributeName))
          continue;
        if (e.NotificationType != NotificationType.Changed)
          return;
        this.Service.EditorSupport.PropertyAdapterHandlerDecorator.SetRemoteAddress(this.Service.EditorSupport.DataContainer.DataObjectLocal);
        return;
      }
    }

    /// <summary>
    /// Mirrors RemoteNodeDataChanged for the local node, but it refreshes the local address. When
    /// the remote target is Broadcast, it also refreshes the remote address, because that address
    /// is set from the local data object too.
    /// </summary>
    private void LocalNodeDataChanged(object sender, NotificationEventArgs e)
    {
      if (!(e is NotificationChangedEventArgs notificationChangedEventArgs))
        return;
      foreach (IAttributeChange current in (IEnumerable<IAttributeChange>) notificationChangedEventArgs.ChangedData.Values.First<IEnumerable<IAttributeChange>>())
      {
        if (!this.m_AttributesOfInterest.Contains(current.AttributeName))
          continue;
        if (e.NotificationType != NotificationType.Changed)
          return;
        this.Service.EditorSupport.PropertyAdapterHandlerDecorator.SetLocalAddress();
        if (this.Service.EditorSupport.DataContainer.RemoteTarget?.TargetType != WizardControllerTargetType.Broadcast)
          return;
        this.Service.EditorSupport.PropertyAdapterHandlerDecorator.SetRemoteAddress(this.Service.EditorSupport.DataContainer.DataObjectLocal);
        return;
      }
    }

    protected WizardConfigurationModeType WizardConfigurationMode
    {
      get
      {
        return this.m_Service.EditorSupport.DataContainer.ConfigurationMode;
      }
      set
      {
        // The strategy for the new mode is applied before the mode is stored, so the strategy code
        // still sees the previous mode in the data container.
        this.SetConfigurationModeStrategy(value);
        this.m_Service.EditorSupport.DataContainer.ConfigurationMode = value;
      }
    }

    /// <summary>
    /// For any target type other than Partner, the result wraps the service's remote target with
    /// its display name; an H-CPU is named after its parent object. For Partner, it wraps the data
    /// container's RemoteCallee as a PlannedDevice, or is null when there is no callee. The
    /// adapter, if one is given, validates the result before it is returned.
    /// </summary>
    public WizardListElementTarget GetRemotePartner(
      IWizardPropertyAdapterBase adapter)
    {
      WizardListElementTarget elementTarget = this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Partner ? new WizardListElementTarget(this.Service.RemoteTarget.Target, this.Service.RemoteTarget.TargetType, this.Service.Navigation.GetDisplayNameFromTarget(WizardUtilities.IsHCpu(this.Service.RemoteTarget.Target) ? this.Service.RemoteTarget.Target.GetParent() : this.Service.RemoteTarget.Target)) : (this.Service.EditorSupport.DataContainer.RemoteCallee == null ? (WizardListElementTarget) null : new WizardListElementTarget(this.Service.EditorSupport.DataContainer.RemoteCallee, WizardControllerTargetType.PlannedDevice));
      adapter?.ValidateValue((object) elementTarget, null);
      return elementTarget;
    }

    /// <summary>
    /// Candidates are the S7 PLC devices that WizardUtilities finds for the current local target.
    /// </summary>
    private IEnumerable<ICoreObject> GetRemotePartnerCoreObjects()
    {
      return WizardUtilities.GetRemotePartnerCoreObjects(this.Service.EditorSupport.DataContainer.LocalTarget, this.Service.EvvazaBasicsFacade, DeviceTypeFlags.S7Plcs);
    }

    /// <summary>
    /// Returns real partner devices first, then placeholder entries with no core object.
    /// DynamicDevice and Multicast entries are added only when the local CPU supports type-safe
    /// DBs, and Broadcast always comes last, so the list is never empty. For example, a
    /// non-TCON_Support editor with an H-CPU local target gets no DynamicDevice, gets Multicast
    /// unless the CPU is ET200SP- or WinAc1500-based without programmed multicast support, and then
    /// gets Broadcast.
    /// </summary>
    public StandardValuesCollection GetRemotePartnerList(ITypeDescriptorContext context)
    {
      List<WizardListElementTarget> elementTargetList = new List<WizardListElementTarget>();
      IWizardDataContainer wizardDataContainer = this.Service.EditorSupport.DataContainer;
      foreach (ICoreObject partnerCoreObject in this.GetRemotePartnerCoreObjects())
      {
        ILeanConfigObject leanConfigObject = this.Service.EvvazaBasicsFacade.GetLeanConfigObject(partnerCoreObject);
        // A partner is kept when it is not marked read-only, or when it is the current remote
        // target. In UseConfiguredConnection mode it must also be neither a 1200-based CPU nor an
        // H-CPU. RemoteTarget is read only for read-only partners, so it must be non-null whenever
        // such a partner exists.
        if ((leanConfigObject == null || !leanConfigObject.GetAttributeLean<bool>("LeanBL_IsEvvazaReadOnly", new AttributeAccessCode(), false) || partnerCoreObject.Equals(wizardDataContainer.RemoteTarget.Target)) && (!WizardUtilities.IsCpuTypeBase1200(partnerCoreObject) && !WizardUtilities.IsHCpu(partnerCoreObject) || this.WizardConfigurationMode != WizardConfigurationModeType.UseConfiguredConnection))
          elementTargetList.Add(new WizardListElementTarget(partnerCoreObject, this.Service.Navigation.GetDisplayNameFromTarget(WizardUtilities.IsHCpu(partnerCoreObject) ? partnerCoreObject.GetParent() : partnerCoreObject)));
      }
      ICoreObject localTarget = wizardDataContainer.LocalTarget;
      if (localTarget != null && WizardUtilities.CpuSupportsTypeSafeDBs(localTarget))
      {
        // With TCON_Support, DynamicDevice is offered for every type-safe-DB CPU, including
        // 1200-based CPUs and H-CPUs, which the other branch excludes.
        if (this.Service.EditorSupport is TCON_Support)
        {
          elementTargetList.Add(new WizardListElementTarget((ICoreObject) null, WizardControllerTargetType.DynamicDevice));
          // ET200SP- and WinAc1500-based CPUs get Multicast only when their native interface
          // supports programmed multicast; all other CPUs get it unconditionally.
          if (!WizardUtilities.IsCpuTypeBaseEt200Sp(localTarget) && !WizardUtilities.IsCpuTypeBaseWinAc1500(localTarget) || WizardUtilities.CpuNativeInterfaceSupportsProgrammedMulticast(localTarget))
            elementTargetList.Add(new WizardListElementTarget((ICoreObject) null, WizardControllerTargetType.Multicast));
        }
        else if (!WizardUtilities.IsCpuTypeBase1200(localTarget))
        {
          if (!WizardUtilities.IsHCpu(localTarget))
            elementTargetList.Add(new WizardListElementTarget((ICoreObject) null, WizardControllerTargetType.DynamicDevice));
          if (!WizardUtilities.IsCpuTypeBaseEt200Sp(localTarget) && !WizardUtilities.IsCpuTypeBaseWinAc1500(localTarget) || WizardUtilities.CpuNativeInterfaceSupportsProgrammedMulticast(localTarget))
            elementTargetList.Add(new WizardListElementTarget((ICoreObject) null, WizardControllerTargetType.Multicast));
        }
      }
      // Broadcast is appended whatever the local target is, and even when no local target exists.
      elementTargetList.Add(new WizardListElementTarget((ICoreObject) null, WizardControllerTargetType.Broadcast));
      return new StandardValuesCollection((ICollection) elementTargetList.ToArray());
    }

    public virtual StandardValuesCollection GetLocalInterfaceList(
      ITypeDescriptorContext context)
    {
      // Resolves against the local target held in the data container; a null target yields an
      // empty collection.
      return this.GetLocalInterfaceList(this.m_Service.EditorSupport.DataContainer.LocalTarget, context);
    }

    public virtual StandardValuesCollection GetRemoteInterfaceList(
      ITypeDescriptorContext context)
    {
      // Dereferences Service.RemoteTarget, so a remote target object must exist even when its
      // Target is null.
      return this.GetRemoteInterfaceList(this.m_Service.RemoteTarget.Target, context);
    }

    protected virtual StandardValuesCollection GetInterfaceList(
      ICoreObject target,
      ITypeDescriptorContext context,
      bool useLocalTarget = true)
    {
      // Dispatches to the remote or local variant; useLocalTarget defaults to the local variant.
      return !useLocalTarget ? this.GetRemoteInterfaceList(target, context) : this.GetLocalInterfaceList(target, context);
    }

    /// <summary>
    /// Returns an empty collection for a null target. It also returns an empty collection in
    /// UseConfiguredConnection mode when there is no local data object yet and the remote target is
    /// Multicast. Otherwise the candidate nodes are filtered into interface entries, and
    /// placeholder entries are added when needed.
    /// </summary>
    public StandardValuesCollection GetLocalInterfaceList(
      ICoreObject target,
      ITypeDescriptorContext context)
    {
      if (target == null)
        return new StandardValuesCollection((ICollection) null);
      if (this.WizardConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection && this.m_Service.EditorSupport.DataContainer.DataObjectLocal == null && this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
        return new StandardValuesCollection((ICollection) null);
      List<WizardListElementInterface> interfaceList = new List<WizardListElementInterface>();
      int nodeType;
      bool needIsoSupport;
      // Both out values come from the connection type stored in the data container.
      this.GetNodeTypeFromProtocolType(out nodeType, out needIsoSupport);
      List<ICoreObject> nodes;
      if (WizardUtilities.IsCpuTypeBaseWinAc1500(target))
      {
        nodes = new List<ICoreObject>();
        // For a WinAc1500-based CPU, nodes of type 7 are collected alongside the protocol's type.
        // With FDL (type 1), those type-7 nodes are later dropped by GetInterfaceListFromNodes,
        // because FDL accepts only type 1.
        nodes.AddRange(((IEnumerable<ICoreObject>) WizardUtilities.GetNodes(target, 7)));
        nodes.AddRange(((IEnumerable<ICoreObject>) WizardUtilities.GetNodes(target, nodeType)));
      }
      else
        nodes = WizardUtilities.IsCpuTypeBase300(target) || WizardUtilities.IsCpuTypeBase1200(target) && !WizardUtilities.CpuSupportsTypeSafeDBs(target) ? WizardUtilities.GetNodes(target, nodeType) as List<ICoreObject> : WizardUtilities.GetNodes(target.GetLinkedObject(BaseDeviceItemData.LogicalContainer), nodeType) as List<ICoreObject>;
      this.GetInterfaceListFromNodes(nodes, ref interfaceList, needIsoSupport);
      // Keeps an InvalidId entry in the list while the current selection has that status, so the
      // selection can still be shown.
      if (this.LocalInterface != null && this.LocalInterface.Status == WizardInterfaceStatusType.InvalidId)
        interfaceList.Add(new WizardListElementInterface(WizardInterfaceStatusType.InvalidId));
      // An Invalid placeholder stands in for an empty result, so callers always get at least one
      // entry for a non-null target.
      if (interfaceList.Count == 0)
        interfaceList.Add(new WizardListElementInterface(WizardInterfaceStatusType.Invalid));
      return new StandardValuesCollection((ICollection) interfaceList);
    }

    /// <summary>
    /// Same flow as the local list, with two differences: it has no configured-mode Multicast
    /// check, and a WinAc1500-based target reads only the protocol node type, directly from the
    /// target.
    /// </summary>
    public StandardValuesCollection GetRemoteInterfaceList(
      ICoreObject target,
      ITypeDescriptorContext context)
    {
      if (target == null)
        return new StandardValuesCollection((ICollection) null);
      List<WizardListElementInterface> interfaceList = new List<WizardListElementInterface>();
      int nodeType;
      bool needIsoSupport;
      this.GetNodeTypeFromProtocolType(out nodeType, out needIsoSupport);
      List<ICoreObject> nodes;
      if (WizardUtilities.IsCpuTypeBase300(target) || WizardUtilities.IsCpuTypeBaseWinAc1500(target) || WizardUtilities.IsCpuTypeBase1200(target) && !WizardUtilities.CpuSupportsTypeSafeDBs(target))
        nodes = WizardUtilities.GetNodes(target, nodeType) as List<ICoreObject>;
      else
        nodes = WizardUtilities.GetNodes(target.GetLinkedObject(BaseDeviceItemData.LogicalContainer), nodeType) as List<ICoreObject>;
      this.GetInterfaceListFromNodes(nodes, ref interfaceList, needIsoSupport);
      // Placeholders are based on RemoteInterface, matching the InvalidId and Invalid handling of
      // the local list.
      if (this.RemoteInterface != null && this.RemoteInterface.Status == WizardInterfaceStatusType.InvalidId)
        interfaceList.Add(new WizardListElementInterface(WizardInterfaceStatusType.InvalidId));
      if (interfaceList.Count == 0)
        interfaceList.Add(new WizardListElementInterface(WizardInterfaceStatusType.Invalid));
      return new StandardValuesCollection((ICollection) interfaceList);
    }

    /// <summary>
    /// ISO gives node type 3 and requires ISO support. FDL gives node type 1 without ISO. Every
    /// other connection type gives node type 3 without ISO.
    /// </summary>
    private void GetNodeTypeFromProtocolType(out int nodeType, out bool needIsoSupport)
    {
      switch (this.AdapterSelectedConnType)
      {
        case WizardConnectionType.ISO:
          nodeType = 3;
          needIsoSupport = true;
          break;
        case WizardConnectionType.FDL:
          nodeType = 1;
          needIsoSupport = false;
          break;
        default:
          nodeType = 3;
          needIsoSupport = false;
          break;
      }
    }

    /// <summary>
    /// Builds interface entries for an existing configured connection. It asks the chosen
    /// connection point to compute its value list by calling the method
    /// GetPropertyAdapterValueList, then converts the returned items. It returns unchanged if
    /// either argument is null.
    /// </summary>
    protected void GetInterfaceListFromConfiguredModeConnection(
      IConnInfo configuredModeConnection,
      ref List<WizardListElementInterface> interfaceList,
      bool localTarget = true)
    {
      if (configuredModeConnection == null || interfaceList == null)
        return;
      bool connPointChosen = false;
      IConfigBase configObject = null;
      ICoreObject remoteTarget = null;
      // The remote side is usable only if the service's remote target resolves to a config object.
      if (this.m_Service.RemoteTarget != null)
        remoteTarget = this.m_Service.RemoteTarget.Target;
      if (remoteTarget != null)
        configObject = this.m_Service.EvvazaBasicsFacade.GetConfigObject(remoteTarget);
      IConfigBase configBase = null;
      IMethodData methodData = null;
      // The local side is always chosen when requested, so LocalConnPoint must be non-null; the
      // remote side also needs a RemoteConnPoint.
      if (localTarget)
      {
        methodData = configuredModeConnection.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();
        configBase = configuredModeConnection.LocalConnPoint;
        connPointChosen = true;
      }
      else if (configuredModeConnection.RemoteConnPoint != null && configObject != null)
      {
        methodData = configuredModeConnection.RemoteConnPoint.EvvazaBasicsFacade.CreateMethodData();
        configBase = configuredModeConnection.RemoteConnPoint;
        connPointChosen = true;
      }
      if (!connPointChosen)
        return;
      methodData.Name = "GetPropertyAdapterValueList";
      methodData.Arguments.Add("IConnInfo", (object) configuredModeConnection);
      // A failed call leaves interfaceList untouched.
      if (!configBase.AcfManager.BaseActions.CallMethod(methodData))
        return;
      // The result is read back from the same method data under PropertyAdapterValueList; anything
      // that is not an IEnumerable is ignored.
      if (!(methodData.Arguments["PropertyAdapterValueList"] is IEnumerable configBases))
        return;
      this.BuildInterfaceListFromConfigBaseCollection(ref interfaceList, configBases);
    }

    /// <summary>
    /// Entries that are not IConfigBase still add an Invalid placeholder, so the list keeps one
    /// item per returned entry; each config base becomes an interface entry with its display name
    /// and cluster IP state.
    /// </summary>
    private void BuildInterfaceListFromConfigBaseCollection(
      ref List<WizardListElementInterface> interfaceList,
      IEnumerable interfaceConfigBaseCollection)
    {
      foreach (object claspInfoObject in interfaceConfigBaseCollection)
      {
        if (!(claspInfoObject is IConfigBase iconfig))
        {
          interfaceList.Add(new WizardListElementInterface(WizardInterfaceStatusType.Invalid));
        }
        else
        {
          ICoreObject contextObject = iconfig.CoreObject;
          string nameWithProtocol = this.Service.Utilities.InterfaceStringBuilder(contextObject);
          NamedValueMamber interfaceInfo = new NamedValueMamber(this.m_Service.Utilities.GetMiscAccName(contextObject), nameWithProtocol);
          interfaceList.Add(new WizardListElementInterface(contextObject, interfaceInfo, WizardUtilities.IsClusterIpActive(contextObject)));
        }
      }
    }

    /// <summary>
    /// Filters nodes into interface entries: type-0 nodes are skipped, FDL accepts only type 1, and
    /// every other connection type accepts types 3 and 7. Nodes whose interface is marked hidden
    /// are skipped. A null node collection adds nothing.
    /// </summary>
    private void GetInterfaceListFromNodes(
      IEnumerable<ICoreObject> nodes,
      ref List<WizardListElementInterface> interfaceList,
      bool needIsoSupport)
    {
      if (nodes == null)
        return;
      foreach (ICoreObject node in nodes)
      {
        int nodeType = WizardUtilities.GetNodeType(node);
        if (nodeType != 0)
        {
          bool nodeTypeFits = false;
          switch (this.AdapterSelectedConnType)
          {
            case WizardConnectionType.FDL:
              nodeTypeFits = nodeType == 1;
              break;
            default:
              nodeTypeFits = nodeType == 3 || nodeType == 7;
              break;
          }
          // When ISO support is required, a type-3 node passes only if its NodeMacProtocolUsed
          // attribute is true, while a type-7 node passes regardless. For example, an ISO
          // connection keeps a type-3 node whose attribute is false out of the list, but keeps any
          // type-7 node.
          if (nodeTypeFits && (!needIsoSupport || nodeType != 3 || this.m_Service.EvvazaBasicsFacade.GetLeanConfigObject(node).AttributeAccess.GetAnyAttribute<bool>("NodeMacProtocolUsed", new AttributeAccessCode(), false)))
          {
            INodeData attributeSet = node.GetAttributeSet(typeof (INodeData), false) as INodeData;
            // A node with no INodeData attribute set is treated as visible.
            if (attributeSet == null || !attributeSet.NodeFeatures.IsInterfaceHidden(node.GetName()))
            {
              string nameWithProtocol = this.Service.Utilities.InterfaceStringBuilder(node);
              NamedValueMamber interfaceInfo = new NamedValueMamber(this.m_Service.Utilities.GetMiscAccName(node), nameWithProtocol);
              interfaceList.Add(new WizardListElementInterface(node, interfaceInfo, WizardUtilities.IsClusterIpActive(node)));
            }
          }
        }
      }
    }
  }
}
