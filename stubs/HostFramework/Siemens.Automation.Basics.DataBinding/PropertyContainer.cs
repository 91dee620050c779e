// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>Holds property adapters by property name and tells when one of their values changes.</summary>
    public class PropertyContainer : IPropertyContainer
    {
        private readonly List<IPropertyAdapter> m_Adapters = new List<IPropertyAdapter>();

        public event EventHandler ObjectChanged;

        public IPropertyAdapter this[string name] => m_Adapters.FirstOrDefault(a => NameOf(a) == name);

        public IList<string> Properties => m_Adapters.Select(NameOf).ToList();

        public void AddPropertyAdapter(IPropertyAdapter adapter)
        {
            m_Adapters.Add(adapter);
            if (adapter is INotifyPropertyValueChanged notifying)
            {
                notifying.PropertyValueChanged += (sender, e) => ObjectChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object GetService(Type serviceType) => serviceType != null && serviceType.IsInstanceOfType(this) ? this : null;

        private static string NameOf(IPropertyAdapter adapter) => adapter?.PropertyName;
    }
}
