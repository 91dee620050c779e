using System;
using System.ComponentModel;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
namespace Siemens.Welrator.Evvaza.Communications
{
    #region PropertyPageSupportAdapter
    /// <summary>
    /// Property adapter for registration of IPropertyPageSupport
    /// </summary>
    internal class PropertyPageSupportAdapter : PropertyAdapterBase
                                                , IPropertyContainer
    {
        #region interface IPropertyContainer

        /// <summary>
        /// index for property name
        /// </summary>
        /// <param name="name">property name</param>
        /// <returns>property adapter</returns>
        public IPropertyAdapter this[string name]
        {
            // since this class is also a property container which holds the properties for the wizard, these return dummy
            get { return null; }
        }

        /// <summary>
        /// list of propertynames of property cotainer
        /// </summary>
        public System.Collections.Generic.IList<string> Properties
        {
            get { return null; }
        }

        /// <summary>
        /// The add and remove accessors are empty, so handlers attached to this event are never
        /// called.
        /// </summary>
        public event EventHandler ObjectChanged { add { } remove { } }
        #endregion

        #region public

        /// <summary>
        /// name is interfacename
        /// </summary>
        public static readonly string Name = typeof(Siemens.Welrator.PlcLanguages.TechnologicalService.IPropertyPageSupport).FullName;
        #endregion

        #region class construction & initialization
        /// <summary>
        /// contructor
        /// </summary>
        internal PropertyPageSupportAdapter
            (
            EditorSupportBase owner
            )
        {
            // The name is the full interface name, which acts as the key the adapter is registered
            // under.
            this.PropertyName = Name;
            // Value and type come from the owner's facade; a null owner or facade throws
            // NullReferenceException here.
            this.PropertyValue = owner.PropertyPageSupportFacade;
            this.PropertyType = owner.PropertyPageSupportFacade.GetType();
            this.ReadOnly = false;
        }
        #endregion

    }
    #endregion

    #region PropertyPageSupportXmlProviderAdapter
    /// <summary>
    /// property adapter for registration of IPropertyPageXmlProvider
    /// </summary>
    internal class PropertyPageXmlProviderAdapter : PropertyAdapterBase
    {
        #region public

        /// <summary>
        /// name is interfacename
        /// </summary>
        public static readonly string Name = typeof(IPropertyPageXmlProvider).FullName;
        #endregion

        #region class construction & initialization
        /// <summary>
        /// contructor
        /// </summary>
        internal PropertyPageXmlProviderAdapter
            (
            EditorSupportBase owner
            )
            : base()
        {
            // The owner must implement IPropertyPageXmlProvider; otherwise this cast throws
            // InvalidCastException.
            var pageXmlProvider = (IPropertyPageXmlProvider)owner;
            this.PropertyName = Name;
            this.PropertyValue = pageXmlProvider;
            this.PropertyType = pageXmlProvider.GetType();
            this.ReadOnly = false;
        }
        #endregion
    }
    #endregion

    #region CommPropertyViewProviderAdapter
    /// <summary>
    /// Property adapter for registration of ICommPropertyViewProvider
    /// </summary>
    internal class CommPropertyViewProviderAdapter : PropertyAdapterBase
    {

        #region public

        /// <summary>
        /// name is interfacename
        /// </summary>
        ///
        public static readonly string Name = typeof(ICommPropertyViewProvider).FullName;
        #endregion

        #region class construction & initialization
        /// <summary>
        /// contructor
        /// </summary>
        internal CommPropertyViewProviderAdapter
            (
            EditorSupportBase owner
            )
        {
            // A null owner leaves the adapter with no name or type and the default empty-string
            // value.
            if (owner == null)
                return;

            var providerXmlProvider = (ICommPropertyViewProvider)owner;
            this.PropertyName = Name;
            this.PropertyValue = providerXmlProvider;
            this.PropertyType = providerXmlProvider.GetType();
            this.ReadOnly = false;
        }

        #endregion
    }
    #endregion

    /// <summary>
    /// adapter for EditorSupportBase
    /// </summary>
    internal class LanguageEditorSupportAdapter : PropertyAdapterBase
    {
        /// <summary>
        /// name is interfacename
        /// </summary>
        public static readonly string Name = typeof(ILanguageEditorSupport).FullName;

        /// <summary>
        /// constructor
        /// </summary>
        internal LanguageEditorSupportAdapter(EditorSupportBase owner)
        {
            // The cast throws InvalidCastException when the owner does not implement the
            // interface; the null check only catches a null owner.
            var editorSupport = (ILanguageEditorSupport)owner;
            if (editorSupport == null)
                throw new ArgumentNullException("owner");

            this.PropertyName = Name;
            this.PropertyValue = editorSupport;
            this.PropertyType = editorSupport.GetType();
            this.ReadOnly = false;
        }
    }

    /// <summary>
    /// base class of the property adapters
    /// </summary>
    internal class PropertyAdapterBase : IPropertyAdapter, IServiceProvider
    {
        /// <summary>
        /// name is classname
        /// </summary>
        public static readonly string Name = typeof(PropertyAdapterBase).FullName;

        /// <summary>
        /// constructor
        /// </summary>
        public PropertyAdapterBase()
        {
        }

        public bool Browsable { get { return true; } }

        public bool Enable { get { return true; } }

        /// <summary>
        /// The event handler, which is called by the environment for property value changes.
        /// </summary>
        /// <remarks>No implement local change guarding here, because a value can also be configured indirectly via dataManager.</remarks>
        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged { add { } remove { } }
        /// <summary>
        /// path to the property
        /// </summary>
        public string PropertyName { get; protected set; }
        /// <summary>
        /// anchor of control
        /// </summary>
        public object PropertyOwner { get; private set; }
        /// <summary>
        /// type of propertyvalue
        /// </summary>
        public Type PropertyType { get; protected set; }

        /// <summary>
        /// Until a derived constructor sets it, the value is an empty string rather than null.
        /// </summary>
        private object m_PropertyValue = string.Empty;
        /// <summary>
        /// property value
        /// </summary>
        public virtual object PropertyValue
        {
            get { return m_PropertyValue; }
            set { m_PropertyValue = value; }
        }

        /// <summary>
        /// flag indicates it tha property adapter is readonly
        /// </summary>
        public bool ReadOnly { get; protected set; }

        /// <summary>
        /// Intentionally does nothing; values are only taken through PropertyValue.
        /// </summary>
        public void SetValueWithoutCommand(object value)
        {
            return;
        }

        /// <summary>
        /// no implementation, not needed
        /// </summary>
        public TypeConverter TypeConverter { get; set; }

        /// <summary>
        ///  obsolete
        /// </summary>
        public object TypeEditor { get; set; }

        public object GetService(Type serviceType)
        {
            // Offers no services; every request returns null.
            return null;
        }
    }
}
