// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>Base of a property adapter that raises <see cref="PropertyChanged"/> itself and hooks outer events while subscribed.</summary>
    public abstract class PropertyAdapterBase : INotifyPropertyValueChanged
    {
        private int m_Subscribers;

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        public event EventHandler PropertyValueChanged;

        public void Subscribe()
        {
            if (m_Subscribers++ == 0)
            {
                SubscribeToExternalEvents();
            }
        }

        public void Unsubscribe()
        {
            if (m_Subscribers > 0 && --m_Subscribers == 0)
            {
                UnsubscribeFromExternalEvents();
            }
        }

        protected void FirePropertyChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            PropertyChanged?.Invoke(sender, e);
            PropertyValueChanged?.Invoke(sender, EventArgs.Empty);
        }

        protected virtual void SubscribeToExternalEvents()
        {
        }

        protected virtual void UnsubscribeFromExternalEvents()
        {
        }
    }
}
