/*
 * Lets the value of a monitored block member be written while monitoring runs. A write goes to the
 * member through TISHandler and stores the written text, which is shown instead of the monitored
 * value until the next monitor cycle. That cycle clears the text, unsubscribes, and raises a full
 * property change so the monitored value is read again. The property is read-only whenever
 * monitoring is off.
 */
using System;
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.Tech.TechModules.Common;
using Siemens.Welrator.Tech.TmBase;
using Siemens.Welrator.Tech.TmBase.Step7;

namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    internal class WritableSplMonitorProperty : SplMonitorProperty
    {
        #region Attributes

        private string m_TemporaryValue;

        #endregion

        #region Init

        public WritableSplMonitorProperty(string name, IMember member, Step7TypeConverter typeConverter) 
            : base(name, member, typeConverter, false)
        {
        }

        #endregion Init

        #region Methodes

        protected override void FireSetPropertyCommand(object value)
        {
            // Writes directly instead of going through a set command.
            SetValueWithoutCommand(value);
        }

        /// <summary>
        /// Writes the new value to the block member.
        /// </summary>
        /// <param name="value">The new value.</param>
        public override void SetValueWithoutCommand(object value)
        {
            if (value == null) { throw new ArgumentNullException("value"); }

            var tisHandler = new TISHandler(Block);

            // Float values are converted to real notation like 3.14159 or 1.2e5 | -1.2e-5
            string memberValue = value.ToString();
            if (PropertyType == typeof(float))
            {
                memberValue = ToRealNotation(memberValue);
            }
            
            // If this write throws, the temporary value and the cycle subscription below are not
            // set.
            tisHandler.WriteValue(Member, memberValue);

            // Keeps the converted text, so GetSplStringValue shows what was written until the next
            // monitor cycle replaces it.
            m_TemporaryValue = memberValue;

            // Every write adds one more subscription to MonitorCycle.
            MonitorService.MonitorCycle += MonitorServiceMonitorCycle;
        }

        private void MonitorServiceMonitorCycle(object sender, MonitorCycleEventArgs e)
        {
            // Cleared before the change is raised, so listeners that re-read the value get the
            // monitored one.
            m_TemporaryValue = null;

            MonitorService.MonitorCycle -= MonitorServiceMonitorCycle;

            FirePropertyChange(this, new PropertyAdapterUpdateEventArgs(PropertyChangedReason.All, true, false));
        }

        protected override string GetSplStringValue()
        {
            return m_TemporaryValue ?? base.GetSplStringValue();
        }

        #endregion Methodes

        #region Properties
        
        public override bool ReadOnly
        {
            get
            {
                // Writable only while monitoring runs, because a cycle is needed to clear the
                // temporary value.
                return !MonitorService.IsMonitoring;
            }
        }

        #endregion Properties
    }
}
