/*
 * Variant of the switch that keeps a fixed set of monitored adapters subscribed for the whole time
 * it has listeners, instead of moving one subscription from adapter to adapter. A change from a
 * monitored adapter is forwarded only when it comes from the currently selected one. Reselection
 * only swaps the field and notifies listeners.
 */
namespace Siemens.Welrator.Tech.TmBase.DataBinding.PropertyAdapter
{
    using Siemens.Automation.Basics.DataBinding;
    using System;
    using System.Collections.Generic;
    using JetBrains.Annotations;

    internal class PropertyAdapterSwitchOnline : PropertyAdapterSwitch
    {
        /// <summary>
        /// Holds the params array, which is empty if none were passed. Changes from a selected
        /// adapter outside this set never reach listeners.
        /// </summary>
        private readonly IEnumerable<IPropertyAdapter> m_PropertiesToMonitor;

        public PropertyAdapterSwitchOnline([NotNull] string propertyName, [NotNull] IPropertyAdapter switchTrigger, [NotNull] Func<IPropertyAdapter, IPropertyAdapter> propertySelector, params IPropertyAdapter[] propertiesToMonitor)
            : base(propertyName, switchTrigger, propertySelector)
        {
            this.m_PropertiesToMonitor = propertiesToMonitor;
        }

        protected override void SwitchProperty()
        {
            IPropertyAdapter property = m_PropertySelector(m_SwitchTrigger);
            if (Equals(property, m_ActualProperty))
            {
                return;
            }

            // Re-selection here rewires nothing, because the monitored adapters stay subscribed
            // all the time; listeners are told that the value source changed, as in the base.
            m_ActualProperty = property;
            FirePropertyChanged(new PropertyAdapterUpdateEventArgs(true, false));
        }

        /// <summary>
        /// Does not call the base, so the selected adapter itself is not subscribed directly.
        /// </summary>
        protected override void RegisterChanged()
        {
            m_SwitchTrigger.PropertyChanged += SwitchTriggerOnPropertyChanged;
            foreach (var property in m_PropertiesToMonitor)
            {
                property.PropertyChanged += MonitorPropertiyChanged;
            }
        }

        protected override void UnregisterChanged()
        {
            m_SwitchTrigger.PropertyChanged -= SwitchTriggerOnPropertyChanged;
            foreach (var property in m_PropertiesToMonitor)
            {
                property.PropertyChanged -= MonitorPropertiyChanged;
            }
        }

        private void MonitorPropertiyChanged(object sender, PropertyAdapterUpdateEventArgs args)
        {
            // Drops events from monitored adapters that are not selected at the moment.
            if (sender.Equals(m_ActualProperty))
            {
                FirePropertyChanged(args);
            }
        }
    }
}
