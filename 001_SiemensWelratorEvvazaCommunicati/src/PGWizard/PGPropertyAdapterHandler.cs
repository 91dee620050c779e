/*
 * Serves the property adapters of a connection wizard page for a local target and a remote
 * partner, reading every displayed value from the service's connection-info utilities and writing
 * changes back through them. Most setters come in two forms: the two-argument form packs adapter,
 * value and this handler into a command run by the command processor, and the three-argument form
 * changes the connection directly. After a direct change it refreshes the adapters that depend on
 * the edited field and calls SetAdaptersReadonly, which sets which fields can be edited from the
 * connection type and the online state of the local target. The list builders fill drop-downs with
 * partners or interfaces, using trial connection creation to filter out candidates. The handler
 * lazily creates a utilities object, owns it, and releases it in Dispose.
 */
using System;
using Siemens.Welrator.HwConfiguration.Common.Constants;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using static System.ComponentModel.TypeConverter;
using System.Linq;
using System.Xml.Linq;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Constants;

using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;


namespace Siemens.Welrator.Evvaza.Communications.PGWizard
{
   class PGPropertyAdapterHandler : IDisposable
   {
      /// <summary>
      /// Set after the first Dispose releases the utilities; Dispose passes its negation, so later
      /// calls do nothing.
      /// </summary>
      private bool m_Disposed; // noncritical state
      /// <summary>
      /// Never null once constructed, because the constructor rejects null. This lets the other
      /// methods use the service without checks.
      /// </summary>
      private readonly IPGService m_Service = null;
      /// <summary>
      /// Stored only through the WorkingContext property; the methods here load the command
      /// processor through m_Service.WorkingContext instead.
      /// </summary>
      private IWorkingContext m_WorkingContext = null;

      /// <summary>
      /// Created on first use by the Utilities getter and released and cleared by Dispose, so an
      /// access after Dispose builds a new instance.
      /// </summary>
      private WizardUtilities m_Utilities = null; // noncritical state

      public IWorkingContext WorkingContext
      {
         get
         {
            return m_WorkingContext;
         }
         set
         {
            m_WorkingContext = value;
         }
      }

      /// <summary>
      /// Lazily builds the utilities from the service's working context and editor support, then
      /// returns the same instance until Dispose clears it.
      /// </summary>
      public WizardUtilities Utilities
      {
         get
         {
            if (m_Utilities != null || m_Service == null)
               return m_Utilities;

            m_Utilities = new WizardUtilities(m_Service.WorkingContext, m_Service.EditorSupport);
            return m_Utilities;
         }
      }
      
      /// <summary>
      /// Keeps the service that all getters, setters and list builders work through; a null service
      /// throws ArgumentNullException.
      /// </summary>
      public PGPropertyAdapterHandler(IPGService service)
      {
         if (service == null)
         {
            throw new ArgumentNullException("service");
         }
         m_Service = service;
      }

      
      /// <summary>
      /// Reading this value also recomputes every adapter's read-only and enabled state before it
      /// returns the display name of the property page's environment target.
      /// </summary>
      internal string GetLocalTarget(IWizardPropertyAdapterBase adapter)
      {
         SetAdaptersReadonly();
         return m_Service.Navigation.GetDisplayNameFromTarget(m_Service.EditorSupport.PropertyPageSupportFacade.EnvironmentTarget);
      }

      /// <summary>
      /// Returns the partner value in string form and lets the adapter validate it first.
      /// SetRemoteAddress compares this string with the localized "Unspecified" text.
      /// </summary>
      internal object GetRemotePartner(IWizardPropertyAdapterBase adapter)
      {
         object value = m_Service.ConnInfoUtilites.GetValueFromConnInfoAsString(adapter);

         adapter.ValidateValue(value);

         return value;
      }

      /// <summary>
      /// Creates the base connection to the selected remote partner by a command,
      /// unless the partner is unknown or the local target is online.
      /// </summary>
      /// <param name="adapter"></param>
      /// <param name="propertyValue"></param>
      internal void SetRemotePartner(IWizardPropertyAdapterBase adapter, object propertyValue)
      {
         // A null adapter or value leaves the connection unchanged.
         if (adapter == null || propertyValue == null)
            return;

         // A string value, such as the one SetRemoteAddress passes in, gives a null element here
         // and goes on to the command. Only a partner entry marked unknown stops at this point.
         WizardListElementTarget element = propertyValue as WizardListElementTarget;
         if (element != null && element.IsUnknown)
            return;

         // While the local target is online, the partner cannot be changed, so no command is sent.
         if (m_Service.IsTargetOnline(m_Service.LocalTarget))
            return;

         // The command processor is loaded by name; if it is not available, the change is dropped
         // silently.
         ICommandProcessor cmdProc = m_Service.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
         if (cmdProc == null)
            return;

         // The command carries the adapter, the chosen value, this handler and a flag that turns
         // input validation off. Its target is the connection service of the editor support, and
         // the cast throws InvalidCastException if the editor support is not a PgBaseSupport.
         ICommand cmd = cmdProc.CreateCommand("PGWiz.CreateBaseConnection");
         cmd.Arguments.Add("WizardPropertyAdapterBase", adapter);
         cmd.Arguments.Add("Object", propertyValue);
         cmd.Arguments.Add("PGPropertyAdapterHandler", this);
         cmd.Arguments.Add("RequiresInputValidation", false);
         cmd.CommandTarget = ((PgBaseSupport)m_Service.EditorSupport).PgtConService;

         CommandExecutionResult res = cmdProc.Execute(cmd);
         var result = res.CommandResult.ReturnCode;
      }

      /// <summary>
      /// Direct form of the partner change. A string is passed straight on as a remote-target
      /// change and returns without any refresh. Any other value is cast to a list element, so null
      /// throws NullReferenceException and other types throw InvalidCastException.
      /// </summary>
      internal void SetRemotePartner(IWizardPropertyAdapterBase adapter, object propertyValue, bool withCommand)
      {
         if (propertyValue is string)
         {
            m_Service.ConnInfoUtilites.ChangeConnection(ConnectionChangedReasonCode.RemoteTarget, propertyValue);
            return;
         }

         WizardListElementTarget element = (WizardListElementTarget)propertyValue;
         if (element.IsUnknown)
            return;

         // Both ends are turned into configuration objects so that an existing connection between
         // them can be looked up.
         IConfigBase localPLC = m_Service.EvvazaBasicsFacade.GetConfigObject(m_Service.LocalTarget);
         IConfigBase remotePLC = m_Service.EvvazaBasicsFacade.GetConfigObject(element.Target);

         ushort id = 0;
         // If a connection to this partner already exists, its id (returned through out) is stored
         // as the parameter in IEC hex form and a feedback message is written on its local
         // connection point. Otherwise CreateConnection builds a new connection and stores that
         // connection's id instead.
         IConnInfo connInfo = Utilities.GetConnInfoForConnToTarget(localPLC, remotePLC, out id);
         if (connInfo != null)
         {
            m_Service.SetParam_ID(id.NumberToIecplHexString());
            Utilities.WriteFeedback(connInfo.LocalConnPoint, "CC_CONN_INFO_CONN_DB_CHANGED", "CONN_INFO_CONN_DB_CHANGED");
         }
         else
            CreateConnection(element.Target);

         // Refreshes in order: the connection info first, then the adapters that depend on the
         // partner, then the editable states. The states rely on the connection type that the
         // refreshed info reports.
         m_Service.ConnInfoUtilites.RefreshConnInfoInformation();
         RefreshDependentRemotePLC();
         SetAdaptersReadonly();
      }

      /// <summary>
      /// Finds the project of a target through its device's link navigator. It returns null for a
      /// null target, a missing device, or a result that is not exactly one object.
      /// </summary>
      internal Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigBase GetProjectFromTarget(Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigBase target)
      {
         if (target == null)
            return null;

         Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigBase device = this.m_Service.ConnectionService.ConnLinkModel.GetDevice(target);

         if (device == null)
            return null;

         Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigObjectCollection collection = device.LinkAccess.GetObjects("LinkNavigator", "GetProjectStatic");
         if (collection == null || collection.Count != 1)
            return null;

         return collection[0];
      }

      /// <summary>
      /// Collects the logical elements of a device that can act as a connection target for the
      /// local target, in their link order. An item qualifies only if it is target data, has a
      /// config-base attribute whose type name and version the meta service knows, and passes a
      /// trial connection. A null device gives an empty collection.
      /// </summary>
      internal BrowsableCollection GetDevice2DeviceItems(Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigBase localTarget, ICoreObject device)
      {
         BrowsableCollection browsables = new BrowsableCollection(BrowsableCollectionBehavior.KeepOrder);

         if (device == null)
            return browsables;

         // The using block disposes the linked-object collection after the loop, so no item taken
         // from it is used later as a collection member.
         using (ICoreObjectCollection linkedObjects = device.GetLinkedObjects(Siemens.Automation.DomainModel.DeviceData.LogicalElements))
         {
            int linkCount = linkedObjects.Count;

            for (int i = 0; i < linkCount; i++)
            {
               if (this.m_Service.ConnectionService.ConnNavigation.IsKindOf(linkedObjects[i], typeof(Siemens.Automation.DomainModel.TargetData)))
               {
                  Siemens.Welrator.HwConfiguration.Model.IConfigBaseData attribute = linkedObjects[i].GetAttributeSet(typeof(Siemens.Welrator.HwConfiguration.Model.IConfigBaseData), false) as Siemens.Welrator.HwConfiguration.Model.IConfigBaseData;

                  if (attribute != null)
                  {
                     // A null version skips the element, since its type could not be looked up.
                     DlcVersion version = Siemens.Welrator.HwConfiguration.Basics.Meta.NameVersion.CreateVersionFromString(attribute.ConfigObjectTypeVersion);

                     if (version != null)
                     {
                        if (this.m_Service.EvvazaBasicsFacade.EvvazaMetaService.GetConfigObjectTypeInfo(attribute.ConfigObjectTypeName, version) != null)
                        {
                           IConfigBase aTarget = this.m_Service.EvvazaBasicsFacade.GetConfigObject(linkedObjects[i]);

                           /// Check only, do not write.
                           IConnInfo connInfo = this.m_Service.ConnectionService.CreateConnInfo(localTarget, null, aTarget, null, ConnWayFlags.IsConnCreationOnCDevice | ConnWayFlags.IsWayToTarget);
                           // A fixed connection-point name with all version parts set to -1 is
                           // assigned before the trial, the same as in GetRemotePartnerList.
                           connInfo.ConnNameVersion = new Siemens.Welrator.HwConfiguration.Basics.Meta.NameVersion("S7ConnectionPoint", new DlcVersion(-1, -1, -1, -1));
                           // Only elements for which this trial creation succeeds are added to the
                           // result.
                           if (this.m_Service.ConnectionService.CreateConnection(connInfo, true))
                           {
                              IBrowsable targetItem = linkedObjects[i] as IBrowsable;
                              browsables.Add(targetItem);
                           }
                        }
                     }
                  }
               }
            }
         }

         return browsables;
      }

      internal StandardValuesCollection GetRemotePartnerList(ITypeDescriptorContext context)
      {
         IConfigBase projectPLC = null;
         IConfigBase aPLC = this.m_Service.EvvazaBasicsFacade.GetConfigObject(this.m_Service.LocalTarget);
         if (aPLC != null)
         {
            projectPLC = GetProjectFromTarget(aPLC);
         }
         if (projectPLC == null)
         {
            return null;
         }

         // Candidates are limited to PLCs and OPC servers.
         DeviceTypeFlags deviceTypes = DeviceTypeFlags.S7Plcs;
         deviceTypes |= DeviceTypeFlags.OpcServer;

         IList<ICoreObject> targetItems = WizardUtilities.GetRemotePartnerCoreObjects(aPLC.CoreObject, this.m_Service.EvvazaBasicsFacade, deviceTypes);

         IConnInfo connInfo;
         List<WizardListElementTarget> items = new List<WizardListElementTarget>();
         m_Service.ConnInfoUtilites.GetConnInfo(out connInfo);

         // The current partner is kept so that it can be listed even if a new trial connection to
         // it would fail.
         IConfigBase partner = (connInfo != null) ? connInfo.RemoteTarget : null;

         if (connInfo != null && (connInfo.ConnFlags.HasFlag(ConnFlags.EnableArtificialConn) || connInfo.ConnFlags.HasFlag(ConnFlags.EnableAutoGenConn)))
         {
            items.Add(new WizardListElementTarget(null, WizardControllerTargetType.Unknown, m_Service.ConnInfoUtilites.RemoteTargetName));
         }
         else
         {
            items.Add(new WizardListElementTarget(null, WizardControllerTargetType.None, string.Empty));
         }

         // Each candidate gets a trial connection from the local target with the device-creation
         // and way-to-target flags.
         foreach (ICoreObject aTargetItem in targetItems)
         {
            ConnWayFlags connFlags = ConnWayFlags.IsConnCreationOnCDevice;
            connFlags |= ConnWayFlags.IsWayToTarget;
            /// Check only, do not write.
            IConnInfo aConnInfo = m_Service.ConnectionService.CreateConnInfo(aPLC, null, m_Service.EvvazaBasicsFacade.GetConfigObject(aTargetItem), null, connFlags);
            aConnInfo.ConnNameVersion = new Siemens.Welrator.HwConfiguration.Basics.Meta.NameVersion("S7ConnectionPoint", new DlcVersion(-1, -1, -1, -1));
            // When the remote device and remote target are the same object, the candidate is a
            // device rather than a target, so its inner targets are listed instead. The
            // option-configuration check is made on the outer candidate, so either all of its
            // inner targets are added or none of them, and continue skips the direct handling
            // below.
            if (aConnInfo.RemoteDevice == aConnInfo.RemoteTarget)
            {
               BrowsableCollection browserItems = GetDevice2DeviceItems(aPLC, aTargetItem);

               foreach (object value in browserItems)
               {
                  ICoreObject innerTarget = value as IBrowsable as ICoreObject;

                  if (!WizardUtilities.CheckS7OptConfiguration(m_Service.LocalTarget, m_Service.EvvazaBasicsFacade, aTargetItem))
                     items.Add(new WizardListElementTarget(innerTarget, m_Service.Navigation.GetDisplayNameFromTarget(innerTarget)));
               }
               continue;
            }

            // The current partner is compared by reference and is always added. Other candidates
            // are added only when trial creation succeeds. Example: with candidates P (the current
            // partner) and Q (trial fails), the list is the first entry followed by P.
            if (partner != null && partner == aConnInfo.RemoteTarget)
            {
               items.Add(new WizardListElementTarget(aTargetItem, m_Service.Navigation.GetDisplayNameFromTarget(aTargetItem)));
            }
            else if (this.m_Service.ConnectionService.CreateConnection(aConnInfo, true))
            {
               items.Add(new WizardListElementTarget(aTargetItem, m_Service.Navigation.GetDisplayNameFromTarget(aTargetItem)));
            }
         }

         return new StandardValuesCollection(items);
      }

      /// <summary>
      /// The three image getters return the raw connection-info value; which image is returned
      /// depends only on the adapter passed in.
      /// </summary>
      internal object GetLocalTargetImage(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter);
      }

      internal object GetRemoteTargetImage(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter);
      }

      internal object GetConnLineImage(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter);
      }

      /// <summary>
      /// Gets the local interface of the connection.
      /// </summary>
      /// <param name="adapter">Using adapter</param>
      /// <returns>The readonly local interface object from connectiontable</returns>
      internal virtual object GetLocalInterface(IWizardPropertyAdapterBase adapter)
      {
         // value is the interface node of this adapter, and interfaceValue is the local endpoint
         // object used to name the access. With no node, the result is the None element if an
         // endpoint exists and an empty string if it does not, so callers receive either a string
         // or a list element.
         ICoreObject value = m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter) as ICoreObject;
         ICoreObject interfaceValue = m_Service.ConnInfoUtilites.GetValueFromConnInfo(m_Service.Adapter_EndPointNameLocal) as ICoreObject;
         if (value == null)
         {
            if (interfaceValue != null)
               return GetNoneInterface();
            return string.Empty;
         }
         IConfigBase connNode = m_Service.EvvazaBasicsFacade.GetConfigObject(value);
         NamedValueMamber nvm = new NamedValueMamber(m_Service.ConnInfoUtilites.GetMiscAccName(connNode, interfaceValue, m_Service.EvvazaBasicsFacade), BuildInterfaceString(m_Service.EvvazaBasicsFacade.GetConfigObject(value)));
         return new WizardListElementInterface(value, nvm);
      }

      /// <summary>
      /// Same command pattern as SetRemotePartner, using the interface-change command with Local
      /// set to true.
      /// </summary>
      internal void SetLocalInterface(IWizardPropertyAdapterBase adapter, object propertyValue)
      {
         // sanity checks
         if (adapter == null || propertyValue == null)
            return;

         // sanity check 2
         ICommandProcessor cmdProc = m_Service.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
         if (cmdProc == null)
            return;

         ICommand cmd = cmdProc.CreateCommand("PGWiz.ChangeInterface");
         cmd.Arguments.Add("WizardPropertyAdapterBase", adapter);
         cmd.Arguments.Add("Object", propertyValue);
         cmd.Arguments.Add("PGPropertyAdapterHandler", this);
         cmd.Arguments.Add("Local", true);
         cmd.Arguments.Add("RequiresInputValidation", false);
         cmd.CommandTarget = ((PgBaseSupport)m_Service.EditorSupport).PgtConService;

         CommandExecutionResult res = cmdProc.Execute(cmd);
         var result = res.CommandResult.ReturnCode;
      }

      /// <summary>
      /// Direct local interface change. Only an element that carries a node whose configuration
      /// object can be resolved changes the connection. Any other value skips straight to the info
      /// update and refreshes.
      /// </summary>
      internal void SetLocalInterface(IWizardPropertyAdapterBase adapter, object propertyValue, bool withCommand)
      {
         WizardListElementInterface interfaces = propertyValue as WizardListElementInterface;
         if (interfaces != null && interfaces.Node != null)
         {
            IConfigObject node = m_Service.EvvazaBasicsFacade.GetConfigObject(interfaces.Node);
            if (node == null)
               return;
            m_Service.ConnInfoUtilites.ChangeConnection(ConnectionChangedReasonCode.LocalNodeConnPoint, node);

            /// For this node type always set the S7Tcpip property on both connection points of the connInfo.
            if (WizardUtilities.GetNodeType(interfaces.Node) == 3)
            {
               IConnInfo connInfo;
               m_Service.ConnInfoUtilites.GetConnInfo(out connInfo);
               if (connInfo != null && connInfo.RemoteConnPoint != null)
               {
                  AttributeAccessCode attrAccessCode = new AttributeAccessCode();
                  if (!(connInfo.RemoteConnPoint.AttributeAccess.GetAnyAttribute<bool>("ConnS7TcpIp", attrAccessCode, true)))
                  {
                     attrAccessCode = connInfo.RemoteConnPoint.AttributeAccess.SetAnyAttribute<bool>("ConnS7TcpIp", true);
                  }
                  // Resets the access code from the remote read so the local read starts from a
                  // clean state.
                  attrAccessCode.Reset();
                  if (!(connInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute<bool>("ConnS7TcpIp", attrAccessCode, true)))
                  {
                     attrAccessCode = connInfo.LocalConnPoint.AttributeAccess.SetAnyAttribute<bool>("ConnS7TcpIp", true);
                  }
               }
            }
         }

         // Reads the connection info again after the change and pushes it back into the utilities
         // before the dependent adapters refresh.
         IConnInfo info;
         m_Service.ConnInfoUtilites.GetConnInfo(out info);
         if (info != null)
         {
            m_Service.ConnInfoUtilites.SetConnInfoInformation(info);
         }

         RefreshDependentLocalInterfaceNode();
         SetAdaptersReadonly();
      }

      /// <summary>
      /// Builds the local interface drop-down from the nodes possible for the local connection
      /// point, each named relative to the local target. If the current node is not among them, it
      /// is put first. Example: candidates A and B with current node C give C, A, B. A None entry
      /// appears only when the list would otherwise be empty, and no connection info gives an empty
      /// list.
      /// </summary>
      internal StandardValuesCollection GetLocalInterfaceList(ITypeDescriptorContext context)
      {
         List<WizardListElementInterface> items = new List<WizardListElementInterface>();
         IConnInfo connInfo;
         m_Service.ConnInfoUtilites.GetConnInfo(out connInfo);
         if (connInfo == null)
         {
            return new StandardValuesCollection(items);
         }

         IConfigObjectCollection connTablePossibleConnNodes = m_Service.ConnectionService.ConnLinkModel.GetPossibleNodes(connInfo.LocalConnPoint, true);
         foreach (IConfigBase connNode in connTablePossibleConnNodes)
         {
            ICoreObject interfaceValue = connInfo.LocalTarget.CoreObject;
            NamedValueMamber nvm = new NamedValueMamber(m_Service.ConnInfoUtilites.GetMiscAccName(connNode, interfaceValue, m_Service.EvvazaBasicsFacade), BuildInterfaceString(connNode.ConfigObject));
            items.Add(new WizardListElementInterface(connNode.CoreObject, nvm));
         }

         ICoreObject value = m_Service.ConnInfoUtilites.GetValueFromConnInfo(m_Service.Adapter_InterfaceListLocal) as ICoreObject;
         IConfigBase valueNode = m_Service.EvvazaBasicsFacade.GetConfigObject(value);
         if (value != null && !connTablePossibleConnNodes.Contains(valueNode))
         {
            NamedValueMamber nvm = new NamedValueMamber(m_Service.ConnInfoUtilites.GetMiscAccName(valueNode, connInfo.LocalTarget.CoreObject, m_Service.EvvazaBasicsFacade), BuildInterfaceString(valueNode.ConfigObject));
            items.Insert(0, new WizardListElementInterface(valueNode.CoreObject, nvm));
         }

         if (items.Count == 0)
         {
            items.Add(GetNoneInterface());
         }

         return new StandardValuesCollection(items);
      }

      /// <summary>
      /// Remote counterpart of GetLocalInterface, naming the node relative to the partner's
      /// endpoint object. It also returns either an empty string or a list element.
      /// </summary>
      internal object GetRemoteInterface(IWizardPropertyAdapterBase adapter)
      {
         ICoreObject value = m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter) as ICoreObject;
         ICoreObject interfaceValue = m_Service.ConnInfoUtilites.GetValueFromConnInfo(m_Service.Adapter_EndPointNamePartner) as ICoreObject;
         if (value == null)
         {
            if (interfaceValue != null)
               return GetNoneInterface();
            return string.Empty;
         }
         IConfigBase connNode = m_Service.EvvazaBasicsFacade.GetConfigObject(value);
         NamedValueMamber nvm = new NamedValueMamber(m_Service.ConnInfoUtilites.GetMiscAccName(connNode, interfaceValue, m_Service.EvvazaBasicsFacade), BuildInterfaceString(m_Service.EvvazaBasicsFacade.GetConfigObject(value)));
         return new WizardListElementInterface(value, nvm);
      }

      /// <summary>
      /// Same command pattern as SetLocalInterface, with Local set to false.
      /// </summary>
      internal void SetRemoteInterface(IWizardPropertyAdapterBase adapter, object propertyValue)
      {
         // sanity checks
         if (adapter == null || propertyValue == null)
            return;

         // sanity check 2
         ICommandProcessor cmdProc = m_Service.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
         if (cmdProc == null)
            return;

         ICommand cmd = cmdProc.CreateCommand("PGWiz.ChangeInterface");
         cmd.Arguments.Add("WizardPropertyAdapterBase", adapter);
         cmd.Arguments.Add("Object", propertyValue);
         cmd.Arguments.Add("PGPropertyAdapterHandler", this);
         cmd.Arguments.Add("Local", false);
         cmd.Arguments.Add("RequiresInputValidation", false);
         cmd.CommandTarget = ((PgBaseSupport)m_Service.EditorSupport).PgtConService;

         CommandExecutionResult res = cmdProc.Execute(cmd);
         var result = res.CommandResult.ReturnCode;
      }

      /// <summary>
      /// Direct remote interface change. Unlike the local side, it sets no flags and does not push
      /// the connection info back before refreshing.
      /// </summary>
      internal void SetRemoteInterface(IWizardPropertyAdapterBase adapter, object propertyValue, bool withCommand)
      {
         WizardListElementInterface interfaces = propertyValue as WizardListElementInterface;
         // sanity checks
         if (interfaces != null && interfaces.Node != null)
         {
            IConfigObject node = m_Service.EvvazaBasicsFacade.GetConfigObject(interfaces.Node);
            if (node == null)
               return;
            m_Service.ConnInfoUtilites.ChangeConnection(ConnectionChangedReasonCode.RemoteNodeConnPoint, node);
         }

         RefreshDependentRemoteInterfaceNode();
         SetAdaptersReadonly();
      }

      /// <summary>
      /// Gives an empty string for a null node, so list entries always get a display text.
      /// </summary>
      internal string BuildInterfaceString(Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigBase node)
      {
         if (node != null)
         {
            return m_Service.ConnectionService.ConnUtilities.GetInterfaceDisplayName(node);
         }
         return string.Empty;
      }

      /// <summary>
      /// Builds the partner interface drop-down. It is empty when no partner endpoint or no
      /// connection info is present. Possible nodes are requested for the local connection point
      /// with false, where the local list passes true. None is added when there are no candidates,
      /// yet a current node outside the candidates is still put in front. Example: no candidates
      /// and current node C give C, None.
      /// </summary>
      internal StandardValuesCollection GetRemoteInterfaceList(ITypeDescriptorContext context)
      {
         List<WizardListElementInterface> items = new List<WizardListElementInterface>();
         IConfigBase remoteTarget = m_Service.EvvazaBasicsFacade.GetConfigObject(m_Service.ConnInfoUtilites.GetValueFromConnInfo(m_Service.Adapter_EndPointNamePartner) as ICoreObject);
         if (remoteTarget == null)
         {
            return new StandardValuesCollection(items);
         }

         IConnInfo connInfo;
         m_Service.ConnInfoUtilites.GetConnInfo(out connInfo);

         if (connInfo == null)
         {
            return new StandardValuesCollection(items);
         }

         IConfigObjectCollection connTablePossibleConnNodes = m_Service.ConnectionService.ConnLinkModel.GetPossibleNodes(connInfo.LocalConnPoint, false);
         if (connTablePossibleConnNodes.Count == 0)
         {
            items.Add(GetNoneInterface());
         }

         foreach (IConfigBase connNode in connTablePossibleConnNodes)
         {
            NamedValueMamber nvm = new NamedValueMamber(m_Service.ConnInfoUtilites.GetMiscAccName(connNode, remoteTarget.CoreObject, m_Service.EvvazaBasicsFacade), BuildInterfaceString(connNode.ConfigObject));
            items.Add(new WizardListElementInterface(connNode.CoreObject, nvm));
         }

         ICoreObject value = m_Service.ConnInfoUtilites.GetValueFromConnInfo(m_Service.Adapter_InterfaceListPartner) as ICoreObject;
         IConfigBase valueNode = m_Service.EvvazaBasicsFacade.GetConfigObject(value);
         if (value == null || connTablePossibleConnNodes.Contains(valueNode))
         {
            return new StandardValuesCollection(items);
         }

         // The inserted current node is named relative to the connection info's remote target,
         // while the candidates use the partner endpoint resolved above.
         NamedValueMamber nvmc = new NamedValueMamber(m_Service.ConnInfoUtilites.GetMiscAccName(valueNode.ConfigObject, connInfo.RemoteTarget.CoreObject, this.m_Service.EvvazaBasicsFacade), this.BuildInterfaceString(valueNode.ConfigObject));
         items.Insert(0, new WizardListElementInterface(valueNode.CoreObject, nvmc));

         return new StandardValuesCollection(items);
      }

      /// <summary>
      /// The placeholder entry used when no interface can be offered.
      /// </summary>
      internal WizardListElementInterface GetNoneInterface()
      {
         return new WizardListElementInterface(WizardInterfaceStatusType.None);
      }

      internal string GetLocalSubnetType(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter) as string;
      }

      internal object GetLocalSubnetImage(IWizardPropertyAdapterBase adapter)
      {
         object value = m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter);

         // The row is shown only while a subnet image exists. The remote image getter below does
         // the same.
         adapter.Browsable = (value != null);

         return value;
      }

      internal string GetRemoteSubnetType(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter) as string;
      }

      internal object GetRemoteSubnetImage(IWizardPropertyAdapterBase adapter)
      {
         object value = m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter);

         adapter.Browsable = (value != null);

         return value;
      }

      /// <summary>
      /// Gets the warning icon shown with the multiuser note.
      /// </summary>
      /// <param name="adapter"></param>
      /// <returns></returns>
      public object GetMuNoteWarningIcon(IWizardPropertyAdapterBase adapter)
      {
         // The icon is loaded from an embedded resource whose name is this namespace prefix plus
         // the file name.
         string resStream = "Siemens.Welrator.Evvaza.Communications.Resources.";
         return m_Service.ResourceManager.GetImageFromResourceStream(resStream + "ICO_PE_InfoWarning2.ico");
      }

      internal string GetLocalSubnetName(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter) as string;
      }

      internal string GetRemoteSubnetName(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter) as string;
      }

      internal string GetLocalAddress(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter) as string;
      }

      internal string GetRemoteAddress(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter) as string;
      }

      /// <summary>
      /// Applies the address first. A non-empty address then turns a partner shown as the localized
      /// "Unspecified" into the localized "Unknown". Because that value is a string, the
      /// two-argument SetRemotePartner sends it as a command.
      /// </summary>
      internal void SetRemoteAddress(IWizardPropertyAdapterBase adapter, object propertyValue)
      {
         m_Service.ConnInfoUtilites.ChangeConnection(Siemens.Welrator.HwConfiguration.Common.Constants.ConnectionChangedReasonCode.RemoteAddress, propertyValue);

         /// Fill Partner field automatically for a valid address
         if (propertyValue != null && propertyValue.ToString().Length > 0)
         {
            string unspecifiedTarget = new MultiLanguageString("Unspecified", typeof(Resources.Communications)).ToString();
            string unknownTarget = new MultiLanguageString("Unknown", typeof(Resources.Communications)).ToString();
            if (GetRemotePartner(m_Service.Adapter_EndPointNamePartner).ToString() == unspecifiedTarget)
            {
               SetRemotePartner(m_Service.Adapter_EndPointNamePartner, unknownTarget);
            }
         }

         RefreshDependentRemoteAddress();
         SetAdaptersReadonly();
      }

      internal string GetConnectionName(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter) as string;
      }

      internal void SetConnectionName(IWizardPropertyAdapterBase adapter, object propertyValue)
      {
         m_Service.ConnInfoUtilites.ChangeConnection(Siemens.Welrator.HwConfiguration.Common.Constants.ConnectionChangedReasonCode.ConnectionName, propertyValue);
      }

      /// <summary>
      /// The stored id is a decimal string parsed into a ushort; non-numeric text throws
      /// FormatException and values above 65535 throw OverflowException. An empty value, or a null
      /// adapter, gives an empty string. The hex text is validated by the adapter before it is
      /// returned.
      /// </summary>
      internal object GetConnectionId(IWizardPropertyAdapterBase adapter)
      {
         string connectionIdStr = m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter) as string;
         if (string.IsNullOrEmpty(connectionIdStr) || adapter == null)
         {
            return string.Empty;
         }
         string connectionIdHexStr = WizardStringUtilities.ConvertToHexStringSmall(ushort.Parse(connectionIdStr));
         adapter.ValidateValue(connectionIdHexStr);
         return connectionIdHexStr;
      }

      internal object GetActiveConnection(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter);
      }

      /// <summary>
      /// Changing whether this end sets up the connection can change what the other fields allow,
      /// so the editable states are recomputed.
      /// </summary>
      internal void SetActiveConnection(IWizardPropertyAdapterBase adapter, object propertyValue)
      {
         m_Service.ConnInfoUtilites.ChangeConnection(Siemens.Welrator.HwConfiguration.Common.Constants.ConnectionChangedReasonCode.ActiveConnection, propertyValue);
         SetAdaptersReadonly();
      }

      internal object GetConnectionOneWay(IWizardPropertyAdapterBase adapter)
      {
         return m_Service.ConnInfoUtilites.GetValueFromConnInfo(adapter);
      }

      /// <summary>
      /// One-way mode is applied as a UEP-mode change, then the editable states are recomputed.
      /// </summary>
      internal void SetConnectionOneWay(IWizardPropertyAdapterBase adapter, object propertyValue)
      {
         m_Service.ConnInfoUtilites.ChangeConnection(Siemens.Welrator.HwConfiguration.Common.Constants.ConnectionChangedReasonCode.UepMode, propertyValue);
         SetAdaptersReadonly();
      }

      /// <summary>
      /// Sets which adapters can be edited, in three cases, and refreshes each adapter right after
      /// it is changed. With no connection info, or with the local target online, every connection
      /// field is locked and the partner name is locked only when online. A specified connection
      /// opens both interface lists and the name. An unspecified connection opens the local
      /// interface and the partner address. Any other connection type leaves all states unchanged.
      /// </summary>
      public void SetAdaptersReadonly()
      {
         IWizardPropertyAdapterBase propertyAdapter;

         // Only two states are used here: ProjectWideOnline when the service reports the local
         // target online, and Unknown otherwise.
         TargetOnlineState targetOnline = TargetOnlineState.Unknown;
         if (this.m_Service.IsTargetOnline(this.m_Service.LocalTarget))
            targetOnline = TargetOnlineState.ProjectWideOnline;
         
         if (m_Service.ConnInfoUtilites.ConnectionTypeInfo == PGConnInfoUtilities.ConnectionType.NoConnInfoGiven ||
             targetOnline == TargetOnlineState.ProjectWideOnline)
         {
            propertyAdapter = m_Service.Adapter_InterfaceListLocal;
            propertyAdapter.ReadOnlyInternal = true;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_InterfaceListPartner;
            propertyAdapter.ReadOnlyInternal = true;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnAddressPartner;
            propertyAdapter.ReadOnlyInternal = true;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnectionNameLocal;
            propertyAdapter.ReadOnlyInternal = true;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnectionActiveConnection;
            propertyAdapter.Enable = false;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnectionOneWay;
            propertyAdapter.Enable = false;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_EndPointNamePartner;
            propertyAdapter.ReadOnlyInternal = (targetOnline == TargetOnlineState.ProjectWideOnline);
            RefreshAdapter(propertyAdapter);
         }
         else if (m_Service.ConnInfoUtilites.ConnectionTypeInfo == PGConnInfoUtilities.ConnectionType.SpecifiedConnection)
         {
            propertyAdapter = m_Service.Adapter_InterfaceListLocal;
            propertyAdapter.ReadOnlyInternal = false;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_InterfaceListPartner;
            propertyAdapter.ReadOnlyInternal = false;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnAddressPartner;
            propertyAdapter.ReadOnlyInternal = true;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnectionNameLocal;
            propertyAdapter.ReadOnlyInternal = false;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnectionActiveConnection;
            propertyAdapter.Enable = m_Service.ConnInfoUtilites.IsActiveEstablishmentPossible;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnectionOneWay;
            propertyAdapter.Enable = m_Service.ConnInfoUtilites.IsUnilateralPossible;
            // One-way is made read-only as well as disabled when a unilateral connection is not
            // possible.
            propertyAdapter.ReadOnlyInternal = !m_Service.ConnInfoUtilites.IsUnilateralPossible;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_EndPointNamePartner;
            propertyAdapter.ReadOnlyInternal = (targetOnline == TargetOnlineState.ProjectWideOnline);
            RefreshAdapter(propertyAdapter);
         }
         else if (m_Service.ConnInfoUtilites.ConnectionTypeInfo == PGConnInfoUtilities.ConnectionType.UnspecifiedConnection)
         {
            propertyAdapter = m_Service.Adapter_InterfaceListLocal;
            propertyAdapter.ReadOnlyInternal = false;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_InterfaceListPartner;
            propertyAdapter.ReadOnlyInternal = true;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnAddressPartner;
            propertyAdapter.ReadOnlyInternal = false;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnectionNameLocal;
            propertyAdapter.ReadOnlyInternal = false;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnectionActiveConnection;
            propertyAdapter.Enable = m_Service.ConnInfoUtilites.IsActiveEstablishmentPossible;
            RefreshAdapter(propertyAdapter);

            propertyAdapter = m_Service.Adapter_ConnectionOneWay;
            propertyAdapter.Enable = m_Service.ConnInfoUtilites.IsUnilateralPossible;
            RefreshAdapter(propertyAdapter);

            // The online case always takes the first branch, so targetOnline is Unknown here and
            // the partner name is enabled.
            if (targetOnline != TargetOnlineState.Unknown)
               return;
            propertyAdapter = m_Service.Adapter_EndPointNamePartner;
            propertyAdapter.Enable = true;
            RefreshAdapter(propertyAdapter);
         }
      }

      /// <summary>
      /// A new local interface can change the local subnet and address and the partner's interface
      /// choices. So it also runs the remote chain.
      /// </summary>
      private void RefreshDependentLocalInterfaceNode()
      {
         RefreshAdapter(m_Service.Adapter_ConnSubnetLocal);
         RefreshAdapter(m_Service.Adapter_ConnSubnetImageLocal);
         RefreshAdapter(m_Service.Adapter_ConnSubnetNameLocal);
         RefreshAdapter(m_Service.Adapter_ConnAddressLocal);

         RefreshAdapter(m_Service.Adapter_InterfaceListPartner);
         RefreshDependentRemoteInterfaceNode(); // now for X-HOST
      }

      /// <summary>
      /// The remote interface determines the partner subnet and address, the connection line image
      /// and which connection modes are possible.
      /// </summary>
      private void RefreshDependentRemoteInterfaceNode()
      {
         RefreshAdapter(m_Service.Adapter_ConnSubnetPartner);
         RefreshAdapter(m_Service.Adapter_ConnSubnetImagePartner);
         RefreshAdapter(m_Service.Adapter_ConnSubnetNamePartner);
         RefreshAdapter(m_Service.Adapter_ConnAddressPartner);

         RefreshAdapter(m_Service.Adapter_ConnLineImage);

         RefreshAdapter(m_Service.Adapter_ConnectionActiveConnection);
         RefreshAdapter(m_Service.Adapter_ConnectionOneWay);
      }

      /// <summary>
      /// A new partner affects its interface list and image, both interface chains, and the
      /// connection name and id. That is why SetRemotePartner calls it after refreshing the
      /// connection info.
      /// </summary>
      private void RefreshDependentRemotePLC()
      {
         RefreshAdapter(m_Service.Adapter_InterfaceListPartner);
         RefreshAdapter(m_Service.Adapter_EndPointImagePartner);

         RefreshDependentLocalInterfaceNode();

         RefreshAdapter(m_Service.Adapter_ConnectionNameLocal);
         RefreshAdapter(m_Service.Adapter_ConnectionIdLocal);
      }

      private void RefreshDependentRemoteAddress()
      {
         RefreshAdapter(m_Service.Adapter_EndPointNamePartner);
      }

      /// <summary>
      /// Adapters that are not wizard adapters, including null, are skipped. Others are refreshed
      /// for all reasons twice, first with false and then with true.
      /// </summary>
      private void RefreshAdapter(Siemens.Automation.Basics.DataBinding.IPropertyAdapter adapter)
      {
         IWizardPropertyAdapterBase wizAdapter = adapter as IWizardPropertyAdapterBase;

         if (wizAdapter == null)
            return;

         wizAdapter.Refresh(PropertyChangedReason.All, false);
         wizAdapter.Refresh(PropertyChangedReason.All, true);
      }

      /// <summary>
      /// Lets the service create the connection. It then reads the local point's ConnId and stores
      /// it as the id parameter in IEC hex form. The cast to ushort keeps only the low 16 bits, so
      /// 65537 becomes 1. The name and id adapters are looked up by key and refreshed.
      /// </summary>
      public void CreateConnection(ICoreObject remoteTarget)
      {
         IConnInfo connInfo = m_Service.CreateConnection(remoteTarget);

         if (connInfo != null && connInfo.LocalConnPoint != null)
         {
            AttributeAccessCode attrAccessCode = new AttributeAccessCode();
            long id = connInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute<long>("ConnId", attrAccessCode, 0L);
            m_Service.SetParam_ID(((ushort)id).NumberToIecplHexString());
         }

         RefreshAdapter(m_Service.BasePropertyContainer["TechFunc.ConnectionNameLocal"]);
         RefreshAdapter(m_Service.BasePropertyContainer["TechFunc.ConnectionIdLocal"]);
      }

      /// <summary>
      /// Follows the node's link to its subnet in both directions and returns the subnet id as a
      /// long. It returns -1 for a null node, a node with no subnet, or a subnet without subnet
      /// data.
      /// </summary>
      public long GetSubnetId(ICoreObject node)
      {
         // Get Subnet ID
         if (node == null)
         {
            return -1;
         }
         ICoreObject subnet = node.GetLinkedObject("Subnet", GetLinkedObjectsFlags.FollowDown | GetLinkedObjectsFlags.FollowUp);
         if (subnet == null)
         {
            return -1;
         }
         Siemens.Welrator.HwConfiguration.Model.ISubnetData subnetData = subnet.GetAttributeSet(typeof(Siemens.Welrator.HwConfiguration.Model.ISubnetData)) as Siemens.Welrator.HwConfiguration.Model.ISubnetData;
         if (subnetData == null)
         {
            return -1;
         }
         return (long)subnetData.NetSubnetId;
      }

      #region IDisposable Members

      /// <summary>
      /// The first call passes true and releases the utilities; later calls pass false and return
      /// at once.
      /// </summary>
      public void Dispose()
      {
         Dispose(!m_Disposed);
      }

      private void Dispose(bool disposing)
      {
         if (!disposing)
            return;

         if (m_Utilities != null)
            m_Utilities.Dispose();

         m_Utilities = null;

         m_Disposed = true;
      }

      #endregion
   }
}
