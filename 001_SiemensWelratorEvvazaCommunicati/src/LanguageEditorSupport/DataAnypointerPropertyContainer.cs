/*
 * Splits one any-pointer parameter string, such as "P#M 10.0 BYTE 4", into three edit fields
 * (start address, type and length) and joins them back into one string. Adapters registered
 * through AddIDataAnyPointerAdapter read their part through the RequestData callback, which
 * matches the stored value against a regular expression. When a field reports a change, the
 * container rebuilds the whole string and writes it through PropertyValue to the property page
 * support. When the same parameter is changed from outside, the adapters' caches are cleared and
 * they are refreshed. Rebuilding and length validation index the type dictionary directly, so the
 * needed adapter types must be registered before those events fire.
 */
using Siemens.Automation.ObjectFrame.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    using Siemens.Automation.UI.Controls;
    using System.Collections;
    using System.Globalization;
    using System.Linq.Expressions;

    /// <summary>
    /// Container for supporting PropertyAdapters for any pointer parameters.
    /// </summary>
    public class DataAnypointerPropertyContainer : IPropertyContainer, IPropertyAdapter, IServiceProvider
    {
        #region fields
        /// <summary>
        /// Byte number with no leading zero, or a single 0, then a dot and a bit number from 0 to
        /// 7; each side may carry a '$' marker, e.g. "10.3" or "10$.3".
        /// </summary>
        private const string c_RegStrAdress = "((([1-9]+[0-9]*)+)|([0-9]))(\\$)?\\.[0-7](\\$)?";
        /// <summary>
        /// Start part: "P#" followed by either a memory, input or E area address ("M 10.0") or a
        /// data block bit address ("DB 1.DBX 0.0"); only the part after "P#" is captured as
        /// "start".
        /// </summary>
        private const string c_RegStrStart = "(P#)(?<start>([MIE] *" + c_RegStrAdress + ")|(DB *[1-9]+[0-9]*\\$?\\.DBX *" + c_RegStrAdress + "))";
        private const string c_RegStrType = "(?<type>(BOOL|BYTE|CHAR|WORD|INT|DWORD|DINT|REAL|TIME))?";
        private const string c_RegStrLen = "(?<length>(\\d+))?";
        /// <summary>
        /// Identifier test used only for strings that are not a full pointer; the match is not
        /// anchored, so one qualifying substring anywhere in the value is enough.
        /// </summary>
        private const string c_OneIdent = @"([^!-/:-@\[-`\{-\¿0-9\s]|\$.|\$$|_([^!-/:-@\[-`\{-\¿\s]|\$.))(_?[^!-/:-@\[-`\{-\¿\s]|_?\$.|_?\$$)*";
        private const string c_SpaceString = " ";

        /// <summary>
        /// Not anchored and with optional type and length, so "P#DB 1.DBX 0.0 BYTE 10" gives start
        /// "DB 1.DBX 0.0", type "BYTE" and length "10", while "P#M 10.0" gives only a start.
        /// </summary>
        private static readonly Regex s_Regex =
            new Regex(c_RegStrStart + " *" + c_RegStrType + " *" + c_RegStrLen);
        private readonly Regex m_IdentRegex = new Regex(c_OneIdent);
        /// <summary>
        /// Anchored at both ends with an optional digit group, so it accepts "12" and the empty
        /// string but rejects "12a" or " 12"; the empty case is handled before this regex is used.
        /// </summary>
        private readonly Regex m_LenRegex = new Regex("^" + c_RegStrLen + "\\z"); // for test dimension
        /// <summary>
        /// Adapters keyed by property name, used by the indexer and Properties; it is kept in step
        /// with m_PropertyAdapterByType.
        /// </summary>
        private readonly Dictionary<string, IPropertyAdapter> m_PropertyAdapter = new Dictionary<string, IPropertyAdapter>();
        /// <summary>
        /// At most one adapter per field kind; rebuilding and validation look fields up here.
        /// </summary>
        private readonly Dictionary<AnyPointerAdapterType, IDataAnyPointerPropertyAdapter> m_PropertyAdapterByType = new Dictionary<AnyPointerAdapterType, IDataAnyPointerPropertyAdapter>();

        private string m_PropID; // PropertyID
        private readonly IWizardPropertyPageSupport m_PropertyPageSupport; // PropertyPageSupport
        private ITagService m_TagService;
        private IBlockService m_BlockService;
        /// <summary>
        /// True while this container writes the value itself, so that the ParameterChanged event
        /// raised by its own write does not clear and reload the fields.
        /// </summary>
        private bool m_PropertyChanging;
        /// <summary>
        /// True while type and length are being force-validated after a start change, so change
        /// events raised during that pass do not rebuild the string early.
        /// </summary>
        private bool m_AnyPointerPropertyAdapterChangingHandled;
        #endregion

        /// <summary>
        /// create container for any pointer text boxes
        /// </summary>
        /// <param name="propID">property of the any pointer</param>
        /// <param name="propertyPageSupport">property page support</param>
        public DataAnypointerPropertyContainer(string propID, IWizardPropertyPageSupport propertyPageSupport)
        {
            if (propertyPageSupport == null)
            {
                throw new ArgumentNullException(nameof(propertyPageSupport));
            }

            m_PropertyPageSupport = propertyPageSupport;
            // Subscribes so that edits to this parameter made elsewhere reach the fields.
            m_PropertyPageSupport.ParameterChanged += PropertyPageSupport_ParameterChanged;
            m_PropID = propID;
        }

        internal ITagService TagService
        {
            get
            {
                // Loaded once and cached; if the loaded object is not an ITagService the field
                // stays null and the next access tries the load again.
                return m_TagService ?? (m_TagService = m_PropertyPageSupport.EnvironmentWorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.TagService") as ITagService);
            }
        }
        internal IBlockService BlockService
        {
            get
            {
                return m_BlockService ?? (m_BlockService = m_PropertyPageSupport.EnvironmentWorkingContext.DlcManager.Load("PlcLanguages.BlockLogic.BlockService") as IBlockService);
            }
        }
        internal bool IsConnectedToValue
        {
            get
            {
                // Reads the live value each time; only a null value counts as unconnected, so an
                // empty string still counts as connected.
                return m_PropertyPageSupport.GetValue(m_PropID) != null;
            }
        }
        internal IWizardPropertyPageSupport PropertyPageSupport
        {
            get
            {
                return m_PropertyPageSupport;
            }
        }

        internal void AddIDataAnyPointerAdapter(IDataAnyPointerPropertyAdapter adapter)
        {
            if (adapter == null)
            {
                throw new ArgumentNullException(nameof(adapter));
            }

            // A second adapter of the same kind replaces the first, and the old one's handlers are
            // detached so it no longer reads or drives the value.
            AnyPointerAdapterType type = adapter.AnyPointerAdapterType;
            if (m_PropertyAdapterByType.TryGetValue(type, out IDataAnyPointerPropertyAdapter oldAdapter))
            {
                m_PropertyAdapterByType.Remove(type);
                m_PropertyAdapter.Remove(adapter.PropertyName);
                oldAdapter.RequestData -= Adapter_RequestData;
                oldAdapter.AnyPointerPropertyAdapterChanged -= Adapter_AnyPointerPropertyAdapterChanged;
                oldAdapter.AnyPointerPropertyAdapterRequired -= Adapter_AnyPointerPropertyAdapterRequired;
                oldAdapter.AnyPointerPropertyAdapterValidValue -= Adapter_AnyPointerPropertyAdapterValidValue;
            }
            // Add throws if another kind of adapter already uses the same property name, so names
            // must be unique across the three fields.
            m_PropertyAdapter.Add(adapter.PropertyName, (IPropertyAdapter)adapter);
            m_PropertyAdapterByType.Add(type, adapter);
            adapter.RequestData += Adapter_RequestData;
            adapter.AnyPointerPropertyAdapterChanged += Adapter_AnyPointerPropertyAdapterChanged;
            adapter.AnyPointerPropertyAdapterRequired += Adapter_AnyPointerPropertyAdapterRequired;
            adapter.AnyPointerPropertyAdapterValidValue += Adapter_AnyPointerPropertyAdapterValidValue;
        }
        internal ICoreObject EnvironmentTarget
        {
            get
            {
                return m_PropertyPageSupport.EnvironmentTarget;
            }
        }
        #region methodes

        private void PropertyPageSupport_ParameterChanged(object sender, ParameterChangedArgs args)
        {
            // Ignores changes to other parameters and the echo of this container's own write.
            if (m_PropertyChanging || !args.ParameterName.Equals(m_PropID))
            {
                return;
            }
            foreach (IDataAnyPointerPropertyAdapter adapter in m_PropertyAdapterByType.Values)
            {
                // Clearing first makes the following update read the value again through
                // RequestData instead of showing the old cached text.
                adapter.ClearCachedData();
                adapter.OnPropertyChanged(new PropertyAdapterUpdateEventArgs(true, false));
            }
        }

        // kindof 'calback' to get the value
        string Adapter_RequestData(IDataAnyPointerPropertyAdapter sender, out bool forceReplace)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            // Read live from the property page support on every request, not from a cache.
            object propertyValue = PropertyValue;

            // no propertyValue -> return empty string
            if (propertyValue == null)
            {
                forceReplace = true;
                return string.Empty;
            }

            string propertyValueString = propertyValue.ToString();
            // A stored empty string also clears the field. A non-empty value forces nothing: a
            // field takes its part only when the part is non-empty and differs from its text.
            forceReplace = propertyValueString.Length == 0;
            // For "P#M 10.0 BYTE 4" the start field receives "M 10.0", the type field "BYTE" and
            // the length field "4".
            Match match = s_Regex.Match(propertyValueString);
            // pattern matching to get the requested entry

            Group requestedGroup = null;
            if (match.Success)
            {
                switch (sender.AnyPointerAdapterType)
                {
                    case AnyPointerAdapterType.StartValue:
                        requestedGroup = match.Groups["start"];
                        if (requestedGroup != null && requestedGroup.Success)
                        {
                            // remove the optional '$' markers of the address
                            return requestedGroup.Value.Replace("$", string.Empty);
                        }
                        break;
                    case AnyPointerAdapterType.TypeValue:
                        requestedGroup = match.Groups["type"];
                        break;
                    case AnyPointerAdapterType.LengthValue:
                        requestedGroup = match.Groups["length"];
                        break;
                }
                // An optional group that was absent, such as a missing type, has Success false and
                // falls through to the empty result.
                if (requestedGroup != null && requestedGroup.Success)
                {
                    return requestedGroup.Value;
                }
            }
            else if (sender.AnyPointerAdapterType == AnyPointerAdapterType.StartValue && m_IdentRegex.Match(propertyValueString).Success)
            {
                return propertyValueString;
            }
            return string.Empty;
        }

        private bool Adapter_AnyPointerPropertyAdapterValidValue(IDataAnyPointerPropertyAdapter sender, object value, out string errorMessage)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }
            // Values that are not strings are checked as if empty.
            string stringValue = value as string ?? string.Empty;
            switch (sender.AnyPointerAdapterType)
            {
                // Start and type always pass here; only the length has rules.
                case AnyPointerAdapterType.StartValue:
                    errorMessage = null;
                    return true;
                case AnyPointerAdapterType.LengthValue:

                    // test if the StartValue is valid
                    IDataAnyPointerPropertyAdapterStartValue todStart = (IDataAnyPointerPropertyAdapterStartValue)m_PropertyAdapterByType[AnyPointerAdapterType.StartValue];

                    // for optimized DBs, a length is forbidden
                    if (todStart.IsAdressOrNameForOptimizedDB)
                    {
                        if (stringValue.Length == 0)
                        {
                            // valid
                            errorMessage = null;
                            return true;
                        }

                        // available
                        errorMessage = "No Length should be defined for Optimized DBs";
                        return false;
                    }

                    // for symbolic start adress a length is forbidden
                    if (todStart.IsSymbolic)
                    {
                        if (stringValue.Length == 0)
                        {
                            // valid
                            errorMessage = null;
                            return true;
                        }

                        // available
                        errorMessage = "No Length should be defined for Symbolic start Adresses";
                        return false;
                    }

                    // length has to be set
                    if (stringValue.Length == 0)
                    {
                        errorMessage = "Length must be set";
                        return false;
                    }

                    // test for digit
                    if (m_LenRegex.Match(stringValue).Success)
                    {
                        errorMessage = null;
                        return true;
                    }

                    // not a digit
                    errorMessage = "Length must be a digit";
                    return false;

                case AnyPointerAdapterType.TypeValue:
                    errorMessage = null;
                    return true;
            }
            // An adapter kind not handled above is rejected with an empty message.
            errorMessage = string.Empty;
            return false;
        }

        private bool Adapter_AnyPointerPropertyAdapterRequired(IDataAnyPointerPropertyAdapter sender)
        {
            return IsRequired(sender);
        }

        /// <summary>
        /// Signals property changed if the string will change and define P# if neccessary
        /// </summary>
        private void Adapter_AnyPointerPropertyAdapterChanged(object sender, EventArgs e)
        {
            // Stops re-entry while the start-change pass below is forcing validation.
            if (m_AnyPointerPropertyAdapterChangingHandled)
            {
                return;
            }
            if (sender is IDataAnyPointerPropertyAdapter pointerPropertyAdapter)
            {
                if (pointerPropertyAdapter.AnyPointerAdapterType == AnyPointerAdapterType.StartValue && pointerPropertyAdapter is IDataAnyPointerPropertyAdapterStartValue startValue)
                {
                    IDataAnyPointerPropertyAdapter typeValue = m_PropertyAdapterByType[AnyPointerAdapterType.TypeValue];
                    IDataAnyPointerPropertyAdapter lengthValue = m_PropertyAdapterByType[AnyPointerAdapterType.LengthValue];

                    // Type and length are refreshed because whether they are required and valid
                    // depends on the current start value.
                    typeValue.OnPropertyChanged(new PropertyAdapterUpdateEventArgs(true, false));
                    lengthValue.OnPropertyChanged(new PropertyAdapterUpdateEventArgs(true, false));

                    m_AnyPointerPropertyAdapterChangingHandled = true;
                    // Forced inside the guard; the string is rebuilt once afterwards, with the
                    // validated states.
                    typeValue.ForceValidation();
                    lengthValue.ForceValidation();
                    m_AnyPointerPropertyAdapterChangingHandled = false;
                }

                CreateAnyPointerStringAndAssign();
            }
            else
            {
                CreateAnyPointerStringAndAssign();
            }
        }

        /// <summary>
        /// Fields that are not valid add nothing. Examples: start "M 10.0", type "BYTE", length "4"
        /// gives "P#M 10.0 BYTE 4"; start "Motor" alone gives "Motor"; no start with type "BYTE"
        /// and length "4" gives "P# BYTE 4"; all empty gives an empty string.
        /// </summary>
        private void CreateAnyPointerStringAndAssign()
        {
            StringBuilder anypointer = new StringBuilder();

            // The dictionary indexer throws if any of the three kinds is missing.
            IDataAnyPointerPropertyAdapter adressValue = m_PropertyAdapterByType[AnyPointerAdapterType.StartValue];
            IDataAnyPointerPropertyAdapter lengthValue = m_PropertyAdapterByType[AnyPointerAdapterType.LengthValue];
            IDataAnyPointerPropertyAdapter typeValue = m_PropertyAdapterByType[AnyPointerAdapterType.TypeValue];

            string startValue = adressValue != null && adressValue.Valid ? adressValue.Value : string.Empty;
            string lengthValueString = lengthValue != null && lengthValue.Valid ? lengthValue.Value : string.Empty;
            string typeString = typeValue != null && typeValue.Valid ? typeValue.Value ?? string.Empty : string.Empty;


            // only for start values
            if (startValue.Length != 0)
            {
                // add P#if l/l is available (in adress or symbolic)
                if (lengthValueString.Length != 0 || typeString.Length != 0)
                {
                    // add P# for anypointer
                    if (!startValue.ToLower(CultureInfo.InvariantCulture).StartsWith("p#", StringComparison.InvariantCulture))
                    {
                        anypointer.Append("P#");
                    }

                    // (StartValue) cache the value without last component for conversion from S7 Impcompatible types
                    if (adressValue is IDataAnyPointerPropertyAdapterStartValue startValueAP)
                    {
                        // When the start adapter offers a converted address, it replaces the typed
                        // start both in the string and in the start field; a null result keeps the
                        // typed text.
                        string converted = startValueAP.GetAdress();
                        if (converted != null)
                        {
                            startValue = converted;
                            adressValue.SetValue(startValue, true);
                        }
                    }

                }

                // add start adress
                anypointer.Append(startValue);

                // add type if available
                if (typeString.Length > 0)
                {
                    anypointer.Append(c_SpaceString + typeString);
                }

                // add length if availabale
                if (lengthValueString.Length > 0)
                {
                    anypointer.Append(c_SpaceString + lengthValueString);
                }

                // store the string result
                PropertyValue = anypointer.ToString();

                // no length or type is available, but a start value -> cache the value
                if (lengthValueString.Length == 0 && typeString.Length == 0 && adressValue != null && PropertyValue != null)
                {
                    // With only a start, the field caches the full stored string, which keeps it
                    // in step with what RequestData would return.
                    adressValue.SetValue(PropertyValue.ToString(), true);
                }
            }
            else
            {
                // length or type is set, but no start value
                if (startValue.Length == 0)
                {
                    if (lengthValueString.Length != 0 || typeString.Length != 0)
                    {
                        // The space is written even with no type, so a length of "8" alone gives
                        // "P#  8".
                        anypointer.Append("P#");
                        anypointer.Append(" ");
                        if (typeString.Length != 0)
                        {
                            anypointer.Append(typeString);
                        }
                        if (lengthValueString.Length != 0)
                        {
                            anypointer.Append(" ");
                            anypointer.Append(lengthValueString);
                        }
                        PropertyValue = anypointer.ToString();
                    }
                }
                // nothing is set -> return empty string
                if (startValue.Length == 0 && lengthValueString.Length == 0 && typeString.Length == 0)
                {
                    // All three empty clears the stored value to an empty string rather than null.
                    PropertyValue = string.Empty;
                }
            }
        }

        /// <summary>
        /// Start is always required. Type and length are required only when a start adapter of the
        /// start-value interface is registered and reports no identifier in its text; in every
        /// other case they are optional.
        /// </summary>
        private bool IsRequired(IDataAnyPointerPropertyAdapter adapter)
        {
            switch (adapter.AnyPointerAdapterType)
            {
                case AnyPointerAdapterType.StartValue:
                    return true;
                case AnyPointerAdapterType.LengthValue:
                case AnyPointerAdapterType.TypeValue:

                    if (m_PropertyAdapterByType.TryGetValue(AnyPointerAdapterType.StartValue, out IDataAnyPointerPropertyAdapter iStart))
                    {
                        return iStart is IDataAnyPointerPropertyAdapterStartValue todStart && !todStart.ContainsIdent;
                    }
                    break;
            }
            return false;
        }

        private void OnPropertyChanged(PropertyAdapterUpdateEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }
        #endregion

        #region IPropertyContainer Member

        public IPropertyAdapter this[string name]
        {
            get
            {
                // An unknown name gives null instead of throwing.
                m_PropertyAdapter.TryGetValue(name, out IPropertyAdapter AdapterRetVal);
                return AdapterRetVal;
            }
        }

        public IList<string> Properties
        {
            get
            {
                // Returns a copy, so callers cannot change the registered names.
                return new List<string>(m_PropertyAdapter.Keys);
            }
        }

        /// <summary>
        /// Handlers are neither stored nor raised, so subscribing has no effect.
        /// </summary>
        public event EventHandler ObjectChanged
        {
            add { }
            remove { }
        }
        #endregion

        #region IServiceProvider Member

        /// <summary>
        /// Get some service (e.g. factory, etc.)
        /// </summary>
        /// <param name="serviceType">The requested service type</param>
        /// <returns>The service type</returns>
        /// <remarks>no features available for Anypointer property</remarks>
        public object GetService(Type serviceType)
        {
            // Returns null for every requested type.
            return null;
        }

        #endregion

        #region ICoreProperty Member

        public TypeConverter TypeConverter
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// No type editor for anypointer property
        /// </summary>
        public object TypeEditor
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Always enabled
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool Browsable
        {
            get
            {
                return true;
            }
        }

        public bool Enable
        {
            get
            {
                return true;
            }
        }

        public string PropertyName
        {
            get
            {
                return m_PropID;
            }
            internal set
            {
                m_PropID = value;
            }
        }

        public object PropertyOwner
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Property Type - always String
        /// </summary>
        public Type PropertyType
        {
            get
            {
                return typeof(string);
            }
        }

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;
        #endregion

        #region IValueProperty Member

        /// <summary>
        /// Value of the property connected to
        /// </summary>
        public object PropertyValue
        {
            get
            {
                return m_PropertyPageSupport.GetValue(m_PropID);
            }
            set
            {
                // The old value is read before writing so that repeated assignment of the same
                // string, e.g. "P#M 10.0 BYTE 4" twice, returns early without a write or event.
                object oldValue = m_PropertyPageSupport.GetValue(m_PropID);

                // When the old value is null, the new value is always written, even if it is also
                // null.
                if (oldValue != null && oldValue.Equals(value))
                {
                    return;
                }

                // Set around the write and the event so that the ParameterChanged echo is ignored
                // by PropertyPageSupport_ParameterChanged.
                m_PropertyChanging = true;
                m_PropertyPageSupport.SetValue(m_PropID, value);
                // Raised only after the write, so listeners already read the new value.
                OnPropertyChanged(new PropertyAdapterUpdateEventArgs());
                m_PropertyChanging = false;
            }
        }

        public void SetValueWithoutCommand(object value)
        {
            // not available but requested from roadmap work group
        }
        #endregion
    }
}
