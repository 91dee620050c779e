/*
 * Describes one property of a model object: name, display name, unit, visibility, enabled and
 * read-only state, change condition, value-changed callbacks, dependencies and attached services.
 * Each state can be a fixed value or a delegate over the owning property container, and a delegate
 * is used instead of the fixed value on every read when it is set. The container is unknown at
 * construction and is injected later by InitializePropertyContainer, which also passes it on to
 * dependencies and dynamic services; until then the delegates receive null. Clone and Redefine
 * derive variants, and GetService answers requests for unit text, options and other services.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TmBase.Property;
using Siemens.Welrator.Tech.TechModules.DataBinding;

namespace Siemens.Welrator.Tech.TechModules.Model
{
    internal partial class PropertyDescriptorImpl : IPropertyDescriptor, IServiceProvider, IPropertyLocalization, IDynamic
    {
        /// <summary>
        /// Only name and displayName are needed; any other argument left null means not set.
        /// Delegates that take the container are stored as given and also wrapped into the
        /// container-free shapes that IPropertyDescriptor exposes.
        /// </summary>
        internal PropertyDescriptorImpl(
            String name,
            MultiLanguageString displayName,
            String baseName = null,
            MultiLanguageString unit = null,
            Boolean? browsable = null,
            Boolean? enable = null,
            Boolean? readOnly = null,
            Func<IPropertyContainer, object, bool> changeCondition = null,
            Action<IPropertyContainer, IPropertyAdapter> onValueChanged = null,
            IEnumerable<Object> services = null,
            Func<IPropertyContainer, MultiLanguageString> dynamicUnit = null,
            Func<IPropertyContainer, Boolean> dynamicBrowsable = null,
            Func<IPropertyContainer, Boolean> dynamicEnable = null,
            Func<IPropertyContainer, Boolean> dynamicReadOnly = null,
            IEnumerable<IDependencyInfo> dependencies = null,
            IEnumPropertyData options = null)
        {
            this.m_Name = name;
            this.m_DisplayName = displayName;
            this.m_BaseName = baseName;
            this.m_Unit = unit;
            this.m_Browsable = browsable;
            this.m_Enable = enable;
            this.m_ReadOnly = readOnly;
            this.m_RawOnValueChanged = onValueChanged;
            // Copying into a fresh list guarantees a non-null list, and later AddService calls do
            // not change the caller's collection.
            this.m_Services = services == null ? new List<Object>() : new List<Object>(services);
            this.m_DynamicUnit = dynamicUnit;
            this.m_DynamicBrowsable = dynamicBrowsable;
            this.m_DynamicEnable = dynamicEnable;
            this.m_DynamicReadOnly = dynamicReadOnly;
            this.m_Dependencies = dependencies;

            if (changeCondition != null)
            {
                this.m_RawChangeCondition = changeCondition;
                // The lambda reads m_PropertiyContainer when it runs, not when it is built, so it
                // sees a container set later by InitializePropertyContainer.
                this.m_ChangeCondition = newValue => changeCondition(this.m_PropertiyContainer, newValue);
            }

            if (this.m_RawOnValueChanged != null)
            {
                this.m_OnValueChanged = (pa) => this.m_RawOnValueChanged(this.m_PropertiyContainer, pa);
            }

            if (options != null)
            {
                // Options become an ordinary service, so GetService finds them by type like any
                // other entry.
                this.m_Services.Add(options);
            }
        }

        /// <summary>
        /// Builds a sibling descriptor under another name with the same settings. The clone gets
        /// its own service list but shares the service objects, and it must be given its own
        /// container.
        /// </summary>
        internal PropertyDescriptorImpl Clone(string newName)
        {
            if (newName == null)
            {
                throw new ArgumentNullException("newName");
            }

            // The comparison is ordinal and case-sensitive, so "Speed" may be cloned to "speed".
            if (this.m_Name == newName)
            {
                throw new ArgumentException("New name is equal to base name", "newName");
            }

            MultiLanguageString displName;
            displName = this.m_DisplayName;

            // Passing the raw delegates lets the new instance wrap them around its own container.
            // Options need no argument here because they already sit in m_Services. Actions added
            // through AddOnValueChangedAction are not carried over, since only the constructor's
            // callback is passed.
            return new PropertyDescriptorImpl(
                newName,
                displName,
                this.m_BaseName,
                this.m_Unit,
                this.m_Browsable,
                this.m_Enable,
                this.m_ReadOnly,
                this.m_RawChangeCondition,
                this.m_RawOnValueChanged,
                this.m_Services,
                this.m_DynamicUnit,
                this.m_DynamicBrowsable,
                this.m_DynamicEnable,
                this.m_DynamicReadOnly,
                this.m_Dependencies);
        }

        /// <summary>
        /// Changes this instance in place and returns it, so calls can be chained. A null argument
        /// keeps the current value, so this method can replace a setting but cannot clear it back
        /// to null. The value-changed callback cannot be changed here.
        /// </summary>
        internal PropertyDescriptorImpl Redefine(
            MultiLanguageString displayName = null,
            String baseName = null,
            MultiLanguageString unit = null,
            Boolean? browsable = null,
            Boolean? enable = null,
            Boolean? readOnly = null,
            Func<IPropertyContainer, object, bool> onChangeAction = null,
            IEnumerable<Object> services = null,
            Func<IPropertyContainer, MultiLanguageString> dynamicUnit = null,
            Func<IPropertyContainer, Boolean> dynamicBrowsable = null,
            Func<IPropertyContainer, Boolean> dynamicEnable = null,
            Func<IPropertyContainer, Boolean> dynamicReadOnly = null,
            IEnumerable<IDependencyInfo> dependencies = null)
        {
            if (displayName != null)
            {
                this.m_DisplayName = displayName;
            }

            if (baseName != null)
            {
                this.m_BaseName = baseName;
            }

            if (unit != null)
            {
                this.m_Unit = unit;
            }

            if (browsable != null)
            {
                this.m_Browsable = browsable;
            }

            if (enable != null)
            {
                this.m_Enable = enable;
            }

            if (readOnly != null)
            {
                this.m_ReadOnly = readOnly;
            }

            if (onChangeAction != null)
            {
                this.m_RawChangeCondition = onChangeAction;
                // This uses the same late binding as the constructor: the container is read when
                // the condition runs.
                this.m_ChangeCondition = newValue => onChangeAction(this.m_PropertiyContainer, newValue);
            }

            if (services != null)
            {
                // Replaces the whole list, which drops services added earlier, including options
                // given at construction.
                this.m_Services = new List<object>(services);
            }

            if (dynamicUnit != null)
            {
                this.m_DynamicUnit = dynamicUnit;
            }

            if (dynamicBrowsable != null)
            {
                this.m_DynamicBrowsable = dynamicBrowsable;
            }

            if (dynamicEnable != null)
            {
                this.m_DynamicEnable = dynamicEnable;
            }

            if (dynamicReadOnly != null)
            {
                this.m_DynamicReadOnly = dynamicReadOnly;
            }

            if (dependencies != null)
            {
                this.m_Dependencies = dependencies;
            }

            return this;
        }


        #region implementations of IServiceProvider

        /// <summary>
        /// Unit text is built fresh on each request from the unit settings and is not stored in the
        /// service list. Every other type is looked up in the list.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }

            if (serviceType == typeof(IUnitTextServiceProvider))
            {
                // With only a fixed unit, the provider wraps that text. A dynamic unit takes
                // precedence and is given the current container.
                if (this.m_Unit != null || this.m_DynamicUnit != null)
                {
                    if (this.m_DynamicUnit == null)
                    {
                        return new UnitTextServiceProvider(this.m_Unit);
                    }
                    else
                    {
                        return new UnitTextServiceProvider(this.m_DynamicUnit, this.m_PropertiyContainer);
                    }
                }
            }

            if (this.m_Services == null)
            {
                return null;
            }

            // Returns the first entry that is an instance of the requested type, so list order
            // decides between two matches. For example, an interface implemented by both an early
            // and a later service yields the early one. Gives null when nothing matches.
            return this.m_Services.FirstOrDefault(serviceType.IsInstanceOfType);
        }

        #endregion

        #region implementations of IPropertyDescriptor
        public String Name
        {
            get { return this.m_Name; }
        }

        public String BaseName
        {
            get { return this.m_BaseName; }
        }

        public MultiLanguageString DisplayName
        {
            get { return this.m_DisplayName; }
        }

        /// <summary>
        /// This getter and the three below follow one rule: when a dynamic delegate is set, it is
        /// called with the current container on every read and the fixed value is ignored.
        /// </summary>
        public MultiLanguageString Unit
        {
            get
            {
                if (this.m_DynamicUnit == null)
                {
                    return this.m_Unit;
                }
                else
                {
                    return this.m_DynamicUnit(this.m_PropertiyContainer);
                }
            }
        }

        /// <summary>
        /// A fixed null means not set, while a dynamic delegate always yields true or false.
        /// </summary>
        public Boolean? Browsable
        {
            get
            {
                if (this.m_DynamicBrowsable == null)
                {
                    return this.m_Browsable;
                }
                else
                {
                    return this.m_DynamicBrowsable(this.m_PropertiyContainer);
                }
            }
        }

        public Boolean? Enable
        {
            get
            {
                if (this.m_DynamicEnable == null)
                {
                    return this.m_Enable;
                }
                else
                {
                    return this.m_DynamicEnable(this.m_PropertiyContainer);
                }
            }
        }

        public Boolean? ReadOnly
        {
            get
            {
                if (this.m_DynamicReadOnly == null)
                {
                    return this.m_ReadOnly;
                }
                else
                {
                    return this.m_DynamicReadOnly(this.m_PropertiyContainer);
                }
            }
        }

        public Func<Object, bool> ChangeCondition
        {
            get { return this.m_ChangeCondition; }
        }

        /// <summary>
        /// A new action is placed in front of the existing chain, so actions run in reverse order
        /// of registration. With A from the constructor, then B and then C added, a change runs C,
        /// B, A.
        /// </summary>
        public void AddOnValueChangedAction(Action<Siemens.Automation.Basics.DataBinding.IPropertyAdapter> action)
        {
            // Capturing the current chain in a local lets the new lambda call the old chain;
            // referring to the field instead would make the lambda call itself.
            Action<IPropertyAdapter> tmpCopyOfOnValueChanged = this.m_OnValueChanged;
            if (tmpCopyOfOnValueChanged == null)
            {
                this.m_OnValueChanged = action;
            }
            else
            {
                this.m_OnValueChanged = (pa) =>
                {
                    action(pa);
                    tmpCopyOfOnValueChanged(pa);
                };
            }
        }

        public Action<Siemens.Automation.Basics.DataBinding.IPropertyAdapter> OnValueChanged
        {
            get { return this.m_OnValueChanged; }
        }

        public IEnumerable<IDependencyInfo> Dependencies
        {
            get { return this.m_Dependencies; }
        }

        #endregion

        #region IPropertyLocalization Members

        /// <summary>
        /// Ignores the context; the localized attribute name is always the display name.
        /// </summary>
        public MultiLanguageString GetAttributeName(ITypeDescriptorContext typeContext)
        {
            return this.DisplayName;
        }

        #endregion

        private String m_Name;

        private String m_BaseName;

        private MultiLanguageString m_DisplayName;

        private MultiLanguageString m_Unit;

        private Boolean? m_Browsable;

        private Boolean? m_Enable;

        private Boolean? m_ReadOnly;

        /// <summary>
        /// Kept so Clone can rebuild the value-changed callback around the clone's container.
        /// </summary>
        private Action<IPropertyContainer, IPropertyAdapter> m_RawOnValueChanged;

        private Action<Siemens.Automation.Basics.DataBinding.IPropertyAdapter> m_OnValueChanged;

        /// <summary>
        /// Kept so Clone can wrap the condition around another container.
        /// </summary>
        private Func<IPropertyContainer, object, bool> m_RawChangeCondition;

        private Func<Object, bool> m_ChangeCondition;

        /// <summary>
        /// Null until InitializePropertyContainer is called; all dynamic delegates and wrapped
        /// callbacks read it at call time.
        /// </summary>
        private IPropertyContainer m_PropertiyContainer;

        private List<Object> m_Services;

        #region IDynamic stuff

        /// <summary>
        /// Must run before any dynamic value, change condition or wrapped callback is used, or they
        /// receive null. Calling it again rebinds this descriptor, its dependencies and its dynamic
        /// services to the new container.
        /// </summary>
        public void InitializePropertyContainer(IPropertyContainer propertyContainer)
        {
            this.m_PropertiyContainer = propertyContainer;

            if (this.m_Dependencies != null)
            {
                foreach (var d in this.m_Dependencies)
                {
                    d.InitializePropertyContainer(propertyContainer);
                }
            }

            if (this.m_Services != null)
            {
                foreach (var s in this.m_Services)
                {
                    // Reaches dynamic services held in the list, such as value ranges, so their
                    // delegates see the same container.
                    if (s is IDynamic)
                    {
                        (s as IDynamic).InitializePropertyContainer(propertyContainer);
                    }
                }
            }
        }

        private Func<IPropertyContainer, MultiLanguageString> m_DynamicUnit;

        private Func<IPropertyContainer, Boolean> m_DynamicBrowsable;

        private Func<IPropertyContainer, Boolean> m_DynamicEnable;

        private Func<IPropertyContainer, bool> m_DynamicReadOnly;

        private IEnumerable<IDependencyInfo> m_Dependencies;

        /// <summary>
        /// Appends at the end, so it does not shadow an earlier service of the same type in
        /// GetService. A service added after InitializePropertyContainer is not handed the
        /// container.
        /// </summary>
        public void AddService(Object service)
        {
            this.m_Services.Add(service);
        }
        #endregion
    }
}
