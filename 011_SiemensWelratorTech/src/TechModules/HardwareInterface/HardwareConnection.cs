/*
 * Binds a block's TO property container to one channel of a hardware configuration object and
 * keeps configured attribute pairs in step between them. InitializePropertyContainer resolves the
 * block, its hardware-object and channel properties, and connects to the current hardware object.
 * The listeners from RegisterForChanges feed later changes through ConnectHwObject and
 * ConnectChannel. A channel counts as connected only while its supported-type list matches the
 * block's subtype and its active flag is true; only then is m_HWProperties set and
 * SynchronizeConfiguration able to copy TO values into hardware attributes. Hardware attribute and
 * block member notifications only invalidate the channel number property so the UI re-reads
 * channel state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.Tech.TmBase.DataBinding;
using Siemens.Welrator.Tech.TmBase.Model;
using Siemens.Welrator.Tech.TmBase.Spl;
using Siemens.Welrator.Tech.TmBase.Utilities;
using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Welrator.Tech.TechModules.HardwareInterface
{
    /// <summary>
    /// Also exposes itself as a read-only property adapter named "HardwareConnection" whose
    /// PropertyChanged tells listeners that the hardware object or channel connection changed.
    /// </summary>
    internal class HardwareConnection : IDynamic, IDisposable, IPropertyAdapter, IServiceProvider
    {
        #region constants

        /// <summary>
        /// Array attribute on the hardware object, one entry per channel, holding a comma-separated
        /// list of TO type names that the channel accepts.
        /// </summary>
        private const string SupportedTOTypeAttributeName = "SUPPORTED_TO_TYPE";
        /// <summary>
        /// Per-channel boolean array attribute; a channel whose entry is false or unreadable is
        /// treated as not applicable.
        /// </summary>
        private const string IsChannelActiveAttributeName = "IsChannelEnabledForTO";
        /// <summary>
        /// Suffix of the hardware subtype that IsOnboardHSCSelected and IsOnboardHSC test with
        /// EndsWith.
        /// </summary>
        private const string OnboardHscSubtype = ".CPU.OnboardHSC";

        #endregion

        #region nested types

        /// <summary>
        /// Describes which TO property holds the hardware object and how TO attributes map to
        /// hardware attributes.
        /// </summary>
        internal struct HardwareConnectionConfiguration
        {
            public string HardwareObjectPropertyName;
            /// <summary>
            /// Keys are TO property names and values are hardware attribute names; values ending in
            /// "[]" are expanded to the channel index in GetHWConfigurationProperties.
            /// </summary>
            public Dictionary<string, string> AttributeAssociations;
        }

        #endregion

        #region fields

        /// <summary>
        /// Container of the block's TO properties, set by InitializePropertyContainer before any
        /// other work can run.
        /// </summary>
        private IPropertyContainer m_TOProperties;
        /// <summary>
        /// Hardware attribute adapters for the connected channel; null whenever no applicable
        /// channel is connected, which is what Connected reports.
        /// </summary>
        private IPropertyContainer m_HWProperties;

        private readonly HardwareConnectionConfiguration m_Configuration;
        /// <summary>
        /// Per-channel adapters that RegisterForChanges subscribed to, kept so DisconnectChannel
        /// can unsubscribe exactly those.
        /// </summary>
        private readonly List<IPropertyAdapter> m_RegisteredAttributes = new List<IPropertyAdapter>();

        /// <summary>
        /// Subscription to particle changes of the current hardware object; not null only while an
        /// offline hardware object is connected.
        /// </summary>
        private IEvvazaNotification m_EvvazaNotification;

        private IPropertyAdapter m_HardwareObjectProperty;
        private IPropertyAdapter m_ChannelNumberProperty;

        private IConfigBase m_HardwareObject = null;
        /// <summary>
        /// Holds -1 after DisconnectChannel, so the next ConnectChannel with any valid index counts
        /// as a change.
        /// </summary>
        private int m_ChannelNumber;
        /// <summary>
        /// Block subtype without its first nine characters, matched against the supported-type
        /// lists of channels.
        /// </summary>
        private string m_SubType;
        private ICoreObject m_CoreObject;
        private TfBlock m_TfBlock;

        #endregion

        #region properties

        public bool Connected
        {
            get { return this.m_HWProperties != null; }
        }

        public IConfigBase HardwareObject
        {
            get { return this.m_HardwareObject; }
        }

        public int ChannelNumber
        {
            get { return this.m_ChannelNumber; }
        }

        /// <summary>
        /// Asks the hardware object property for an online service provider; false when the
        /// property is not resolved yet or offers no such service.
        /// </summary>
        public bool IsOnline
        {
            get
            {
                if (m_HardwareObjectProperty == null)
                {
                    return false;
                }

                var onlineProvider = (IOnlineServiceProvider)m_HardwareObjectProperty.GetService(typeof(IOnlineServiceProvider));
                return onlineProvider != null && onlineProvider.IsOnline(null);
            }
        }
        #endregion

        #region construction

        public HardwareConnection(HardwareConnectionConfiguration configuration)
        {
            m_Configuration = configuration;
        }

        #endregion

        #region methods

        /// <summary>
        /// Resolves the hardware object currently held by the property value rather than the cached
        /// one, so it can answer before the change handler has reconnected.
        /// </summary>
        public bool IsChannelApplicableToTO(int channelNumber)
        {
            IConfigBase config;
            return EvvazaHelper.TryGetConfigBase(this.m_HardwareObjectProperty.PropertyValue as IBrowsable, out config) &&
                   IsChannelApplicableToTO(config, channelNumber);
        }

        public string GetNameOfFirstOtherTOUsingChannel(int channelNumber)
        {
            return GetNameOfFirstOtherTOUsingChannel(this.HardwareObject, channelNumber);
        }

        /// <summary>
        /// Pushes each mapped TO value into the hardware attribute of the connected channel; TO
        /// names missing from the container are skipped, and nothing happens while unconnected.
        /// </summary>
        public void SynchronizeConfiguration()
        {
            if (!this.Connected)
            {
                return;
            }

            foreach (string attributeName in m_Configuration.AttributeAssociations.Keys)
            {
                IPropertyAdapter toProperty = m_TOProperties[attributeName];
                if (toProperty == null)
                {
                    continue;
                }

                this.SynchronizeAttribute(toProperty, m_HWProperties, false);
            }
        }

        /// <summary>
        /// Synchronize the specified property (identified by name)
        /// </summary>
        public void SynchronizeSingleAttribute(string name)
        {
            this.SynchronizeSingleAttribute(m_TOProperties[name]);
        }

        /// <summary>
        /// Callers outside SynchronizeConfiguration must pass a mapped property, because
        /// SynchronizeAttribute looks its name up in the association dictionary.
        /// </summary>
        public void SynchronizeSingleAttribute(IPropertyAdapter propertyAdapter)
        {
            if (!this.Connected)
            {
                return;
            }

            this.SynchronizeAttribute(propertyAdapter, m_HWProperties, false);
        }


        public bool IsConfigurationConsistent()
        {
            return this.IsConfigurationConsistent(HardwareObject, ChannelNumber);
        }

        public bool IsConfigurationConsistent(int channelNumber)
        {
            return this.IsConfigurationConsistent(this.HardwareObject, channelNumber);
        }

        /// <summary>
        /// For the current object and channel the cached adapters are reused; any other pair gets
        /// fresh adapters, so a negative channel there raises ArgumentOutOfRangeException and a
        /// null object fails inside GetHWConfigurationProperties.
        /// </summary>
        public bool IsConfigurationConsistent(IConfigBase hardwareObject, int channelNumber)
        {
            if (channelNumber == ChannelNumber && this.HardwareObject == hardwareObject)
            {
                return this.IsConfigurationConsistent(m_HWProperties);
            }
            
            var hwProperties = this.GetHWConfigurationProperties(hardwareObject, channelNumber);
            return this.IsConfigurationConsistent(hwProperties);
        }

        /// <summary>
        /// True only when the object declares exactly one supported TO type entry and channel 0 is
        /// applicable and unused by another block; a null object leaves the count at 0 and yields
        /// false.
        /// </summary>
        public bool IsSingleChannelFreeToUse(IConfigBase hwObject)
        {

            uint numberOfSupportedTOTypes = 0;
            if (hwObject != null)
            {
                EvvazaHelper.TryGetAttributeValue(hwObject, "Xdd:SUPPORTED_TO_TYPE/NUMBER_OF_ELEMENTS", out numberOfSupportedTOTypes);
            }
            return numberOfSupportedTOTypes == 1 && IsChannelAvailable(hwObject, 0);
        }

        #endregion

        #region

        /// <summary>
        /// Re-passing the same container is a no-op, so Initialize, and with it a new TfBlock, runs
        /// only once per container.
        /// </summary>
        public void InitializePropertyContainer(IPropertyContainer propertyContainer)
        {
            if (m_TOProperties == propertyContainer)
            {
                return;
            }

            this.m_TOProperties = propertyContainer;
            this.Initialize();
        }
        #endregion

        #region event handling

        /// <summary>
        /// Updates flagged as control-state-only are ignored; listeners are notified only when
        /// ConnectHwObject reports a different hardware object.
        /// </summary>
        private void HardwareObjectPropertyChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            if (e.UpdateControlStateExclusive)
            {
                return;
            }

            var value = m_HardwareObjectProperty.PropertyValue;
            if (ConnectHwObject(value as IBrowsable))
            {
                this.FirePropertyChanged();
            }
        }

        /// <summary>
        /// Reconnects and notifies only when the channel number actually changed; a non-short
        /// property value is read as -1.
        /// </summary>
        private void ChannelNumberPropertyChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            if (e.UpdateControlStateExclusive)
            {
                return;
            }

            int channelNumber = GetChannelNumber();
            if (ChannelNumber == channelNumber)
            {
                return;
            }

            ConnectChannel(channelNumber);
            FirePropertyChanged();
        }

        #endregion

        #region internal logic

        /// <summary>
        /// Fetches the block, subtype and the two watched properties before connecting, because
        /// ConnectHwObject and ConnectChannel use m_TfBlock, m_SubType and m_ChannelNumberProperty.
        /// </summary>
        private void Initialize()
        {
            m_CoreObject = (ICoreObject)m_TOProperties["Block"].PropertyValue;
            m_TfBlock = new TfBlock(m_CoreObject);
            m_SubType = ((ICoreAttributes)m_CoreObject.GetAttributeSet(typeof(ICoreAttributes))).Subtype.Remove(0, 9);
            m_HardwareObjectProperty = this.m_TOProperties[m_Configuration.HardwareObjectPropertyName];
            m_ChannelNumberProperty = this.m_TOProperties["Configuration.ChannelNo"];
            ConnectHwObject(m_HardwareObjectProperty.PropertyValue as IBrowsable);
        }

        /// <summary>
        /// Returns false only when the browsable resolves to the already connected object; every
        /// other path tears down the old object and channel first and returns true.
        /// </summary>
        private bool ConnectHwObject(IBrowsable browsable)
        {
            IConfigBase newHwObject;
            // The result is ignored on purpose: a failed lookup leaves newHwObject null, which is
            // then compared like a cleared selection.
            EvvazaHelper.TryGetConfigBase(browsable, out newHwObject);
            if (newHwObject == this.m_HardwareObject)
            {
                return false;
            }

            this.DisconnectHwObject();
            this.DisconnectChannel();

            // A cleared selection leaves everything disconnected, with m_HardwareObject already
            // set to null by DisconnectHwObject.
            if (browsable == null)
            {
                return true;
            }

            this.m_HardwareObject = newHwObject;
            // While online the object is kept but no notification is subscribed and no channel is
            // connected, so Connected stays false.
            if (this.IsOnline)
            {
                return true;
            }

            if (this.m_HardwareObject != null)
            {
                this.m_EvvazaNotification = this.m_HardwareObject.Events.SubscribeObjectNotification(
                    NotificationType.Particle,
                    ModelChangeTypes.Particle, EvvazaAttributeChanged);

                ConnectChannel(GetChannelNumber());
                return true;
            }

            return true;
        }

        /// <summary>
        /// A new index drops old subscriptions and registers per-channel listeners, but
        /// applicability is re-evaluated on every call, which lets RefreshChannelState react when
        /// the type list or active flag changes for the same channel.
        /// </summary>
        private void ConnectChannel(int channelNumber)
        {
            if (ChannelNumber != channelNumber)
            {
                DisconnectChannel();
                this.m_ChannelNumber = channelNumber;
                
                if (this.HardwareObject == null)
                {
                    return;
                }

                int arrayCount = HardwareObject.GetArrayLength(SupportedTOTypeAttributeName);
                // An index outside the supported-type array stops here. For example, a length of 2
                // with channel 2 returns, leaving the channel set but unregistered and
                // unconnected.
                if (arrayCount < 0 || arrayCount <= channelNumber)
                {
                    return;
                }

                RegisterForChanges(SupportedTOTypeAttributeName, channelNumber);
                RegisterForChanges(IsChannelActiveAttributeName, channelNumber);
            }

            // A null object or negative index lands in the else branch, so a cleared channel also
            // unsubscribes from block member changes.
            if (IsChannelApplicableToTO(HardwareObject, channelNumber))
            {
                // The guard keeps a second MemberChanged subscription and a second fetch of
                // adapters from happening when the channel was already connected.
                if (!this.Connected)
                {
                    m_TfBlock.MemberChanged += TfBlockOnMemberChanged;
                    this.m_HWProperties = GetHWConfigurationProperties(this.HardwareObject, channelNumber);
                }
            }
            else
            {
                m_TfBlock.MemberChanged -= TfBlockOnMemberChanged;
                this.m_HWProperties = null;
            }
        }

        /// <summary>
        /// Only members that appear as TO keys in the associations trigger a UI refresh.
        /// </summary>
        private void TfBlockOnMemberChanged(object sender, MemberChangedEventArgs args)
        {
            if (m_Configuration.AttributeAssociations.ContainsKey(args.MemberName))
            {
                RefreshChannelUIState();
            }
        }

        /// <summary>
        /// Hardware changes matter only while connected; mapped attribute names are compared
        /// without their "Xdd." prefix and "[]" suffix, plus the object type name.
        /// </summary>
        private void EvvazaAttributeChanged(NotificationType notificationType, IObjectChangesEvvaza objectChanges)
        {
            if (!this.Connected)
            {
                return;
            }

            var attributeNames = m_Configuration.AttributeAssociations.Values
                .Select(name => name.Replace("Xdd.", string.Empty).Replace("[]", string.Empty)).ToList();
            attributeNames.Add("ConfigObjectTypeName");
            if (objectChanges.GetChangedAttributes(attributeNames).Any())
            {
                RefreshChannelUIState();
            }
        }

        /// <summary>
        /// Builds an indexed attribute name such as "SUPPORTED_TO_TYPE[1]" for channel 1;
        /// attributes the object does not expose are silently skipped.
        /// </summary>
        private void RegisterForChanges(string attributeName, int channelNumber)
        {
            IPropertyAdapter adapter =
                HardwareObject.GetMddPropertyAdapter(string.Format("{0}[{1}]", attributeName, channelNumber));

            if (adapter != null)
            {
                adapter.PropertyChanged += RefreshChannelState;
                this.m_RegisteredAttributes.Add(adapter);
            }
        }

        private void DisconnectHwObject()
        {
            if (this.m_EvvazaNotification != null)
            {
                this.m_EvvazaNotification.Unsubscribe();
                this.m_EvvazaNotification = null;
            }

            this.m_HardwareObject = null;
        }

        /// <summary>
        /// Unsubscribes over a copy of the list, then resets the index to -1 and clears the
        /// adapters, so Connected is false afterwards.
        /// </summary>
        private void DisconnectChannel()
        {
            foreach (IPropertyAdapter prop in this.m_RegisteredAttributes.ToArray())
            {
                prop.PropertyChanged -= RefreshChannelState;
            }

            this.m_RegisteredAttributes.Clear();
            m_TfBlock.MemberChanged -= TfBlockOnMemberChanged;
            this.m_ChannelNumber = -1;
            this.m_HWProperties = null;
        }

        private void Disconnect()
        {
            this.DisconnectChannel();
            this.DisconnectHwObject();
        }


        /// <summary>
        /// Re-runs ConnectChannel with the unchanged index, which keeps subscriptions and only
        /// re-checks applicability, then refreshes the UI.
        /// </summary>
        private void RefreshChannelState(object sender, PropertyAdapterUpdateEventArgs e)
        {
            ConnectChannel(ChannelNumber);
            RefreshChannelUIState();
        }

        /// <summary>
        /// Invalidating the channel number property makes the UI re-read its state; a property with
        /// neither refresh interface is left alone.
        /// </summary>
        private void RefreshChannelUIState()
        {
            var refreshSupport = m_ChannelNumberProperty as IRefreshSupport;
            if (refreshSupport != null)
            {
                refreshSupport.Invalidate(PropertyChangedReason.All);
            }
            else
            {
                (m_ChannelNumberProperty as IValueChangeObserver)?.Invalidate();
            }
        }

        /// <summary>
        /// Only a boxed short is accepted: a boxed short 3 gives 3, while an int 3 or null gives
        /// -1.
        /// </summary>
        private int GetChannelNumber()
        {
            var value = this.m_ChannelNumberProperty.PropertyValue;
            if (!(value is short))
            {
                return -1;
            }

            return (short) value;
        }

        private bool IsChannelApplicableToTO(IConfigBase hardwareObject, int channelNumber)
        {
            if (hardwareObject == null || channelNumber < 0)
            {
                return false;
            }

            string supportedToTypes;
            
            if (EvvazaHelper.TryGetArrayAttributeValue(hardwareObject, SupportedTOTypeAttributeName, channelNumber, out supportedToTypes))
            {
                // The subtype is matched as a regular expression anywhere in the list. For
                // example, subtype "Count" against "Count,Measure" matches.
                bool isTypeSupported = Regex.IsMatch(supportedToTypes, ",?" + m_SubType + ",?");

                bool isActive;
                // A missing or unreadable active flag counts as inactive.
                if (!EvvazaHelper.TryGetArrayAttributeValue(hardwareObject, IsChannelActiveAttributeName, channelNumber, out isActive))
                {
                    isActive = false;
                }

                // Applicable only when both the type matches and the channel is enabled.
                return isTypeSupported & isActive;
            }

            return false;
        }

        /// <summary>
        /// Determines if the channel identified by the specified index is available for
        /// the current hardware object, that is, it supports the type of the technological
        /// object, is enabled in hardware configuration and is not already used by another
        /// instance of the tecnological object
        /// </summary>
        public bool IsChannelAvailable(int channelNumber)
        {
            return IsChannelAvailable(m_HardwareObject, channelNumber);
        }

        /// <summary>
        /// Determines if the channel identified by the specified index is available for
        /// the specified hardware object, that is, it supports the type of the technological
        /// object, is enabled in hardware configuration and is not already used by another
        /// instance of the tecnological object
        /// </summary>
        public bool IsChannelAvailable(IConfigBase configObject, int channelNumber)
        {
            return IsChannelApplicableToTO(configObject, channelNumber) &&
                   GetNameOfFirstOtherTOUsingChannel(configObject, channelNumber) == null;
        }

        /// <summary>
        /// Same rule as IsSingleChannelFreeToUse, applied to the connected hardware object.
        /// </summary>
        public bool IsSingleChannelAvailable()
        {
            uint numberOfSupportedTOTypes = 0;
            var configObject = HardwareObject;
            if (configObject != null)
            {
                EvvazaHelper.TryGetAttributeValue(configObject, "Xdd:SUPPORTED_TO_TYPE/NUMBER_OF_ELEMENTS", out numberOfSupportedTOTypes);
            }
            return numberOfSupportedTOTypes == 1 && IsChannelAvailable(configObject, 0);
        }

        /// <summary>
        /// Returns the name of another block that is bound to the same hardware address and
        /// channel, or null when there is none or when the object, channel, PLC or address cannot
        /// be resolved.
        /// </summary>
        private string GetNameOfFirstOtherTOUsingChannel(IConfigBase configObject, int channelNumber)
        {
            if (configObject == null || channelNumber < 0)
            {
                return null;
            }

            string supportedToTypes;
            if (!EvvazaHelper.TryGetArrayAttributeValue(configObject, SupportedTOTypeAttributeName, channelNumber,
                out supportedToTypes))
            {
                return null;
            }

            // Splits the supported-type list, for example "A,B" into "A" and "B", dropping empty
            // entries from doubled or trailing commas.
            var toTypes = supportedToTypes.Split(new[]{','}, StringSplitOptions.RemoveEmptyEntries);

            var blockService = BlockInterfaceUtility.GetBlockInterfaceService<IBlockService>(m_CoreObject);
            var plc = m_CoreObject.GetTarget();

            uint laddr;
            if (plc == null || !EvvazaHelper.TryGetLaddr(configObject, out laddr))
            {
                return null;
            }

            // Collects data blocks whose subtype is "DB.TO.TM." followed by each supported type,
            // across every type in the list.
            var blocksWithMatchingType =  toTypes
                .SelectMany(toType => blockService.GetBlocksByTypeAndSubtype(plc, BlockClass.DB, "DB.TO.TM." + toType).OfType<ICoreObject>());

            string myName = this.m_TfBlock.Name;
            foreach (var block in blocksWithMatchingType)
            {
                using (var tfBlock = new TfBlock(block))
                {
                    // The block's own name is skipped, compared without case.
                    if (myName.Equals(tfBlock.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        continue;
                    }

                    // ushort.Equals(object) is true only for a boxed ushort of the same value, so
                    // a HWID stored as another numeric type or missing never matches.
                    if (!((ushort) laddr).Equals(tfBlock.GetProperty("Configuration.HWID")?.Value))
                    {
                        continue;
                    }

                    // The channel is compared the same way against a boxed short, matching how
                    // GetChannelNumber reads it.
                    if (!((short) channelNumber).Equals(tfBlock.GetProperty("Configuration.ChannelNo")?.Value))
                    {
                        continue;
                    }

                    // Name is read before the using block disposes the temporary TfBlock.
                    return tfBlock.Name;
                }
            }

            return null;
        }

        /// <summary>
        /// Maps each hardware attribute name, with its first four characters removed and "[]"
        /// replaced by the index, back to the full association value. For example, a value ending
        /// in "X[]" with index 2 becomes a key ending in "X[2]".
        /// </summary>
        private IPropertyContainer GetHWConfigurationProperties(IConfigBase hardwareObject, int arrayIndex)
        {
            if (arrayIndex < 0)
            {
                throw new ArgumentOutOfRangeException("arrayIndex", string.Format("Array index may not be negative, but is {0}", arrayIndex));
            }

            // ToDictionary throws if two association values map to the same key.
            var nameAssociation =
                m_Configuration.AttributeAssociations.Values.ToDictionary(s => s.Remove(0, 4).Replace("[]", string.Format("[{0}]", arrayIndex)), s => s);
            return hardwareObject.GetMddPropertyAdapters(nameAssociation);
            
        }

        /// <summary>
        /// Both subtype checks rely on HwSubtype being empty while unconnected, so they return
        /// false then.
        /// </summary>
        public bool IsPosInputModuleSelected()
        {
            return HwSubtype.Contains(".TM.TMPosInput");
        }

        public bool IsOnboardHSCSelected()
        {
            return HwSubtype.EndsWith(OnboardHscSubtype);
        }

        /// <summary>
        /// Reads "FwVersion" from the parent of the hardware object and strips leading 'V' and
        /// space characters, so "V2.1" gives 2.1. When not connected or when parsing fails, the
        /// result is an empty Version (0.0).
        /// </summary>
        public Version SelectedFwVersion
        {
            get
            {
                string fwVersion;
                var masterModule = HardwareObject?.LinkAccess?.ParentObject;
                Version versionInfo;
                if (Connected && masterModule != null && masterModule.TryGetAttributeValue("FwVersion", out fwVersion) && Version.TryParse(fwVersion.TrimStart('V', ' '), out versionInfo))
                {
                    return versionInfo;
                }

                return new Version();
            }
        }

        /// <summary>
        /// Only read after Connected is checked, which keeps the non-null-safe chain from running
        /// on a missing hardware object.
        /// </summary>
        private string HwSubtype
        {
            get
            {
                if (Connected)
                {
                    return HardwareObject.ConfigObjectType.GetTypeAttribute("Subtype").Value;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Static variant for any hardware object; a null object or a missing subtype attribute
        /// gives an empty subtype and therefore false.
        /// </summary>
        public static bool IsOnboardHSC(IConfigBase hwObject)
        {
            return GetSubtype(hwObject).EndsWith(OnboardHscSubtype);
        }

        private static string GetSubtype(IConfigBase hardwareObject)
        {
            return hardwareObject?.ConfigObjectType?.GetTypeAttribute("Subtype")?.Value ?? string.Empty;
        }

        /// <summary>
        /// Runs each mapped attribute through SynchronizeAttribute in check-only mode and fails on
        /// the first difference; null adapters mean inconsistent.
        /// </summary>
        private bool IsConfigurationConsistent(IPropertyContainer hwProperties)
        {
            if (hwProperties == null)
            {
                return false;
            }

            foreach (string attributeName in m_Configuration.AttributeAssociations.Keys)
            {
                IPropertyAdapter propertyAdapter = m_TOProperties[attributeName];
                if (propertyAdapter != null)
                {
                    if (SynchronizeAttribute(propertyAdapter, hwProperties, true))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when the values differ; with checkOnly false it also writes the value and
        /// flags the target for download. A TO value that is null, has a runtime type other than
        /// the declared property type, or has no hardware counterpart is reported as equal.
        /// </summary>
        private bool SynchronizeAttribute(IPropertyAdapter toProperty, IPropertyContainer hwProperties, bool checkOnly)
        {
            if (toProperty == null)
            {
                throw new ArgumentNullException("toProperty");
            }

            //get attribute
            string hwPropertyName = m_Configuration.AttributeAssociations[toProperty.PropertyName];
            // hwPropertyName is the full association value, which is the value side of the
            // dictionary built in GetHWConfigurationProperties.
            IPropertyAdapter hwProperty = hwProperties[hwPropertyName];

            if (hwProperty != null)
            {
                object toAsObject = toProperty.PropertyValue;
                if (toAsObject != null)
                {
                    Type targetType = toProperty.PropertyType;
                    Type sourceType = toAsObject.GetType();

                    if (targetType == sourceType)
                    {
                        // Converts to the hardware attribute's type before comparing. For example,
                        // a short 5 becomes an int 5 and equals a stored int 5, giving false; a
                        // stored 4 gives true. Convert.ChangeType throws when the value cannot be
                        // converted or overflows.
                        object verifiedValue = Convert.ChangeType(toAsObject, hwProperty.PropertyType);
                        if (verifiedValue != null && !verifiedValue.Equals(hwProperty.PropertyValue))
                        {
                            if (!checkOnly)
                            {
                                hwProperty.PropertyValue = verifiedValue;
                                SetHwSwDownloadRequired();
                            }

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Obtains the load-commands service from the block's working context and marks the block's
        /// PLC target as needing a hardware and software download.
        /// </summary>
        private void SetHwSwDownloadRequired()
        {
            var loadAttributes = (ICompileLoadAttributes)m_CoreObject.GetWorkingContext().DlcManager.Load("Siemens.Automation.DomainServices.LoadService.LoadCommands");
            loadAttributes.SetHwSwDownloadRequired(m_CoreObject.GetTarget());
        }

        #endregion

        #region IPropertyAdapter members

        /// <summary>
        /// The adapter members only serve identification and change notification; value, type,
        /// owner and read-only queries throw NotSupportedException.
        /// </summary>
        public object GetService(Type serviceType)
        {
            return null;
        }

        public void SetValueWithoutCommand(object value)
        {
            throw new NotSupportedException();
        }

        public object PropertyValue
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public TypeConverter TypeConverter
        {
            get { return null; }
        }

        public object TypeEditor
        {
            get { return null; }
        }

        public bool ReadOnly
        {
            get { throw new NotSupportedException(); }
        }

        public bool Browsable
        {
            get { return false; }
        }

        public bool Enable
        {
            get { return false; }
        }

        public string PropertyName
        {
            get { return "HardwareConnection"; }
        }

        public object PropertyOwner
        {
            get { throw new NotSupportedException(); }
        }

        public Type PropertyType
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Raised by FirePropertyChanged whenever the connected hardware object or channel changes.
        /// </summary>
        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        /// <summary>
        /// Must follow InitializePropertyContainer, because the two watched property adapters are
        /// resolved in Initialize.
        /// </summary>
        public void RegisterForChanges()
        {
            this.m_HardwareObjectProperty.PropertyChanged += HardwareObjectPropertyChanged;
            this.m_ChannelNumberProperty.PropertyChanged += ChannelNumberPropertyChanged;
        }

        private void UnregisterFromChanges()
        {
            m_HardwareObjectProperty.PropertyChanged -= HardwareObjectPropertyChanged;
            m_ChannelNumberProperty.PropertyChanged -= ChannelNumberPropertyChanged;
        }

        /// <summary>
        /// Raised without a sender check, so it goes out even when the reconnect ends unconnected.
        /// </summary>
        private void FirePropertyChanged()
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyAdapterUpdateEventArgs(true, false));
            }
        }

        /// <summary>
        /// Unsubscribes from the TO properties before disconnecting, so no handler can reconnect
        /// while the teardown runs. The block wrapper is disposed last.
        /// </summary>
        public void Dispose()
        {
            UnregisterFromChanges();
            this.Disconnect();
            this.m_TfBlock.Dispose();
        }
        #endregion
    }
}
