using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// default implementation of inbox data object
    /// </summary>
    /// <remarks>
    /// This object is a wrapper around a core object, in order to make a public contract for wizard parts via IWizardDataObject
    /// interface. This class hides the implementation details like accessing the core object 
    /// via the property frame.
    /// Do not use this class outside of the implementation project of the built-in wizards.
    /// </remarks>
    internal class WizardDataObject : IWizardDataObject
    {

        #region private variables
        private readonly IWizardDbDataManager m_DataManager;
        private readonly ITService m_Service = null;
        /// <summary>
        /// Dictionary that acts a cache for values which are stored in data layer items.
        /// </summary>
        private readonly Dictionary<string, object> m_CachedValueDictionary; 
        private IConnPointHandler m_ConnPointHandler;
        private ICoreObject m_ConnPoint;
        #endregion

        #region public properties

        /// <summary>
        /// Identifies this db as a global db
        /// </summary>
        public bool IsGlobalDb
        {
            get { return DataManager.IsGlobalDb; }
        }

        /// <summary>
        /// Identifies this db as a configured connection db
        /// </summary>
        public bool IsConfiguredConnectionDb
        {
            get
            {
                return m_DataManager != null && m_DataManager.DbType == WizardDbType.TCON_Configured;
            }
        }



        /// <summary>
        /// object wraps the data block's udt as a core object
        /// </summary>
        /// 
        public ICoreObject CoreObject
        {
            get { return m_DataManager.CoreObject; }
        }

        /// <summary>
        /// connection point object. In the case of a configured connection 
        /// it is any connection object (local or remote). 
        /// In the case of a programmatic connection it is any 
        /// connection point of the header part of the connection programmatic attributes block.
        /// </summary>
        public ICoreObject ConnPoint
        {
            // The connection point is resolved lazily from the handler on first read and stored;
            // once a non-null value is stored the handler is not asked again until the point is
            // reset to null.
            get { return m_ConnPoint ?? (ConnPoint = m_ConnPointHandler.GetConnPointAssignedToUdt(this)); }
            private set
            {
                // Assigning the same point again is a no-op, so repeated setter calls leave the
                // stored reference untouched.
                if (Equals(m_ConnPoint, value))
                    return;

                m_ConnPoint = value;
                return;
            }
        }

        /// <summary>
        /// property that allows to access the DataManager.
        /// </summary>
        public IWizardDbDataManager DataManager
        {
            get { return m_DataManager; }
        }

        /// <summary>
        /// Flag which defines if the DataBlock on which the DataObejct is created is a typesafe DB
        /// </summary>
        public bool IsTypeSafeDb
        {
            get { return DataManager != null && DataManager.IsTypeSafeDb; }
        }

        /// <summary>
        /// Property defines if the wizard DB is the local or the remote DB
        /// </summary>
        public DataLayerPartner DbDataLayerPartner
        {
            get { return DataManager.DbDataLayerPartner; }
        }

        #endregion

        #region public methods
        /// <summary>
        /// creates instance of wizard data object
        /// </summary>
        /// <param name="service"></param>
        /// <param name="dataBlock"></param>
        /// <param name="layerPartner">defines if the wizard DB is the local or the remote DB</param>
        /// <param name="forceCreate">force creation of data objects even for blocks, whose structure is not supported by the wizard framework</param>
        /// <returns></returns>
        internal static IWizardDataObject CreateDataObject(ITService service, ICoreObject dataBlock, DataLayerPartner layerPartner, bool forceCreate)
        {
            // Blocks whose structure the wizard framework does not support yield null unless
            // forceCreate is set, so callers must check for null.
            if (WizardBase.WizardBlockService.IsBlockStructureSupported(dataBlock) || forceCreate)
                return new WizardDataObject(service, dataBlock, layerPartner);
            return null;
        }

        /// <summary>
        /// creates instance of wizard data object
        /// </summary>
        /// <param name="service"></param>
        /// <param name="dataBlock"></param>
        /// <param name="layerPartner">defines if the wizard DB is the local or the remote DB</param>
        /// <param name="connPoint"></param>
        /// <param name="forceCreate">force creation of data objects even for blocks, whose structure is not supported by the wizard framework</param>
        /// <returns></returns>
        internal static IWizardDataObject CreateDataObject(ITService service, ICoreObject dataBlock, DataLayerPartner layerPartner, ICoreObject connPoint, bool forceCreate)
        {
            if (WizardBase.WizardBlockService.IsBlockStructureSupported(dataBlock) || forceCreate)
                return new WizardDataObject(service, dataBlock, layerPartner, connPoint);
            return null;
        }

        /// <summary>
        /// Returns null when the service has no editor support or the block is already deleted; a
        /// null block is still wrapped.
        /// </summary>
        internal static IWizardDataObject CreateDataObject(ITService service, ICoreObject dataBlock, bool isLocal)
        {
            if (service.EditorSupport == null)
                return null;

            if (dataBlock != null && dataBlock.IsDeleted)
                return null;

            DataLayerPartner layerPartner = isLocal ? DataLayerPartner.Local : DataLayerPartner.Partner;
            IWizardDataObject dataObject = new WizardDataObject(service, dataBlock, layerPartner);

            // Interface adapters are only primed for a local configured-connection DB with a
            // connector service; every other data object is returned as is.
            if (dataObject.GetDbSubType() != WizardDbType.TCON_Configured.ToString() || !dataObject.IsConfiguredConnectionDb
                || layerPartner != DataLayerPartner.Local || service.ConnectorService == null)
                return dataObject;

            IConnInfo connInfo = dataObject.GetConnInfo();
            if (connInfo == null)
                return dataObject;

            var propertyAdapterHandler = service.ConnectorService.PropertyAdapterHandler;
            // The local interface is always set from the connection info, while the remote
            // interface is set only when the connection has a remote node.
            propertyAdapterHandler.SetLocalInterfaceFromConfiguredConnection(connInfo);
            if (connInfo.RemoteNode != null)
                propertyAdapterHandler.SetRemoteInterfaceFromConfiguredConnection(connInfo);

            return dataObject;
        }
        #endregion

        #region internal methods

        /// <summary>
        /// constructor for derived DataObjects programmatic Connection
        /// </summary>
        /// <param name="service">TService instance that forms a bridge to other objects</param>
        /// <remarks>
        /// object initialization without specific db : connpoint or layerpartner
        /// </remarks>
        private WizardDataObject(ITService service)
        {
            m_Service = service;

            m_CachedValueDictionary = new Dictionary<string, object>();
        }

        /// <summary>
        /// The connection point is stored before being assigned to the block, so the getter never
        /// has to resolve it through the handler.
        /// </summary>
        private WizardDataObject(ITService service, ICoreObject dataBlock, DataLayerPartner layerPartner, ICoreObject connPoint)
            : this(service)
        {

            //it initializes IWizardDataManager inside of it to get specific dataobject for code or basic connection
            m_DataManager = new WizardDbDataManager(service, dataBlock, this, layerPartner);
            // The handler must exist before the connection point is assigned, because the next
            // steps call into it.
            SetConnPointHandler(m_DataManager);

            ConnPoint = connPoint;
            m_ConnPointHandler.AssignConnPoint(dataBlock, connPoint);

        }
        private WizardDataObject(ITService service, ICoreObject dataBlock, DataLayerPartner layerPartner)
            : this(service)
        {
            m_DataManager = new WizardDbDataManager(service, dataBlock, this, layerPartner);
            SetConnPointHandler(m_DataManager);
        }

        private void SetConnPointHandler(IWizardDbDataManager dataManager)
        {
            // Configured connections use the configured handler; every other DB type falls back to
            // the programmatic handler.
            m_ConnPointHandler = (dataManager.DbType == WizardDbType.TCON_Configured) ? (IConnPointHandler)new ConnPointHandler(m_Service) : new ProgConnPointHandler(m_Service);
        }

        /// <summary>
        /// tries to access the connection info corresponding to this data object's connection point.
        /// </summary>
        /// <returns>on success returns IConnInfo implementation from hwconfig dll. Null on failure.</returns>
        public IConnInfo GetConnInfo()
        {
            // Reading ConnPoint here may trigger its lazy lookup through the handler.
            return m_Service.Utilities.ConnectionService.GetConnInfoForConnPoint(ConnPoint);
        }

        /// <summary>
        /// assigns the given connection object to this data object. Programmatic connections should
        /// do so to also assign the corresponding connection info object if the call is successful.
        /// </summary>
        /// <param name="connPoint"></param>
        public void SetConfiguredConnPoint(ICoreObject connPoint)
        {
            ConnPoint = connPoint;
        }

        public void SetConfiguredConnPoint(IConnInfo connInfo)
        {
            // A null connection info clears the connection point, so the next read resolves it
            // again through the handler.
            ConnPoint = connInfo != null ? connInfo.LocalConnPointCoreObject : null;
        }

        /// <summary>
        /// returns the sub type name representing the TO, this dataobject belongs too.
        /// </summary>
        /// <returns></returns>
        public string GetDbSubType()
        {
            return m_DataManager.SubType;
        }

        /// <summary>
        /// gets a generic value as object using the ValueName.
        /// Depending on the concrete choice of wizard data object implementation it accesses different data locations
        /// like DataLayerValues (used by wizard_DBs) or configured connection properties (e.g. used by connector)
        /// </summary>
        /// <param name="valueName">name of generic value which corresponds an element of wizard DB interface</param>
        /// <returns>value as object. needs to do a cast. Or null if value does not exists</returns>
        public object GetValue(string valueName)
        {
            // Unknown value names give null rather than throwing.
            DataLayerItem item = DataManager.DbData.GetItem(valueName);
            return item == null ? null : GetDbDataLayerValue(item);
        }

        /// <summary>
        /// sets a generic value as object using the ValueName.
        /// Depending on the concrete choice of wizard data object implementation it accesses different data locations
        /// like DataLayerValues (used by wizard_DBs) or configured connection properties (e.g. used by connector)
        /// </summary>
        /// <param name="valueName"></param>
        /// <param name="value"></param>
        public void SetValue(string valueName, object value)
        {
            var item = DataManager.DbData.GetItem(valueName);
            if (item != null)
                SetDbDataLayerValue(item, value);
        }

        /// <summary>
        /// gets a generic value using the ValueName
        /// Depending on the concrete choice of wizard data object implementation it accesses different data locations
        /// like DataLayerValues (used by wizard_DBs) or configured connection properties (e.g. used by connector)
        /// </summary>
        /// <typeparam name="T">type of requested value</typeparam>
        /// <param name="valueName"></param>
        /// <returns></returns>
        /// <remarks>if no value created on DataLayer for corresponding typesafe item, value of InterfaceElement is returned.</remarks>
        public virtual T GetValue<T>(string valueName)
        {
            // Missing values map to type defaults: zero for unsigned types and Byte, MinValue for
            // signed types, and an empty string for String. Signed MinValue lets callers tell "not
            // set" apart from a stored zero, for example a missing Int32 reads as -2147483648.
            object objValue = GetValue(valueName);
            var valueAsString = objValue as string;
            // A string requested as byte[] is converted as an IP address text instead of being
            // cast.
            if (typeof(byte[]) == typeof(T) && valueAsString != null)
            {
                // special conversion for ipaddresses
                return (T)(object)WizardAddressUtilitiesIp.ConvertToByteArray(valueAsString);
            }
            if (typeof(UInt16) == typeof(T) && objValue == null)
                return (T)(object)(UInt16)0;
            // Values of another type go through Convert, which throws on out-of-range input, for
            // example a stored Int32 of 70000 requested as UInt16.
            if (typeof(UInt16) == typeof(T) && !(objValue is UInt16))
                return (T)(object)Convert.ToUInt16(objValue);

            if (typeof(Int16) == typeof(T) && objValue == null)
                return (T)(object)(Int16.MinValue);
            if (typeof(Int16) == typeof(T) && !(objValue is Int16))
                return (T)(object)Convert.ToInt16(objValue);
            if (typeof(Int32) == typeof(T) && objValue == null)
                return (T)(object)(Int32.MinValue);
            if (typeof(Int32) == typeof(T) && !(objValue is Int32))
                return (T)(object)Convert.ToInt32(objValue);
            if (typeof(UInt32) == typeof(T) && objValue == null)
                return (T)(object)0u;
            if (typeof(UInt32) == typeof(T) && !(objValue is UInt32))
                return (T)(object)Convert.ToUInt32(objValue);

            if (typeof(Int64) == typeof(T) && objValue == null)
                return (T)(object)(Int64.MinValue);
            if (typeof(Int64) == typeof(T) && !(objValue is Int64))
                return (T)(object)Convert.ToInt64(objValue);
            if (typeof(UInt64) == typeof(T) && objValue == null)
                return (T)(object)0ul;
            if (typeof(UInt64) == typeof(T) && !(objValue is UInt64))
                return (T)(object)Convert.ToUInt64(objValue);

            if (typeof(Byte) == typeof(T) && objValue == null)
                return (T)(object)(Byte)0;
            if (typeof(Byte) == typeof(T) && !(objValue is Byte))
                return (T)(object)Convert.ToByte(objValue);

            if (typeof(String) == typeof(T) && objValue == null)
                return (T)(object)string.Empty;
            if (typeof(String) == typeof(T) && objValue != null && valueAsString == null)
                return (T)(object)objValue.ToString();
            // Any other type is cast directly, so a mismatched stored type throws
            // InvalidCastException, and a null read as a non-listed value type throws as well.
            return (T)objValue;
        }

        /// <summary>
        /// stes a generic value using the ValueName
        /// Depending on the concrete choice of wizard data object implementation it accesses different data locations
        /// like DataLayerValues (used by wizard_DBs) or configured connection properties (e.g. used by connector)
        /// </summary>
        /// <typeparam name="T">type of requested value</typeparam>
        /// <param name="valueName"></param>
        /// <param name="value"></param>
        public virtual void SetValue<T>(string valueName, T value)
        {
            SetValue(valueName, (object)value);
        }

        /// <summary>
        /// clears the cache or values, which is a <see cref="Dictionary"/> because the DataLayer causes performance issues
        /// if constantly values are fetched from the DataLayer at one time.
        /// </summary>
        public void ClearValueCache()
        {
            // Clearing the cache forces the next read to go back to the data layer, which is
            // needed after the block was changed elsewhere.
            if (m_CachedValueDictionary != null)
                m_CachedValueDictionary.Clear();
        }
        # endregion

        #region private methods

        /// <summary>
        /// helper method which accesses a DataLayerItem and gets the value
        /// </summary>
        /// <param name="dataValueItem">object associated with item representing a specific DB value</param>
        /// <returns>the eventually converted value. If the dataValueItem is null or value not found null.</returns>
        private object GetDbDataLayerValue(DataLayerItem dataValueItem)
        {
            if (dataValueItem == null)
                return null;

            // Cached nulls are not trusted; an entry holding null is refetched so a value created
            // later in the data layer is seen.
            if (m_CachedValueDictionary.ContainsKey(dataValueItem.ItemName))
            {
                object cachedValue = m_CachedValueDictionary[dataValueItem.ItemName];
                if (cachedValue != null)
                    return cachedValue;
            }

            // Remove before Add because Dictionary.Add throws on a duplicate key, which a cached
            // null entry would otherwise cause.
            m_CachedValueDictionary.Remove(dataValueItem.ItemName);
            var value = dataValueItem.GetValue();
            m_CachedValueDictionary.Add(dataValueItem.ItemName, value);
            return value;
        }

        /// <summary>
        /// helper method which sets the value of the passed dataValueItem
        /// </summary>
        /// <param name="dataValueItem">object associated with item representing a specific DB value</param>
        /// <param name="value">value to be set</param>
        private void SetDbDataLayerValue(DataLayerItem dataValueItem, object value)
        {
            try
            {
                // if the dataValueItem does not exist return immediately
                if (dataValueItem == null)
                    return;
                //check cache value. Set value only if it is not the same as the cache value in m_CachedValueDictionary
                if (m_CachedValueDictionary.ContainsKey(dataValueItem.ItemName))
                {
                    var cachedValue = m_CachedValueDictionary[dataValueItem.ItemName];
                    // A write is skipped only when the new value equals the cached one; a null
                    // value is always written.
                    if (value != null && value.Equals(cachedValue))
                        return;
                    // if the value was the same we would have already returned where we do our comparison
                    m_CachedValueDictionary.Remove(dataValueItem.ItemName);
                }
                if (m_CachedValueDictionary == null)
                    return;

                dataValueItem.SetValue(value);
                // Rereading after the write refreshes the cache with what the data layer actually
                // stored, which may differ from the value passed in.
                GetDbDataLayerValue(dataValueItem);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public WizardBase.ElementTypes.WizardListElementInterface GetLocalInterface()
        {
            // Non-configured DBs take the interface from the DB itself; configured ones use the
            // local node of the connection and return null without one.
            if (!IsConfiguredConnectionDb)
                return m_Service.Utilities.GetInterfaceFromDb(this);

            IConnInfo connInfo = GetConnInfo();
            if (connInfo?.LocalNode != null)
                return m_Service.Utilities.ConvertNodeToInterfaceListElement(connInfo.LocalNode.CoreObject, false);
            return null;
        }


        /// <summary>
        /// updates connection if needed
        /// </summary>
        /// <param name="dataObject">data object of remote device or null </param>
        private void SetRemoteDataObject(IWizardDataObject dataObject)
        {
            // Both sides get a connection point created if missing before the links are updated,
            // so the link update sees the newest points.
            InitConnPoint();
            var dataAsWizard = dataObject as WizardDataObject;
            ICoreObject remoteConnPoint = null;
            if (dataAsWizard != null)
            {
                dataAsWizard.InitConnPoint();
                remoteConnPoint = dataAsWizard.ConnPoint;
            }

            // if other connPoint is null, we assume that the new connection is bound to an unspecified udt
            // (of type udtPROFINET or udtIndustrialEthernet), which is assigned to como_Driver_Connection_Partner 
            // in the connPointHandler.
            m_ConnPointHandler.UpdateConn2ConnLinks(ConnPoint, remoteConnPoint);
        }

        /// <summary>
        /// returns the udt assigned to the remote connection point, or null
        /// </summary>
        public ICoreObject GetRemoteUdt()
        {
            // With no connection point there is no partner to follow, so null is returned.
            if (ConnPoint == null)
                return null;

            // check whether any conn2connlink from the partner side is being used
            ICoreObject partnerConnPoint = m_Service.Utilities.ConnectionService.ConnLinkModel.GetRemoteConnPoint(ConnPoint);
            return partnerConnPoint != null ? m_ConnPointHandler.GetUdtAssignedToConnPoint(partnerConnPoint) : null;
        }

        /// <summary>
        /// returns the remote target of the connection point
        /// </summary>
        public WizardControllerTarget GetRemoteTarget()
        {
            // Without a connection point an Unknown target with no object is returned instead of
            // null.
            return ConnPoint != null ? m_ConnPointHandler.GetRemoteTarget(ConnPoint) : new WizardControllerTarget(null, WizardControllerTargetType.Unknown);
        }

        private void SetRemoteTarget(WizardControllerTarget target)
        {
            InitConnPoint();
            m_ConnPointHandler.SetRemoteTarget(ConnPoint, target);
        }

        /// <summary>
        /// updates links to the remote partner for the given local data object.
        /// </summary>
        /// <param name="remoteDataObject">data object of remote device or null</param>
        /// <param name="target">remote target object or an invalid target if remote object is correctly defined</param>
        public void UpdateLinks(IWizardDataObject remoteDataObject, WizardControllerTarget target)
        {
            // Links are always updated first; the explicit target is applied only when there is no
            // remote data object to link to.
            SetRemoteDataObject(remoteDataObject);

            if (remoteDataObject == null)
                SetRemoteTarget(target);
            // else: nothing to do
        }

        /// <summary>
        /// AT communication: udt should be created when 
        /// "Add new when no suitable element in area" is not checked 
        /// and "Assign possible connection point to partner" is checked
        /// </summary>
        private void InitConnPoint()
        {
            // if the connpoint is not assigned and there is no datablock then CreateAssignConnPoint would fail.
            // Therefore this method has to leave the connpoint empty in this situation.
            if (ConnPoint != null || m_DataManager == null)
                return;

            // The created point is stored through the setter, so later reads of ConnPoint reuse
            // it.
            ConnPoint = m_ConnPointHandler.CreateAssignConnPoint(m_DataManager.CoreObject);
        }

        #endregion
    }
}
