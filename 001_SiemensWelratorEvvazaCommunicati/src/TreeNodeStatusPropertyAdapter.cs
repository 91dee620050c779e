using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// The validation state of a node of the property page: collects the validating adapters of the
    /// node (and the managers it depends on) and shows Error while one of them is invalid, Valid once
    /// all are valid, and Default before any was checked. Its value is the state, its icon the icon of
    /// the state.
    /// </summary>
    internal class TreeNodeStatusPropertyAdapter : ITreeNodeValidationManager
    {
        private readonly List<IValidationPropertyAdapter> m_Adapters = new List<IValidationPropertyAdapter>();
        private readonly List<ITreeNodeValidationManager> m_DependentManagers = new List<ITreeNodeValidationManager>();
        private PropertyAdapterTreeNodeState m_State = PropertyAdapterTreeNodeState.Default;

        /// <summary>The icons shared by all managers, loaded once.</summary>
        internal IconCache SingleIconCache => s_IconCache;

        private static readonly IconCache s_IconCache = new IconCache();

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        public bool CanDoValidation { get; set; }

        /// <summary>The state shown by the node.</summary>
        public PropertyAdapterTreeNodeState State => m_State;

        /// <summary>The icon of the current state.</summary>
        public Icon Icon => s_IconCache.GetIcon(m_State);

        public object PropertyValue
        {
            get { return m_State; }
            set
            {
                var state = value is PropertyAdapterTreeNodeState ? (PropertyAdapterTreeNodeState)value : PropertyAdapterTreeNodeState.Default;
                if (state == m_State)
                {
                    return;
                }
                m_State = state;
                PropertyChanged?.Invoke(this, new PropertyAdapterUpdateEventArgs { PropertyChangedReason = PropertyChangedReason.ValueChanged, UpdateControlState = true });
            }
        }

        public string PropertyName => "TreeNodeStatus";

        public object TypeEditor => null;

        public bool ReadOnly => true;

        public bool Enable => true;

        public Type PropertyType => typeof(PropertyAdapterTreeNodeState);

        public object PropertyOwner => this;

        public TypeConverter TypeConverter => null;

        public bool Browsable => false;

        public void SetValueWithoutCommand(object value)
        {
            PropertyValue = value;
        }

        public void SetIcons(Icon defaultIcon, Icon validIcon, Icon errorIcon)
        {
            s_IconCache.Set(defaultIcon, validIcon, errorIcon);
        }

        public void AddIValidionPropertyAdapter(IValidationPropertyAdapter validationPropertyAdapter)
        {
            if (validationPropertyAdapter == null || m_Adapters.Contains(validationPropertyAdapter))
            {
                return;
            }
            m_Adapters.Add(validationPropertyAdapter);
            validationPropertyAdapter.PropertyValidated += OnPropertyValidated;
        }

        public void AddDependsITreeNodeValidationManager(ITreeNodeValidationManager treeNodeValidationManager)
        {
            if (treeNodeValidationManager != null && treeNodeValidationManager != this && !m_DependentManagers.Contains(treeNodeValidationManager))
            {
                m_DependentManagers.Add(treeNodeValidationManager);
            }
        }

        public void Clear()
        {
            foreach (IValidationPropertyAdapter adapter in m_Adapters)
            {
                adapter.PropertyValidated -= OnPropertyValidated;
            }
            m_Adapters.Clear();
            m_DependentManagers.Clear();
            PropertyValue = PropertyAdapterTreeNodeState.Default;
        }

        /// <summary>Error while an adapter that is checked is invalid or a manager it depends on shows Error.</summary>
        public void UpdateValidation()
        {
            if (!CanDoValidation)
            {
                return;
            }
            bool anyError = m_Adapters.Any(a => !a.IgnoreValidation && !a.IsValid)
                || m_DependentManagers.Any(m => PropertyAdapterTreeNodeState.Error.Equals(m.PropertyValue));
            PropertyValue = anyError ? PropertyAdapterTreeNodeState.Error : PropertyAdapterTreeNodeState.Valid;
        }

        public void UpdateDepensValidation()
        {
            foreach (ITreeNodeValidationManager manager in m_DependentManagers)
            {
                manager.UpdateValidation();
            }
            UpdateValidation();
        }

        private void OnPropertyValidated(object sender, EventArgs e)
        {
            UpdateValidation();
        }

        /// <summary>The icons of the three states.</summary>
        internal class IconCache
        {
            private Icon m_Default;
            private Icon m_Valid;
            private Icon m_Error;

            public bool IsCached { get; private set; }

            public void Set(Icon defaultIcon, Icon validIcon, Icon errorIcon)
            {
                m_Default = defaultIcon;
                m_Valid = validIcon;
                m_Error = errorIcon;
                IsCached = true;
            }

            public Icon GetIcon(PropertyAdapterTreeNodeState state)
            {
                return state == PropertyAdapterTreeNodeState.Error ? m_Error : state == PropertyAdapterTreeNodeState.Valid ? m_Valid : m_Default;
            }
        }
    }
}
