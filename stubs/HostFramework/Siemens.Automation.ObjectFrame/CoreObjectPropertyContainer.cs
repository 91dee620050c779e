// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using System.Linq;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// The properties of a core object: its own attributes, named "&lt;attribute-set interface&gt;.&lt;attribute&gt;"
    /// (e.g. "Siemens.Automation.ObjectFrame.ICoreAttributes.Name"), and the properties of its business logic.
    /// </summary>
    public class CoreObjectPropertyContainer : IPropertyContainer
    {
        private const string AttributePrefix = "Siemens.Automation.ObjectFrame.ICoreAttributes.";
        private readonly CoreObject m_CoreObject;
        private readonly IPropertyContainer m_BusinessLogicProperties;
        private readonly Dictionary<string, AttributeAdapter> m_Attributes = new Dictionary<string, AttributeAdapter>();

        public CoreObjectPropertyContainer(CoreObject coreObject, IPropertyContainer businessLogicProperties)
        {
            m_CoreObject = coreObject;
            m_BusinessLogicProperties = businessLogicProperties;
        }

        public event EventHandler ObjectChanged;

        public IList<string> Properties => new[] { AttributePrefix + "Name" }.Concat(m_BusinessLogicProperties?.Properties ?? new string[0]).ToList();

        public IPropertyAdapter this[string name]
        {
            get
            {
                if (name != null && name.StartsWith(AttributePrefix, StringComparison.Ordinal))
                {
                    AttributeAdapter adapter;
                    if (!m_Attributes.TryGetValue(name, out adapter))
                    {
                        m_Attributes[name] = adapter = new AttributeAdapter(m_CoreObject, name, name.Substring(AttributePrefix.Length));
                    }
                    return adapter;
                }
                return m_BusinessLogicProperties?[name];
            }
        }

        /// <summary>An attribute of the core object ("Name" is the object's name).</summary>
        private class AttributeAdapter : PropertyAdapter<object>
        {
            private readonly CoreObject m_CoreObject;
            private readonly string m_Attribute;

            public AttributeAdapter(CoreObject coreObject, string propertyName, string attribute)
                : base(propertyName)
            {
                m_CoreObject = coreObject;
                m_Attribute = attribute;
                PropertyOwner = coreObject;
            }

            public override object PropertyValue
            {
                get { return m_Attribute == "Name" ? m_CoreObject.Name : m_CoreObject.GetAttribute(m_Attribute); }
                set { SetValueWithoutCommand(value); }
            }

            public override void SetValueWithoutCommand(object value)
            {
                if (m_Attribute == "Name")
                {
                    m_CoreObject.Name = value as string;
                }
                else
                {
                    m_CoreObject.SetAttribute(m_Attribute, value);
                }
                OnPropertyChanged(new PropertyAdapterUpdateEventArgs(PropertyChangedReason.Value, false, true));
            }
        }

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;
    }
}
