// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>An image chosen by the current value: the value is looked up in a map of value to image name, read from a resource class.</summary>
    public class ImagePropertyAdapter<T> : IPropertyAdapter
    {
        private readonly Func<IPropertyContainer, T> m_GetValue;
        private readonly Dictionary<object, string> m_ImageNames;
        private readonly ResourceManager m_Resources;

        public ImagePropertyAdapter(string propertyName, Func<IPropertyContainer, T> getValue, Dictionary<object, string> imageNames, Type resourceType)
        {
            PropertyName = propertyName;
            m_GetValue = getValue;
            m_ImageNames = imageNames;
            m_Resources = new ResourceManager(resourceType);
        }

        public object PropertyValue
        {
            get
            {
                string name;
                // Without the container its values are not known yet, and so no image is.
            return PropertyContainer != null && m_ImageNames.TryGetValue(m_GetValue(PropertyContainer), out name) ? m_Resources.GetObject(name) as Image : null;
            }
            set { }
        }

        public System.ComponentModel.TypeConverter TypeConverter => null;

        public object TypeEditor => null;

        public bool ReadOnly => true;

        public bool Browsable => true;

        public bool Enable => true;

        public string PropertyName { get; }

        /// <summary>The container whose values choose the image; set when the adapter joins a container.</summary>
        public IPropertyContainer PropertyContainer { get; set; }

        public object PropertyOwner => null;

        public Type PropertyType => typeof(Image);

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        /// <summary>Tells the bound controls that the value the image depends on changed.</summary>
        public void Refresh() => PropertyChanged?.Invoke(this, new PropertyAdapterUpdateEventArgs(PropertyChangedReason.Value, false, true));

        public void SetValueWithoutCommand(object value) { }

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;
    }
}
