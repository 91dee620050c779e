using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TmBase.Property;

namespace Siemens.Welrator.Tech.TechModules.Model
{
    /// <summary>
    /// The other forms in which the descriptor providers create descriptors, each mapped onto the
    /// one constructor: a display name text, a target property (the base name), additional
    /// descriptions (enum options or further services), conditions for editing and read-only
    /// state, a visibility or a unit that follows other properties.
    /// </summary>
    internal partial class PropertyDescriptorImpl
    {
        /// <summary>
        /// Descriptor of a property shown without a name of its own.
        /// </summary>
        internal PropertyDescriptorImpl(String name)
            : this(name, (MultiLanguageString)null)
        {
        }

        internal PropertyDescriptorImpl(
            String name,
            Object displayNameText,
            String alias = null,
            MultiLanguageString unitText = null,
            Boolean? canRead = null,
            Boolean? canWrite = null,
            Boolean? isDesignable = null,
            Func<IPropertyContainer, object, bool> changeCondition = null,
            Action<IPropertyContainer, IPropertyAdapter> valueChangedAction = null,
            Object additionalDescriptions = null,
            Func<IPropertyContainer, Boolean> isReadOnly = null,
            Func<IPropertyContainer, Boolean> isReadOnlyContext = null,
            Func<IPropertyContainer, Boolean> isDefaultValue = null,
            IEnumerable<IDependencyInfo> dependencies = null)
            : this(name: name, displayNameText: TextOf(displayNameText), targetPropertyFullName: null, alias: alias, unitText: unitText,
                   canRead: canRead, canWrite: canWrite, isDesignable: isDesignable, changeCondition: changeCondition,
                   valueChangedAction: valueChangedAction, additionalDescriptions: additionalDescriptions, isReadOnly: isReadOnly,
                   isReadOnlyContext: isReadOnlyContext, isDefaultValue: isDefaultValue, dependencies: dependencies)
        {
        }

        /// <summary>
        /// A descriptor whose name differs from the property it describes (targetPropertyFullName).
        /// The condition named isReadOnly enables the property; isReadOnlyContext and isDefaultValue
        /// make it read-only.
        /// </summary>
        internal PropertyDescriptorImpl(
            String name,
            MultiLanguageString displayNameText,
            String targetPropertyFullName,
            String alias = null,
            MultiLanguageString unitText = null,
            Boolean? canRead = null,
            Boolean? canWrite = null,
            Boolean? isDesignable = null,
            Func<IPropertyContainer, object, bool> changeCondition = null,
            Action<IPropertyContainer, IPropertyAdapter> valueChangedAction = null,
            Object additionalDescriptions = null,
            Func<IPropertyContainer, Boolean> isReadOnly = null,
            Func<IPropertyContainer, Boolean> isReadOnlyContext = null,
            Func<IPropertyContainer, Boolean> isDefaultValue = null,
            IEnumerable<IDependencyInfo> dependencies = null)
            : this(name,
                   displayNameText,
                   targetPropertyFullName,
                   unitText,
                   canRead,
                   canWrite,
                   null,
                   changeCondition,
                   valueChangedAction,
                   ServicesOf(additionalDescriptions),
                   null,
                   null,
                   isReadOnly,
                   AnyOf(isReadOnlyContext, isDefaultValue),
                   dependencies,
                   additionalDescriptions as IEnumPropertyData)
        {
        }

        /// <summary>
        /// A descriptor that is shown (visible) and whose unit follows other properties.
        /// </summary>
        internal PropertyDescriptorImpl(
            String name,
            MultiLanguageString displayName,
            Boolean visible,
            Func<IPropertyContainer, MultiLanguageString> unitGetter = null,
            IEnumerable<IDependencyInfo> unitDependencyInfos = null)
            : this(name, displayName, browsable: visible, dynamicUnit: unitGetter, dependencies: unitDependencyInfos)
        {
        }

        /// <summary>
        /// A descriptor that is shown while its visibility precondition holds.
        /// </summary>
        internal PropertyDescriptorImpl(
            String name,
            MultiLanguageString displayName,
            String baseName,
            MultiLanguageString unit,
            Object breadcrumbAllowed,
            Object contextHelpAllowed,
            Object isConnector,
            Object toolboxCategory,
            Object toolboxCategoryDisplayName,
            Object toolboxCategoryDisplayNameRef,
            Object toolboxSubcategory,
            Func<IPropertyContainer, Boolean> visibilityPrecondition,
            Object conditionalToolboxSubcategory,
            Object redefinitions,
            IEnumerable<IDependencyInfo> dependencyInfos,
            Object dependantProperties)
            : this(name, displayName, baseName, unit, dynamicBrowsable: visibilityPrecondition, dependencies: dependencyInfos)
        {
        }

        /// <summary>
        /// Changes the visibility precondition of this descriptor.
        /// </summary>
        internal PropertyDescriptorImpl Redefine(Func<IPropertyContainer, Boolean> visibilityPrecondition)
        {
            return Redefine(dynamicBrowsable: visibilityPrecondition);
        }

        /// <summary>
        /// Redefines this descriptor in the form the descriptor providers create it; given values
        /// replace the current ones.
        /// </summary>
        internal PropertyDescriptorImpl Redefine(
            MultiLanguageString displayNameText,
            String targetPropertyFullName = null,
            String alias = null,
            Boolean? canRead = null,
            Boolean? canWrite = null,
            Boolean? isDesignable = null,
            Func<IPropertyContainer, object, bool> changeCondition = null,
            Action<IPropertyContainer, IPropertyAdapter> valueChangedAction = null,
            Func<IPropertyContainer, Boolean> isReadOnly = null,
            Func<IPropertyContainer, Boolean> isReadOnlyContext = null,
            Func<IPropertyContainer, Boolean> isDefaultValue = null,
            IEnumerable<IDependencyInfo> dependencies = null)
        {
            if (valueChangedAction != null)
            {
                this.m_RawOnValueChanged = valueChangedAction;
                this.m_OnValueChanged = pa => valueChangedAction(this.m_PropertiyContainer, pa);
            }
            return Redefine(
                displayName: displayNameText,
                baseName: targetPropertyFullName,
                browsable: canRead,
                enable: canWrite,
                onChangeAction: changeCondition,
                dynamicEnable: isReadOnly,
                dynamicReadOnly: AnyOf(isReadOnlyContext, isDefaultValue),
                dependencies: dependencies);
        }

        /// <summary>
        /// A display name given as multi-language text or as plain text.
        /// </summary>
        private static MultiLanguageString TextOf(Object displayNameText)
        {
            return displayNameText as MultiLanguageString ?? (MultiLanguageString)(displayNameText as String);
        }

        private static IEnumerable<Object> ServicesOf(Object additionalDescriptions)
        {
            if (additionalDescriptions == null || additionalDescriptions is IEnumPropertyData)
            {
                return null;
            }
            var descriptions = additionalDescriptions as IEnumerable<Object>;
            return descriptions ?? new[] { additionalDescriptions };
        }

        private static Func<IPropertyContainer, Boolean> AnyOf(params Func<IPropertyContainer, Boolean>[] conditions)
        {
            var given = conditions.Where(c => c != null).ToArray();
            if (given.Length == 0)
            {
                return null;
            }
            return pc => given.Any(c => c(pc));
        }
    }
}
