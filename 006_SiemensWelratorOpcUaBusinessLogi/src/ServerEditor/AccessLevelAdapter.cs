/*
 * Exposes a node's "AccessLevel" property for editing as one of four access levels while storing
 * it as a string, cached in a field and on the node. Writes go through the enum converter, which
 * turns the chosen level into its string form, and then raise a change notification. The converter
 * also supplies a localized display name for each level.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Null;
using Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters;
using Siemens.Welrator.OpcUa.BusinessLogic.TypeConverters;
using Siemens.Welrator.OpcUa.BusinessLogic.Validators;
using Siemens.Welrator.OpcUa.Resources;
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor
{
    /// <summary>
    /// Class which will map the property "AccessLevel" of a UaDataServerNode
    /// </summary>
    [TypeConverter(typeof(EnumTypeConverter<OpcUaAttributes.AccessLevels>))]
    [Editor(typeof(AccessLevelEditor), typeof(System.Drawing.Design.UITypeEditor))]
    internal class AccessLevelAdapter : PropertyAdapterCore
    {
        private String m_Value;

        public AccessLevelAdapter(IBrowsable row, IDataNode node)
            : base(row, node)
        {
            // With no node, the cached value stays null.
            m_Value = m_Node?.GetPropertyValue(PropertyName);
        }

        public override object PropertyValue
        {
            get
            {
                return this.GetPropertyValue();
            }
            set
            {
                this.SetPropertyValue(value);
            }
        }

        #region APropertyAdapter overrides
        protected override TypeConverter GetTypeConverter()
        {
            // A new converter and name table are built on every call, including every write
            // through SetPropertyValue.
            return new EnumTypeConverter<OpcUaAttributes.AccessLevels>(
                    new PEDictionary<OpcUaAttributes.AccessLevels, MultiLanguageString>
                    {
                        { OpcUaAttributes.AccessLevels.None,
                            new MultiLanguageString("UAAccessLevel_None", typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic)) },
                        { OpcUaAttributes.AccessLevels.ReadOnly,
                            new MultiLanguageString("UAAccessLevel_ReadOnly", typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic)) },
                        { OpcUaAttributes.AccessLevels.WriteOnly,
                            new MultiLanguageString("UAAccessLevel_WriteOnly", typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic)) },
                        { OpcUaAttributes.AccessLevels.ReadWrite,
                            new MultiLanguageString("UAAccessLevel_ReadWrite", typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic)) },
                    });
        }

        protected override String GetPropertyName()
        {
            return "AccessLevel";
        }

        protected override Type GetPropertyType()
        {
            // The stored type is string even though the value is edited as an enum, so values kept
            // on the node are the converter's string forms.
            return typeof(string);
        }

        protected override Type GetServiceType()
        {
            return typeof(AccessLevelAdapter);
        }
        #endregion

        private void SetPropertyValue(object value)
        {
            // The converter turns the chosen enum value into the string that is cached and written
            // to the node.
            String accessLevelString = this.GetTypeConverter().ConvertToString(value);
            m_Value = accessLevelString;
            // Without a node only the cache changes, but the change notification below is still
            // raised.
            m_Node?.SetPropertyValue(PropertyName, m_Value);
            // This is raised after the node is updated, so listeners that read the node see the
            // new value.
            FirePropertyChanged(this, new PropertyAdapterUpdateEventArgs());
        }
    }
}
