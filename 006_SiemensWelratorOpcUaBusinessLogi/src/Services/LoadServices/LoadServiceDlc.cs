using Siemens.Automation.DomainModel;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.OMSPlus.Managed;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.LoadServices
{
    internal class LoadServiceDlc : DlcBase, IServiceProvider, ICheckBeforeDownload
    {
        #region Fields

        #region private

        private IList<string> m_TargetCoreObjectIds;
        private IObjectFrameNavigationService m_ObjectFrameNavigationService;
        private ILoadMessageHeadline m_LoadMessageHeadline;
        private ILoadConnection m_LoadConnection;
        private ILoadData m_LoadData;
        readonly List<NeedCompile> m_ServerInterfaces = new List<NeedCompile>();
        private const string s_CompiledInterfaceBlobAttribute = "CompiledInterfaceBlob";
        private const string s_LoadTypeArgument = "AdditionalLoadInfo";
        private const string s_OpcUaServerRestart = "OpcUaServerRestartRequiredLoadCondition";
        private string m_LoadType;

        #endregion

        #endregion

        #region DlcBase overrides

        #region PostAttach

        /// <summary>
        /// PostAttach
        /// </summary>
        protected override void PostAttach()
        {
            // Every lookup is null-conditional. If any service is unavailable, the navigation
            // service stays null and no compile objects are found later.
            var opcUaServiceDlc = WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
            var opcUaService = opcUaServiceDlc?.GetService(typeof(IOpcUaService)) as IOpcUaService;
            m_ObjectFrameNavigationService = opcUaService?.ServiceFactory.GetService<IObjectFrameNavigationService>();

            base.PostAttach();
        }

        #endregion

        #region GetService

        /// <summary>
        /// Provide the services of this DLC.
        /// </summary>
        /// <param name="serviceType">Type of the desired service interface.</param>
        /// <returns>The servcie instance if this class supports the service type given as a parameter; otherwise null.</returns>
        public object GetService(Type serviceType)
        {
            // Only the pre-download check is offered. Every other service type gets null.
            if (serviceType == typeof(ICheckBeforeDownload))
            {
                return this;
            }

            return null;
        }

        #endregion

        #endregion DlcBase overrides

        #region ICheckBeforeDownload members

        #region Init

        /// <summary>
        /// Initialize the object with the required data.
        /// </summary>
        /// <param name="id">Unique id of this call.</param>
        /// <param name="command">The command which is beeing put into the lists.</param>
        /// <param name="messagePathFactory">Delegate used to generate message paths.</param>
        /// <param name="loadMessageHeadline">Gives information about the connection the download is related to.</param>
        /// <param name="loadConnection">Provide the loaded targets with the associated information.</param>
        /// <param name="loadData">Provide information about the data to be loaded.</param>
        /// <param name="loadCommonData">Provide information about common data.</param>
        void ICheckBeforeDownload.Init(int id, ICommand command, IMessagePathFactory messagePathFactory, ILoadMessageHeadline loadMessageHeadline, ILoadConnection loadConnection, ILoadData loadData, ILoadCommonData loadCommonData)
        {
            // The capacity is only a hint. Duplicates and objects without a resolvable target are
            // dropped below, so the list may end up shorter.
            m_TargetCoreObjectIds = new List<string>(command.CommandObjects?.Count ?? 0);
            m_ServerInterfaces.Clear();

            if (command.CommandObjects != null)
            {
                foreach (var commandObject in command.CommandObjects)
                {
                    if (commandObject is ICoreObject coreObject)
                    {
                        var targetCoreObjectId = DetermineTargetCoreObjectId(coreObject);
                        // Several command objects may resolve to the same target. Each target id
                        // is kept once, so its interfaces are not queued for compile twice.
                        if (!string.IsNullOrEmpty(targetCoreObjectId) && !m_TargetCoreObjectIds.Contains(targetCoreObjectId))
                        {
                            m_TargetCoreObjectIds.Add(targetCoreObjectId);
                        }
                    }
                }
            }

            m_LoadMessageHeadline = loadMessageHeadline;
            m_LoadData = loadData;
            m_LoadConnection = loadConnection;
            // This stays null when there are no arguments or the argument is absent.
            // CheckBeforeDownload then falls back to comparing compiled data.
            m_LoadType = command.Arguments?[s_LoadTypeArgument]?.ToString();
        }

        #endregion

        #region CheckForNeedCompile

        /// <summary>
        /// Check Class to the target station and add the corresponding compile callbacks to the given list of compiles.
        /// </summary>
        /// <param name="id">Unique id of this call.</param>
        /// <param name="objectsToCompileList">List of compile callbacks to be added to.</param>
        /// <returns>Returns true if a compile is required, otherwise false.</returns>
        bool ICheckBeforeDownload.CheckForNeedCompile(int id, IList<NeedCompile> objectsToCompileList)
        {
            // This is true if at least one client or server interface was queued for any target.
            var compSwFound = false;
            foreach (var interfaceId in m_TargetCoreObjectIds)
            {
                // Find the client SW interfaces of the given target and insert them into the list for compile
                var clientInterfaces = m_ObjectFrameNavigationService?.GetClientConfigurationObjects(interfaceId);
                if (clientInterfaces != null)
                {
                    foreach (var clientInterface in clientInterfaces)
                    {
                        objectsToCompileList.Add(new NeedCompile(clientInterface, "OPCUA_CLIENTSW_COMPILE"));
                        compSwFound = true;
                    }
                }

                // Find the server SW interfaces of the given target and insert them into the list for compile
                var serverInterfaces = m_ObjectFrameNavigationService?.GetServerConfigurationObjects(interfaceId);
                if (serverInterfaces != null)
                {
                    foreach (var serverInterface in serverInterfaces)
                    {
                        var coreObject = new NeedCompile(serverInterface, "OPCUA_SERVERSW_COMPILE");
                        // Server interfaces are also kept here so that CompileDataChanged can read
                        // their compiled blobs later. This list is cleared in Init for each new check.
                        m_ServerInterfaces.Add(coreObject);
                        objectsToCompileList.Add(coreObject);
                        compSwFound = true;
                    }
                }
            }
            return compSwFound;
        }

        #endregion

        #region ExpandDownload

        /// <summary>
        /// This methdode ispends the required downloadobject type according to the given type (download resolvants).
        /// </summary>
        /// <param name="id">Unique id of this call.</param>
        /// <param name="additionalObjectsToDownloadList">List of objects to be downloaded that shall not be touched, added to.</param>
        /// <returns>Returns false since no download resolvant is expanded.</returns>
        bool ICheckBeforeDownload.ExpandDownload(int id, IList<ExpandDownload> additionalObjectsToDownloadList)
        {
            // No extra download objects are added.
            return false;
        }

        #endregion

        #region CheckBeforeDownload

        /// <summary>
        /// Called before start of download.
        /// </summary>
        void ICheckBeforeDownload.CheckBeforeDownload(int id)
        {
            if (WorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.LoadConditionService") is ILoadConditionService loadConditionService)
            {
                // A complete download always forces the server restart condition, even if the
                // compiled interfaces match the device. The comparison runs only for other load
                // types, because the || short-circuits.
                if ((m_LoadType != null && m_LoadType.Equals("COMPLETE")) ||
                       CompileDataChanged())
                {
                    // The stop check runs before the restart condition is set. It adds a stop
                    // request only for the matching controller family.
                    CheckForStopModuleFor1200(loadConditionService);
                    loadConditionService.SetCondition(s_OpcUaServerRestart, m_LoadConnection, m_LoadMessageHeadline, null);
                }
                else
                {
                    var nameObjectCollection = new NameObjectCollection
                    {
                        {
                            "UpToDateLoadType", m_LoadData.LoadType
                        }
                    };

                    loadConditionService.SetCondition("MessageSwIsUpToDate", m_LoadConnection, m_LoadMessageHeadline, nameObjectCollection);
                }
            }
        }

        private void CheckForStopModuleFor1200(ILoadConditionService loadConditionService)
        {
            // A download through a card reader slot does not go to a running device, so no stop
            // condition is raised.
            if (m_LoadConnection?.CardReaderSlot != null)
            {
                return;
            }

            // Only the part of the subtype before the first '.' is compared. Any variant of the
            // S71200 family therefore matches. A null target or subtype skips the stop condition.
            if (m_LoadConnection?.OnlineTarget?.GetSubType()?.Split('.')[0] == "S71200")
            {
                var namObjectCollection = new NameObjectCollection { { "OutOfDateLoadType", m_LoadData.LoadType }};
                loadConditionService.SetCondition("StopModule", m_LoadConnection, m_LoadMessageHeadline, namObjectCollection);
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Dispose the object persistent members used by the object.
        /// </summary>
        void ICheckBeforeDownload.Dispose()
        {
        }

        #endregion

        #endregion ICheckBeforeDownload members

        #region Private Methods

        /// <summary>
        /// Determine the "root" core object of the given configuration object and return its Id.
        /// If there is no such core object, or the Id could not be determined, null is returned.
        /// </summary>
        /// <param name="coreObject">Object for which the corresponding "root" core object has to be determined.</param>
        /// <returns>Id of the corresponding "root" core object, or null.</returns>
        private string DetermineTargetCoreObjectId(ICoreObject coreObject)
        {
            // For a device object, the target is the first linked device item of the controller
            // target type. If no such item exists, the result is null and the object is ignored.
            if (coreObject != null
                && coreObject.GetObjectType().FullName == "Siemens.Welrator.HwConfiguration.Model.DeviceData")
            {
                foreach (ICoreObject deviceItem in coreObject.GetLinkedObjects(DeviceData.DeviceItems))
                {
                    if (deviceItem.GetObjectType().FullName == "Siemens.Welrator.HwConfiguration.Model.S7ControllerTargetData")
                    {
                        return deviceItem.Id.ToString();
                    }
                }
                return null;
            }

            // Any other object resolves through its target. A missing target gives null.
            return coreObject?.GetTarget()?.Id.ToString();
        }

        /// <summary>
        /// Determines whether the compiled SW data has changed.
        /// </summary>
        private bool CompileDataChanged()
        {
            var onlineInterfaces = GetOnlineInterfaces();
            var offlineInterfaces = GetOfflineInterfaces();

            // A different number of interfaces on the device and in the project means something
            // changed, so no pairwise comparison is needed. A failed exploration of the device
            // yields zero online interfaces, which also lands here whenever the project has any.
            if (onlineInterfaces.Count != offlineInterfaces.Count)
            {
                return true;
            }

            // Each offline interface is matched to an online one by RID. A missing match, a forced
            // next download or any difference in content counts as a change. Because the counts
            // were checked equal first, an extra online interface also shows up as a missing match
            // for some offline entry.
            foreach (var csi in offlineInterfaces)
            {
                var onlineCsi = onlineInterfaces.FirstOrDefault(x => x.RID == csi.RID);
                if ((onlineCsi == null) || csi.NextDownloadForced || !onlineCsi.IsEqualTo(csi))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the list of online (already compiled sw) interfaces.
        /// </summary>
        private List<CompiledServerInterface> GetOnlineInterfaces()
        {
            var result = new List<CompiledServerInterface>();
            var addonContainer = GetAddonContainer();
            var addOns = GetChildObjects(addonContainer);

            if (addOns == null)
            {
                return result;
            }

            foreach (var obj in addOns)
            {
                result.Add(CompiledServerInterface.GenerateCompiledServerInterface(obj));
            }

            return result;
        }

        /// <summary>
        /// Gets offline interfaces data
        /// </summary>
        private List<CompiledServerInterface> GetOfflineInterfaces()
        {
            // Interfaces without a compiled blob are skipped. A server interface that has not been
            // compiled yet lowers the offline count, which can make it differ from the online
            // count.
            var result = new List<CompiledServerInterface>();

            foreach (var serverInterface in m_ServerInterfaces)
            {
                var attributeSet = serverInterface.ObjectToCompile?.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
                var blob = attributeSet?.GetAttribute(s_CompiledInterfaceBlobAttribute) as CoreBlob;

                if (blob != null)
                {
                    // The blob is opened for reading only, and the stream is disposed after the
                    // interface has been read from it.
                    using (var stream = blob.GetStream(BlobMode.ReadCreate, FileAccess.Read))
                    {
                        result.Add(CompiledServerInterface.ToObject(stream));
                    }
                }
            }

            return result;
        }

        #region Online object exploration

        /// <summary>
        /// Gets "AddonContainer" object from online target.
        /// If there was an error, returns null.
        /// </summary>
        private Automation.OMSPlus.Managed.Object GetAddonContainer()
        {
            var targetRootObject = new Automation.OMSPlus.Managed.Object();
            var addonContainer = new Automation.OMSPlus.Managed.Object();
            var error = -1;

            // The device root must be explored successfully before the addon container is
            // explored. If either step fails, the method returns null, and the caller treats that
            // as having no online interfaces.
            var expl1Return = m_LoadConnection.ClientSession.Explore(new Rid((uint)ROOTRIDS.DEVICE_RID), true, targetRootObject, ref error);
            if (expl1Return.Succeeded)
            {
                var expl2Return = m_LoadConnection.ClientSession.Explore(new Rid((uint)SSAPIRIDS.AddonContainer_RID), true, addonContainer, ref error);
                if (expl2Return.Succeeded)
                {
                    return addonContainer;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets child objects for the given parent object.
        /// If there was an error, returns null.
        /// </summary>
        private IList<Automation.OMSPlus.Managed.Object> GetChildObjects(Automation.OMSPlus.Managed.Object parent)
        {
            IList<Automation.OMSPlus.Managed.Object> result = new List<Automation.OMSPlus.Managed.Object>();
            // A null parent gives an empty list rather than null, so GetOnlineInterfaces returns
            // zero interfaces.
            if (parent == null)
            {
                return result;
            }

            var iter = new Automation.OMSPlus.Managed.Iterator();

            var iterReturn = iter.InitForEachChildIterator(parent);
            // A failed iterator setup returns null, unlike the empty list returned for a null
            // parent. Both lead to zero online interfaces.
            if (iterReturn.Failed)
            {
                return null;
            }

            // Iteration ends when the iterator has no current object. Next must be called on every
            // pass, or the loop would never end.
            while (iter.CurrentObject != null)
            {
                var child = iter.CurrentObject;
                result.Add(child);
                iter.Next();
            }

            return result;
        }

        #endregion

        #endregion Private Methods
    }
}
