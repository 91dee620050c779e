/*
 * Supports technology modules during compile, download and property editing. A compile and
 * download participant flags technology objects whose hardware connection check fails and queues
 * them for a consistency compile. The other types are the pieces property adapters use for undo
 * texts, dependency notifications, enum choices, value ranges and validation. During a download,
 * the load Init records per job id which objects pass the IsTOTM filter, and CheckForNeedCompile
 * later turns that list into compile requests, so for one id the two calls must come in that
 * order. For validation, MulticastValidation runs each registered handler in turn and keeps the
 * most severe result; RangeValidation gets a range from the adapter's services or from the
 * property's type, converts the input, compares it, and reports either an error or range
 * information. Enum items and dependency infos that implement IDynamic get the property container
 * later, so their validity can depend on other property values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TmBase.Property;
using Siemens.Welrator.Tech.TmBase.Utilities;
using BasicsDataBinding = Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TechModules
{
    /// <summary>
    /// Takes part in both the compile and the download pipelines. The id passed to each method
    /// identifies one job, and the per-job state lives in m_ObjectsToLoad.
    /// </summary>
    internal class ConsistencyCheck : AbstractDlc, ICompile, ICheckBeforeDownload
    {
        /// <summary>
        /// Compile type given to every NeedCompile request this class emits, so the queued objects
        /// are compiled under this consistency-check type.
        /// </summary>
        private const string TMCompileType = "TO_TM_CONSISTENCY_CHECK";
        /// <summary>
        /// Objects chosen by the load Init, keyed by job id. It is created on the first load Init
        /// and reused for later ids, and a repeated Init for the same id overwrites that id's
        /// entry.
        /// </summary>
        private Dictionary<int, IList<ICoreObject>> m_ObjectsToLoad;

        /// <summary>
        /// Resolved through the DLC manager by its full name on every access; the result is not
        /// cached.
        /// </summary>
        private Siemens.Welrator.PlcLanguages.TechnologicalService.ITechnologicalService TechnologicalService
        {
            get
            {
                return
                    (Siemens.Welrator.PlcLanguages.TechnologicalService.ITechnologicalService) WorkingContext.DlcManager.Load(
                        "Siemens.Welrator.PlcLanguages.TechnologicalService.TechnologicalService");
            }
        }

        /// <summary>
        /// Two-step lookup: the technological service maps the object to a service id, that id is
        /// loaded as a DLC and cast to IServiceProvider, and the provider is asked for the
        /// consistency-check service. The as-cast yields null when the provider offers no such
        /// service.
        /// </summary>
        private ITechConsistencyCheck GetConsistencyCheck(ICoreObject coreObject)
        {
            string serviceId = this.TechnologicalService.GetServiceId(coreObject);
            IServiceProvider serviceProvider =
                (IServiceProvider)WorkingContext.DlcManager.Load(serviceId);
            return serviceProvider.GetService(typeof(ITechConsistencyCheck)) as ITechConsistencyCheck;
        }

        /// <summary>
        /// Compile-side Init compiles nothing itself; it only changes compile states. An object
        /// marked CompileNeededFor.Yes whose hardware connection is reported inconsistent becomes
        /// CheckNotPassed. Objects in any other state are left alone, and because &amp;&amp;
        /// short-circuits, no consistency service is looked up for them.
        /// </summary>
        public void Init(int id, ICommand command, IMessagePathFactory messagePathFactory, IDomainServiceProcessState domainServiceProcessState, ICompileData compileData, ICompileCommonData compileCommonData)
        {
            // Without compile data there is nothing to inspect, so the call does nothing.
            if (compileData == null)
                return;
            foreach (ICoreObject tmObject in compileData.ObjectsToCompile)
            {
                IIECPLObject tlObject = Siemens.Welrator.PlcLanguages.BlockLogic.IecplUtilities.GetIECPLObject(tmObject);
                if (tlObject.CompileState == CompileNeededFor.Yes && !GetConsistencyCheck(tmObject).IsHwConnectionConsistent(tmObject))
                    tlObject.CompileState = CompileNeededFor.CheckNotPassed;
            }
        }

        /// <summary>
        /// No compile size is ever reported, which matches CalculateTotalCompileSize returning 0.
        /// </summary>
        public bool CanCalculateTotalCompileSize(int id)
        {
            return false;
        }

        public long CalculateTotalCompileSize(int id)
        {
            return 0;
        }

        /// <summary>
        /// The only effect of this participant happens in Init through the changed compile states,
        /// so the compile step itself reports success.
        /// </summary>
        public CompileReturnValue Compile(int id)
        {
            return CompileReturnValue.Ok;
        }

        public void Dispose(int id)
        {
        }

        /// <summary>
        /// Download-side Init. Only objects accepted by IsTOTM are kept for this id. ToList takes a
        /// snapshot, so later changes to loadData.ObjectsToLoad do not reach the stored list.
        /// </summary>
        public void Init(int id, ICommand command, IMessagePathFactory messagePathFactory, ILoadMessageHeadline loadMessageHeadline, ILoadConnection loadConnection, [NotNull] ILoadData loadData, ILoadCommonData loadCommonData)
        {
            if (loadData == null)
                throw new ArgumentNullException("loadData");
            if (m_ObjectsToLoad == null)
                m_ObjectsToLoad = new Dictionary<int, IList<ICoreObject>>();

            // Example: if ObjectsToLoad holds three objects and two pass IsTOTM, the entry for
            // this id holds those two.
            m_ObjectsToLoad[id] = loadData.ObjectsToLoad.Where(CoreObjectExtensions.IsTOTM).ToList();
        }

        /// <summary>
        /// Expects a load Init to have run beforehand, since that is where the dictionary is
        /// created. Returns false when this id stored no objects; otherwise it appends one
        /// NeedCompile per stored object and returns true.
        /// </summary>
        public bool CheckForNeedCompile(int id, [NotNull] IList<NeedCompile> objectsToCompileList)
        {
            if (!m_ObjectsToLoad.ContainsKey(id) || m_ObjectsToLoad[id].Count < 1 )
                return false;

            // Checked after the early return, so a null list is only rejected when there are
            // objects to add.
            if (objectsToCompileList == null)
                throw new ArgumentNullException("objectsToCompileList");

            // Example: with two stored objects, two NeedCompile entries carrying TMCompileType are
            // appended to the caller's list, which may already hold entries from other
            // participants.
            foreach (NeedCompile needCompile in m_ObjectsToLoad[id].Select(objectToCompile => new NeedCompile(objectToCompile, TMCompileType)))
            {
                objectsToCompileList.Add(needCompile);
            }
            return true;
        }

        /// <summary>
        /// Adds no further objects to the download.
        /// </summary>
        public bool ExpandDownload(int id, IList<ExpandDownload> additionalObjectsToDownloadList)
        {
            return false;
        }

        public void CheckBeforeDownload(int id)
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Custom implementation of IUndoDescriptionProvider
    /// </summary>
    internal class CustomUndoDescriptionProvider : ICustomUndoDescriptionProvider
    {
        /// <summary>
        /// Paired with each stored text when a MultiLanguageString is built, so all three
        /// descriptions resolve against the same type.
        /// </summary>
        private readonly Type m_ResourceType;
        private readonly string m_SimpleDescription;
        private readonly string m_DetailedDescription;
        private readonly string m_ToolTiptext;

        /// <summary>
        /// Only the simple description is required. The other two default to null and then fall
        /// back as the getters describe.
        /// </summary>
        public CustomUndoDescriptionProvider(
            Type resourceType, string simpleDescription, string detailedDescription = null, string toolTiptext = null)
        {
            m_SimpleDescription = simpleDescription;
            m_ToolTiptext = toolTiptext;
            m_DetailedDescription = detailedDescription;
            m_ResourceType = resourceType;
        }

        public MultiLanguageString GetSimpleDescription()
        {
            return new MultiLanguageString(m_SimpleDescription, m_ResourceType);
        }

        /// <summary>
        /// Gets the detailed description of the wrapped command
        /// </summary>
        public MultiLanguageString GetDetailedDescription()
        {
            // Falls back to the simple description when the detailed text is null or empty.
            return
                !string.IsNullOrEmpty(m_DetailedDescription)
                    ? new MultiLanguageString(m_DetailedDescription, m_ResourceType)
                    : GetSimpleDescription();
        }

        /// <summary>
        /// Gets the tooltip of the wrapped command.
        /// If tooltiptext is not available, detailed description will be returned.
        /// </summary>
        public MultiLanguageString GetToolTiptext()
        {
            // The detailed description falls back in turn, so a provider built with only a simple
            // description returns that text from all three getters.
            return !string.IsNullOrEmpty(m_ToolTiptext)
                       ? new MultiLanguageString(m_ToolTiptext, m_ResourceType)
                       : GetDetailedDescription();
        }
    }

    /// <summary>
    /// Basic Implementation of <see cref="IDependencyInfo"/>.
    /// </summary>
    internal class DependencyInfo : IDependencyInfo, IDynamic
    {
        /// <summary>
        /// Name of the dependent property. It is set once; Like produces a renamed copy instead of
        /// changing it.
        /// </summary>
        private string m_PropertyName;
        private BasicsDataBinding.PropertyChangedReason m_ChangedReason;
        /// <summary>
        /// Stays null until InitializePropertyContainer is called; none of the static factories
        /// sets it.
        /// </summary>
        private BasicsDataBinding.IPropertyContainer m_PropertyContainer;
        private BasicsDataBinding.PropertyAdapterUpdateEventArgs m_ConsequenceArgs;

        public DependencyInfo(
            string propertyName,
            BasicsDataBinding.PropertyChangedReason changedReason,
            BasicsDataBinding.PropertyAdapterUpdateEventArgs consequenceArgs)
        {
            m_PropertyName = propertyName;
            m_ConsequenceArgs = consequenceArgs;
            m_ChangedReason = changedReason;
        }

        /// <summary>
        /// Copies the reason, the consequence arguments and the current property container under a
        /// new property name, so one configured dependency can be reused for another property.
        /// </summary>
        internal DependencyInfo Like(string newPropertyName)
        {
            var depInfo = new DependencyInfo(newPropertyName, m_ChangedReason, m_ConsequenceArgs);
            depInfo.InitializePropertyContainer(m_PropertyContainer);
            return depInfo;
        }

        /// <summary>
        /// Builds one UI dependency per name, in argument order. An empty argument list yields an
        /// empty list, and duplicate names give duplicate entries.
        /// </summary>
        internal static IEnumerable<IDependencyInfo> UiDependenciesFrom(params string[] propertyNames)
        {
            var dependencyInfos = new List<IDependencyInfo>();
            foreach (string propertyName in propertyNames)
            {
                dependencyInfos.Add(UiDependencyFrom(propertyName));
            }
            return dependencyInfos;
        }

        /// <summary>
        /// The factories below differ only in which change triggers the dependency and in the
        /// reason and two flags carried in the consequence arguments. This one reacts to a value
        /// change and forwards an ErrorState update with both flags true.
        /// </summary>
        internal static DependencyInfo UiDependencyFrom(string propertyName)
        {
            return new DependencyInfo(
                propertyName,
                BasicsDataBinding.PropertyChangedReason.Value,
                new BasicsDataBinding.PropertyAdapterUpdateEventArgs(BasicsDataBinding.PropertyChangedReason.ErrorState, true, true));
        }

        /// <summary>
        /// Reacts to a value change and forwards a Unit update; only the first flag is true.
        /// </summary>
        internal static DependencyInfo UnitDependencyFrom(string propertyName)
        {
            return new DependencyInfo(
                propertyName,
                BasicsDataBinding.PropertyChangedReason.Value,
                new BasicsDataBinding.PropertyAdapterUpdateEventArgs(BasicsDataBinding.PropertyChangedReason.Unit, true, false));
        }

        /// <summary>
        /// Reacts to a value change and forwards a Value update with both flags false.
        /// </summary>
        internal static DependencyInfo ValueDependencyFrom(string propertyName)
        {
            return new DependencyInfo(
                propertyName,
                BasicsDataBinding.PropertyChangedReason.Value,
                new BasicsDataBinding.PropertyAdapterUpdateEventArgs(BasicsDataBinding.PropertyChangedReason.Value, false, false));
        }

        /// <summary>
        /// mind the performance
        /// </summary>
        internal static DependencyInfo FullDependencyFrom(string propertyName)
        {
            // The only factory that reacts to a full change rather than a value change; it
            // forwards a Full update, in line with the performance note above.
            return new DependencyInfo(
                propertyName,
                BasicsDataBinding.PropertyChangedReason.Full,
                new BasicsDataBinding.PropertyAdapterUpdateEventArgs(
                    BasicsDataBinding.PropertyChangedReason.Full,
                    true,
                    false));
        }

        internal static DependencyInfo ValueRangeDependencyFrom(string propertyName)
        {
            // Reacts to a value change and forwards a ValueRange update with both flags false.
            return new DependencyInfo(
                propertyName,
                BasicsDataBinding.PropertyChangedReason.Value,
                new BasicsDataBinding.PropertyAdapterUpdateEventArgs(
                    BasicsDataBinding.PropertyChangedReason.ValueRange,
                    false,
                    false));
        }

        #region IDependencyInfo Members

        public string PropertyName
        {
            get { return m_PropertyName; }
        }

        public BasicsDataBinding.PropertyChangedReason ChangedReason
        {
            get { return m_ChangedReason; }
        }

        public BasicsDataBinding.PropertyAdapterUpdateEventArgs ConsequenceArgs
        {
            get { return m_ConsequenceArgs; }
        }

        public BasicsDataBinding.IPropertyContainer PropertyContainer
        {
            get { return m_PropertyContainer; }
        }

        /// <summary>
        /// Lets the owning container attach itself after construction. Calling it again replaces
        /// the earlier container.
        /// </summary>
        public void InitializePropertyContainer(BasicsDataBinding.IPropertyContainer propertyContainer)
        {
            m_PropertyContainer = propertyContainer;
        }

        #endregion
    }

    /// <summary>
    /// Default implementation of the <see cref="IEnumPropertyData"/> interface.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class EnumPropertyData : IEnumPropertyData, IDynamic
    {
        /// <summary>
        /// Holds the caller's sequence itself, not a copy. A lazy sequence is therefore evaluated
        /// again each time Items or the debugger display enumerates it.
        /// </summary>
        private readonly IEnumerable<IEnumItem> m_Items;

        /// <summary>
        /// Gets the possible enum values with their descriptions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public IEnumerable<IEnumItem> Items
        {
            get { return m_Items; }
        }

        /// <summary>
        /// Accepts an empty sequence; only null is rejected.
        /// </summary>
        public EnumPropertyData(IEnumerable<IEnumItem> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            m_Items = items;
        }

        /// <summary>
        /// Unlike the sequence overload, this one rejects an empty array with an ArgumentException.
        /// </summary>
        public EnumPropertyData([NotNull] params IEnumItem[] items)
        {
            if (items.Length == 0)
            {
                throw new ArgumentException("Empty options list", "items");
            }
            m_Items = items;
        }

        /// <summary>
        /// Each dictionary entry becomes an EnumItem whose description pairs the entry text with
        /// resourceType. Order follows the dictionary's enumeration. Because the projection is
        /// lazy, new EnumItem instances are built on every enumeration of Items.
        /// </summary>
        public EnumPropertyData(Dictionary<IConvertible, string> itemInfos, Type resourceType)
            : this(
                itemInfos.Select(
                    pair => new EnumItem(pair.Key, new MultiLanguageString(pair.Value, resourceType))).Cast<IEnumItem>())
        { }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string DebuggerDisplay
        {
            get
            {
                // Example: five items of which three report IsValid display as "<ToString text>:
                // 3/5 items"; if all five are valid, the text ends in "5 items".
                int validCount = m_Items.Where(i => i.IsValid).Count();
                int itemsCount = m_Items.Count();
                return string.Format(
                    "{0}: {1} items",
                    this.ToString(),
                    (itemsCount == validCount ? itemsCount.ToString() : string.Format("{0}/{1}", validCount, itemsCount)));
            }
        }

        #region Implementation of IDynamic

        /// <summary>
        /// Only items that implement IDynamic, such as DynamicEnumItem, receive the container;
        /// plain EnumItem entries are skipped.
        /// </summary>
        public void InitializePropertyContainer(BasicsDataBinding.IPropertyContainer propertyContainer)
        {
            foreach (var dynamic in m_Items.OfType<IDynamic>())
            {
                dynamic.InitializePropertyContainer(propertyContainer);
            }
        }

        #endregion
    }

    /// <summary>
    /// Default implementation of the <see cref="IEnumItem"/> interface.
    /// </summary>
    [DebuggerDisplay("{Value} : {Description} : {IsValid ? \"Valid\" : \"Invalid\",nq}")]
    public class EnumItem : IEnumItem
    {
        /// <summary>
        /// Gets the value of the possible enum item.
        /// </summary>
        public IConvertible Value { get; private set; }

        /// <summary>
        /// Gets the description of the possible enum item.
        /// </summary>
        public MultiLanguageString Description { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this item is valid for the calculated
        /// available values.
        /// </summary>
        public virtual bool IsValid
        {
            // Plain items are always selectable; DynamicEnumItem overrides this.
            get { return true; }
        }

        public EnumItem(IConvertible value, MultiLanguageString description)
        {
            Value = value;
            Description = description;
        }
    }

    /// <summary>
    /// Default implementation of the <see cref="IEnumItem"/> interface for dynamic item value.
    /// </summary>
    public class DynamicEnumItem : EnumItem, IDynamic
    {
        /// <summary>
        /// Decides validity from the property container. When it is null, the item counts as always
        /// valid.
        /// </summary>
        private readonly Func<BasicsDataBinding.IPropertyContainer, bool> m_IsValidCalculator;
        /// <summary>
        /// Null until InitializePropertyContainer runs, and passed to the calculator as it is, so a
        /// calculator invoked earlier receives null.
        /// </summary>
        private BasicsDataBinding.IPropertyContainer m_PropertyContainer;

        public DynamicEnumItem(IConvertible value, MultiLanguageString description, Func<BasicsDataBinding.IPropertyContainer, bool> isValidCalculator)
            : base(value, description)
        {
            m_IsValidCalculator = isValidCalculator;
        }

        /// <summary>
        /// Adapts a predicate that does not need the container by wrapping it in a lambda that
        /// ignores the container. A null predicate stays null, so the item falls back to always
        /// valid. The cast gives both branches of the conditional one delegate type.
        /// </summary>
        public DynamicEnumItem(IConvertible value, MultiLanguageString description, Func<bool> isValidCalculator)
            : this(value, description, isValidCalculator == null ? (Func<BasicsDataBinding.IPropertyContainer, bool>)null : pc => isValidCalculator())
        {
        }

        /// <summary>
        /// Gets a value indicating whether this item is valid for the calculated
        /// available values.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // Evaluated on every read, so the result follows the container's current values.
                return m_IsValidCalculator == null
                    ? base.IsValid : m_IsValidCalculator.Invoke(m_PropertyContainer);
            }
        }

        #region Implementation of IDynamic

        public void InitializePropertyContainer(BasicsDataBinding.IPropertyContainer propertyContainer)
        {
            m_PropertyContainer = propertyContainer;
        }

        #endregion
    }

    /// <summary>
    /// Simple implementation of value range data using types of System namespace.
    /// </summary>
    internal sealed class ValueRangeData : IValueRangeData
    {
        /// <summary>
        /// Either bound may be null, which leaves that side open here; the getters then return null
        /// for it.
        /// </summary>
        private readonly IComparable m_MinValue;
        private readonly IComparable m_MaxValue;
        private readonly bool m_MinExclusive;
        private readonly bool m_MaxExclusive;

        /// <summary>
        /// Use a factory method and take care that both minValue and maxValue are not null.
        /// </summary>
        /// <param name="minimum">Minimum value of the range.</param>
        /// <param name="maximum">Maximum value of the range.</param>
        /// <param name="excludeMinOnMin">Exclusive lowerbound value.</param>
        /// <param name="excludeMaxOnMax">Exclusive upperbound value.</param>
        internal ValueRangeData(
            IComparable minimum,
            IComparable maximum,
            bool excludeMinOnMin = false,
            bool excludeMaxOnMax = false)
        {
            m_MinValue = minimum;
            m_MaxValue = maximum;
            m_MinExclusive = excludeMinOnMin;
            m_MaxExclusive = excludeMaxOnMax;
        }

        #region IValueRangeData Members

        public IComparable MinValue
        {
            // Yields null for a missing bound, which is the same as the stored field.
            get { return HasMinValue ? m_MinValue : null; }
        }

        public IComparable MaxValue
        {
            get { return HasMaxValue ? m_MaxValue : null; }
        }

        public bool MinExclusive
        {
            get { return m_MinExclusive; }
        }

        public bool MaxExclusive
        {
            get { return m_MaxExclusive; }
        }

        #endregion

        private bool HasMinValue
        {
            get { return m_MinValue != null; }
        }

        private bool HasMaxValue
        {
            get { return m_MaxValue != null; }
        }
    }

    /// <summary>
    /// Simple implementation of <see cref="ICustomRangeDescription"/> accepting a delegate as constructor parameter.
    /// </summary>
    internal class CustomRangeDescription : ICustomRangeDescription
    {
        /// <summary>
        /// Invoked on every GetRangeDescription call with the range being described.
        /// </summary>
        private readonly Func<IValueRangeData, string> m_GetCustomRangeDescription;

        public CustomRangeDescription(Func<IValueRangeData, string> getCustomRangeDescription)
        {
            m_GetCustomRangeDescription = getCustomRangeDescription;
        }

        public string GetRangeDescription(IValueRangeData valueRange)
        {
            return m_GetCustomRangeDescription.Invoke(valueRange);
        }
    }

    /// <summary>
    /// IMultiCast wrapper for IPropertyValidateValue.
    /// </summary>
    internal sealed class MulticastValidation
        : BasicsDataBinding.IPropertyValidateValue, IDisposable
    {
        /// <summary>
        /// Starts with no handlers; they are added through the Validate event.
        /// </summary>
        public MulticastValidation()
        {
        }

        /// <summary>
        /// Subscribes the given validator's ValidateValue as the first handler.
        /// </summary>
        public MulticastValidation(BasicsDataBinding.IPropertyValidateValue propertyValidateValue)
        {
            Validate += propertyValidateValue.ValidateValue;
        }

        /// <summary>
        /// Runs the handlers in subscription order, each with its own fresh TfRolloutInfo, so one
        /// handler's result cannot carry into the next. Returns false without touching anything if
        /// errorInfo is null, and returns false as soon as any handler does. Otherwise errorInfo
        /// ends with the state of largest enum value seen, and the loop stops once that state is
        /// Error.
        /// </summary>
        public bool ValidateValue(
            object inputValue,
            System.ComponentModel.ITypeDescriptorContext typeContext,
            System.Globalization.CultureInfo cultureInfo,
            BasicsDataBinding.IErrorInfo errorInfo)
        {
            if (errorInfo == null)
            {
                return false;
            }

            // Reset first so a result left from an earlier validation of the same errorInfo does
            // not survive into this one.
            errorInfo.ErrorState = BasicsDataBinding.ErrorState.None;
            errorInfo.ErrorDescription = string.Empty;

            if (Validate != null)
            {
                foreach (ValidateValueHandler handler in Validate.GetInvocationList())
                {
                    var rolloutInfo = new TfRolloutInfo();

                    // DynamicInvoke returns the handler's bool boxed as an object, hence
                    // Equals(false) rather than a plain negation.
                    if (handler.DynamicInvoke(inputValue, typeContext, cultureInfo, rolloutInfo).Equals(false))
                    {
                        return false;
                    }

                    // Only a strictly larger state replaces the current one, so when two handlers
                    // report the same state, the first handler's message is kept.
                    if (errorInfo.ErrorState < rolloutInfo.ErrorState)
                    {
                        errorInfo.SetState(rolloutInfo.ErrorMessage, rolloutInfo.ErrorState);
                    }

                    // Once Error is reached, the remaining handlers are not run. The method still
                    // returns true, because the outcome is carried by errorInfo.
                    if (errorInfo.ErrorState == BasicsDataBinding.ErrorState.Error)
                    {
                        return true;
                    }
                }
            }

            return true;
        }

        public event ValidateValueHandler Validate;

        public delegate bool ValidateValueHandler(
            object inputValue,
            System.ComponentModel.ITypeDescriptorContext typeContext,
            System.Globalization.CultureInfo cultureInfo,
            BasicsDataBinding.IErrorInfo errorInfo);

        #region IDisposable

        /// <summary>
        /// Drops all subscribed handlers; afterwards ValidateValue only resets errorInfo and
        /// returns true.
        /// </summary>
        public void Dispose()
        {
            Validate = null;
        }

        #endregion
    }

    /// <summary>
    /// Default range validation using IValueRangeProperty and others
    /// to verify if a value is inside range
    /// </summary>
    public static class RangeValidation
    {
        /// <summary>
        /// Mutable range that GetValueRange builds per call, so each bound can be filled in
        /// separately.
        /// </summary>
        private class ValueRange : IValueRangeData
        {
            public IComparable MinValue { get; set; }
            public IComparable MaxValue { get; set; }
            public bool MinExclusive { get; set; }
            public bool MaxExclusive { get; set; }
        }

        /// <summary>
        /// Default validation of type Range.
        /// IValueRangeData data will be requested from property first.
        /// </summary>
        /// <param name="inputValue">Input value.</param>
        /// <param name="typeContext">Type context.</param>
        /// <param name="cultureInfo">Type culture info.</param>
        /// <param name="errorInfo">Type of state of error validation.</param>
        /// <returns>Always True.</returns>
        public static bool ValidateValue(
            object inputValue,
            System.ComponentModel.ITypeDescriptorContext typeContext,
            System.Globalization.CultureInfo cultureInfo,
            BasicsDataBinding.IErrorInfo errorInfo)
        {
            // typeContext must be an IPETypeDescriptorContext, or the cast throws. The adapter is
            // later also cast to IServiceProvider to look up range services.
            BasicsDataBinding.IPropertyAdapter propertyAdapter = ((BasicsDataBinding.IPETypeDescriptorContext)typeContext).PropertyAdapter;
            // The range and its description are built before the input is converted, so every
            // error or information message can include the range text. GetValueRange throws
            // NotSupportedException for types with no known range.
            IValueRangeData valueRange = GetValueRange(propertyAdapter);
            string valueRangeDescription = GetValueRangeDescription(typeContext, propertyAdapter, cultureInfo, valueRange);
            IComparable typedInputValue = null;
            try
            {
                // Example: for an Int32 property without a type converter, "42" converts to 42;
                // "abc" throws FormatException and leaves the value null; "3000000000" throws
                // OverflowException and is reported at once as outside the range.
                typedInputValue = GetTypedInputValue(typeContext, propertyAdapter, cultureInfo, inputValue);
            }
            catch (FormatException)
            {
                // invalid input format -> no information about range will be set
            }
            catch (OverflowException)
            {
                // range exceeded -> show error
                SetError(errorInfo, valueRangeDescription);
                return true;
            }
            // A null typed value, from a format error or a conversion that yields null, is treated
            // like a range violation and gets the error too. Example: with range [0..100], input
            // 150 sets the error, while input 50 on an editable non-bool property sets the range
            // information.
            bool valueRangeViolated = typedInputValue == null || IsValueRangeViolated(valueRange, typedInputValue);
            if (valueRangeViolated)
            {
                // range exceeded -> show error
                SetError(errorInfo, valueRangeDescription);
            }
            else if (NeedsValueRangeInformation(propertyAdapter))
            {
                // range ok -> show range information
                SetInformation(errorInfo, valueRangeDescription);
            }
            // Always true: the verdict is carried by errorInfo, not by the return value.
            return true;
        }

        private static bool NeedsValueRangeInformation(BasicsDataBinding.IPropertyAdapter propertyAdapter)
        {
            // Range information is shown for all editable non-Bool properties that are connected to controls
            return !propertyAdapter.ReadOnly && propertyAdapter.PropertyType != typeof(bool);
        }

        /// <summary>
        /// Strings have no numeric order against the bounds, so a string that survives conversion
        /// is always reported as violated. Example for range (0..10]: 0 is rejected because the
        /// exclusive minimum treats a compare result of 0 as a violation, while 10 passes because
        /// the inclusive maximum only rejects results above 0.
        /// </summary>
        private static bool IsValueRangeViolated(IValueRangeData valueRange, IComparable inputValue)
        {
            if (inputValue is string)
            {
                // can't compare string with range
                return true;
            }
            var minValueCompare = CompareValues(inputValue, valueRange.MinValue);
            var maxValueCompare = CompareValues(inputValue, valueRange.MaxValue);
            bool tempResult = valueRange.MinExclusive ? minValueCompare <= 0 : minValueCompare < 0;
            return tempResult || (valueRange.MaxExclusive ? maxValueCompare >= 0 : maxValueCompare > 0);
        }

        /// <summary>
        /// Sets an Information state, not an error, so the range text is shown without marking the
        /// value as wrong.
        /// </summary>
        private static void SetInformation(BasicsDataBinding.IErrorInfo errorInfo, string valueRangeDescription)
        {
            errorInfo.SetState(
                "Text_Value_range",
                BasicsDataBinding.ErrorState.Information,
                valueRangeDescription);
        }

        private static void SetError(BasicsDataBinding.IErrorInfo errorInfo, string valueRangeDescription)
        {
            errorInfo.SetError(
                "Text_Value_outside_value_range",
                valueRangeDescription);
        }

        /// <summary>
        /// With a type converter, the input goes through it. Otherwise Convert.ChangeType uses the
        /// given culture, so a decimal separator is read according to that culture. A result that
        /// is not IComparable becomes null through the as-cast.
        /// </summary>
        private static IComparable GetTypedInputValue(System.ComponentModel.ITypeDescriptorContext typeContext, BasicsDataBinding.IPropertyAdapter propertyAdapter, System.Globalization.CultureInfo cultureInfo, object inputValue)
        {
            Type propertyType = propertyAdapter.PropertyType;
            IComparable typedInputValue;
            if (PropertyHasTypeConverter(propertyAdapter))
            {
                typedInputValue = ConvertToTypedValue(typeContext, propertyAdapter, propertyType, cultureInfo, inputValue);
            }
            else
            {
                typedInputValue = Convert.ChangeType(inputValue, propertyType, cultureInfo) as IComparable;
            }
            return typedInputValue;
        }

        /// <summary>
        /// When the property has a type converter, the bounds are formatted through it; otherwise
        /// plain ToString is used. Both bounds are set here because GetValueRange fills in any
        /// missing one.
        /// </summary>
        private static string GetValueRangeDescription(System.ComponentModel.ITypeDescriptorContext typeContext, BasicsDataBinding.IPropertyAdapter propertyAdapter, System.Globalization.CultureInfo cultureInfo, IValueRangeData valueRange)
        {
            string minValueString;
            string maxValueString;
            if (PropertyHasTypeConverter(propertyAdapter))
            {
                minValueString = ConvertToStringValue(typeContext, propertyAdapter, cultureInfo, valueRange.MinValue);
                maxValueString = ConvertToStringValue(typeContext, propertyAdapter, cultureInfo, valueRange.MaxValue);
            }
            else
            {
                minValueString = valueRange.MinValue.ToString();
                maxValueString = valueRange.MaxValue.ToString();
            }
            return GetValueRangeDescription(propertyAdapter, valueRange, minValueString, maxValueString);
        }

        /// <summary>
        /// An ICustomRangeDescription service on the adapter takes priority over the built-in
        /// format. Otherwise square brackets mark inclusive bounds and round brackets exclusive
        /// ones; for example, minimum 0 inclusive and maximum 100 exclusive give "[0..100)".
        /// </summary>
        private static string GetValueRangeDescription(
                BasicsDataBinding.IPropertyAdapter propertyAdapter,
                IValueRangeData valueRange,
                string minValueString,
                string maxValueString)
        {
            ICustomRangeDescription customRangeDescription =
                ((IServiceProvider)propertyAdapter).GetService(typeof(ICustomRangeDescription)) as ICustomRangeDescription;
            if (customRangeDescription != null)
            {
                // use the provided value range description
                return customRangeDescription.GetRangeDescription(valueRange);
            }
            else
            {
                // determine the value range description
                return string.Format(
                    "{0}{1}..{2}{3}",
                    valueRange.MinExclusive ? "(" : "[",
                    minValueString,
                    maxValueString,
                    valueRange.MaxExclusive ? ")" : "]");
            }
        }

        /// <summary>
        /// A null input stays null, which the caller then treats as out of range. The converter's
        /// result is cast directly to IComparable.
        /// </summary>
        private static IComparable ConvertToTypedValue(System.ComponentModel.ITypeDescriptorContext typeContext, BasicsDataBinding.IPropertyAdapter propertyAdapter, Type propertyType, System.Globalization.CultureInfo cultureInfo, object inputValue)
        {
            return inputValue == null
                ? null
                : (IComparable)propertyAdapter.TypeConverter.ConvertTo(typeContext, cultureInfo, inputValue, propertyType);
        }

        private static string ConvertToStringValue(System.ComponentModel.ITypeDescriptorContext typeContext, BasicsDataBinding.IPropertyAdapter propertyAdapter, System.Globalization.CultureInfo cultureInfo, object value)
        {
            return (string)propertyAdapter.TypeConverter.ConvertTo(typeContext, cultureInfo, value, typeof(string));
        }

        private static bool PropertyHasTypeConverter(BasicsDataBinding.IPropertyAdapter propertyAdapter)
        {
            return propertyAdapter.TypeConverter != null;
        }

        /// <summary>
        /// Bounds from an IValueRangeData service on the adapter come first. Each is taken only if
        /// it is a value type exactly when the property type is one, so a reference-type bound on
        /// an Int32 property is ignored. Any bound still missing comes from the full range of the
        /// property's type.
        /// </summary>
        private static IValueRangeData GetValueRange(BasicsDataBinding.IPropertyAdapter propertyAdapter)
        {
            var result = new ValueRange();
            var customRangeData = ((IServiceProvider)propertyAdapter).GetService(typeof(IValueRangeData)) as IValueRangeData;
            Type propertyType = propertyAdapter.PropertyType;
            if (customRangeData != null)
            {
                result.MinExclusive = customRangeData.MinExclusive;
                result.MaxExclusive = customRangeData.MaxExclusive;
                var typedMin = customRangeData.MinValue;
                if (typedMin != null && (typedMin is ValueType == propertyType.IsValueType))
                {
                    result.MinValue = typedMin;
                }
                var typedMax = customRangeData.MaxValue;
                if (typedMax != null && (typedMax is ValueType == propertyType.IsValueType))
                {
                    result.MaxValue = typedMax;
                }
            }
            // Example: a custom range with MinValue 0 and no MaxValue on an Int32 property gives
            // 0..int.MaxValue; with no service at all, the range is int.MinValue..int.MaxValue.
            if (result.MinValue == null || result.MaxValue == null)
            {
                IComparable defaultMinValue;
                IComparable defaultMaxValue;
                // Needed even when only one bound is missing. Type codes such as Decimal, String
                // or Object have no entry in TryGetTypeRange and end in NotSupportedException.
                if (!TryGetTypeRange(Type.GetTypeCode(propertyType), out defaultMinValue, out defaultMaxValue))
                    // sometimes neither an IValueRangeData service nor an TypeCode is available in order to determine the value range.
                    throw new NotSupportedException(string.Format("Can't get value range of type '{0}'", propertyType));
                if (result.MinValue == null)
                {
                    result.MinValue = defaultMinValue;
                }
                if (result.MaxValue == null)
                {
                    result.MaxValue = defaultMaxValue;
                }
            }
            return result;
        }

        /// <summary>
        /// First argument is the value, the second is the boundary the value should be verified against.
        /// </summary>
        private static int CompareValues(IComparable value1, IComparable value2)
        {
            // Both the value and the bound must be non-null, otherwise an ArgumentException is
            // thrown.
            if (value1 == null || value2 == null)
            {
                throw new ArgumentException("The compare values schould implement IComparable interface");
            }
            Type type1 = value1.GetType();
            Type type2 = value2.GetType();
            // Different types are brought to a common type by converting the one with the lower
            // TypeCode to the other's type. Example: a long input against an int bound converts
            // the bound to long, and an int input against a double bound converts the input to
            // double. The conversion can throw when a value does not fit the target type.
            if (type1 != type2)
            {
                var typeCode1 = Type.GetTypeCode(type1);
                var typeCode2 = Type.GetTypeCode(type2);
                if (typeCode1 < typeCode2)
                {
                    value1 = Convert.ChangeType(value1, type2) as IComparable;
                }
                else
                {
                    value2 = Convert.ChangeType(value2, type1) as IComparable;
                }
            }
            return value1.CompareTo(value2);
        }

        /// <summary>
        /// Maps each listed TypeCode to the full range of its type, with Boolean mapping to
        /// false..true. Any other code returns false.
        /// </summary>
        private static bool TryGetTypeRange(
            TypeCode typeCode, out IComparable minValue, out IComparable maxValue)
        {
            switch (typeCode)
            {
                case TypeCode.Boolean:
                    minValue = false;
                    maxValue = true;
                    return true;
                case TypeCode.Byte:
                    minValue = byte.MinValue;
                    maxValue = byte.MaxValue;
                    return true;
                case TypeCode.Char:
                    minValue = char.MinValue;
                    maxValue = char.MaxValue;
                    return true;
                case TypeCode.Int16:
                    minValue = short.MinValue;
                    maxValue = short.MaxValue;
                    return true;
                case TypeCode.Int32:
                    minValue = int.MinValue;
                    maxValue = int.MaxValue;
                    return true;
                case TypeCode.Int64:
                    minValue = long.MinValue;
                    maxValue = long.MaxValue;
                    return true;
                case TypeCode.SByte:
                    minValue = sbyte.MinValue;
                    maxValue = sbyte.MaxValue;
                    return true;
                case TypeCode.UInt16:
                    minValue = ushort.MinValue;
                    maxValue = ushort.MaxValue;
                    return true;
                case TypeCode.UInt32:
                    minValue = uint.MinValue;
                    maxValue = uint.MaxValue;
                    return true;
                case TypeCode.UInt64:
                    minValue = ulong.MinValue;
                    maxValue = ulong.MaxValue;
                    return true;
                case TypeCode.Single:
                    minValue = float.MinValue;
                    maxValue = float.MaxValue;
                    return true;
                case TypeCode.Double:
                    minValue = double.MinValue;
                    maxValue = double.MaxValue;
                    return true;
                case TypeCode.DateTime:
                    minValue = DateTime.MinValue;
                    maxValue = DateTime.MaxValue;
                    return true;
            }
            // Out parameters must be assigned on every path, so unsupported codes get null for
            // both bounds.
            minValue = maxValue = null;
            return false;
        }
    }
}
