using System;
using System.Linq;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.UI.Controls.Adapter;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Automation.Basics; // IWorkingContext

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    /// <summary>
    /// Adapter for the UseGlobalSecuritySettings attribute of the common CPU config object. It
    /// reads the value once at construction and writes it through on every set. The single-argument
    /// base constructor leaves it writable and without a fill value.
    /// </summary>
    class GlobalSecurityPropertyAdapter : SimplePropertyAdapter<bool>
    {
        private readonly Siemens.Automation.ObjectFrame.ICoreObject m_CpuCommonCoreObject;
        private readonly IWorkingContext m_WorkingContext;

        public GlobalSecurityPropertyAdapter(string propertyName, Siemens.Automation.ObjectFrame.ICoreObject cpuCommonCoreObject, IWorkingContext workingContext)
            : base(propertyName)
        {
            m_CpuCommonCoreObject = cpuCommonCoreObject;
            m_WorkingContext = workingContext;

            // Runs after both fields are assigned, since it reads them. If no config object is
            // found, the value stays false.
            GetInitialValue();
        }

        private void GetInitialValue()
        {
            IConfigObject c = null;
            // A working context is required whenever a core object is given, because DlcManager is
            // read from it without a check.
            if (m_CpuCommonCoreObject != null)
            {
                // load Welrator.Evvaza to get the common config object, where UseGlobalSecuritySettings has been persisted
                IEvvazaBasicsFacade basicsFacade = m_WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;
                c = basicsFacade?.GetConfigObject(m_CpuCommonCoreObject);
            }
            if (c == null)
                return;

            // get boolean state (account global security setting) for certificate (from common CPU parameter instance config object)
            HwConfiguration.Basics.Basics.AttributeAccessCode ac = new HwConfiguration.Basics.Basics.AttributeAccessCode();
            object state = c.AttributeAccess.GetGenericAttribute("UseGlobalSecuritySettings", ac, false);
            Boolean parsedGlobalSecuritySettingsEnabled = false;
            // A missing attribute, or text that is not "True" or "False" (case-insensitive),
            // leaves the value false.
            if (state != null)
                Boolean.TryParse(state.ToString(), out parsedGlobalSecuritySettingsEnabled);
            m_PropertyValue = parsedGlobalSecuritySettingsEnabled;
        }

        protected override void SetPropertyValue(object value)
        {
            // A null value throws here. The stored value changes before persistence is attempted,
            // so it stays changed even when one of the early returns below skips the write.
            Boolean.TryParse(value.ToString(), out m_PropertyValue);

            IConfigObject c = null;
            if (m_CpuCommonCoreObject != null)
            {
                // load Welrator.Evvaza to get the common config object, where UseGlobalSecuritySettings has to be persisted
                IEvvazaBasicsFacade basicsFacade = m_WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;
                c = basicsFacade?.GetConfigObject(m_CpuCommonCoreObject);
            }
            if (c == null)
                return;

            // set boolean state (account global security setting) for certificate in common CPU parameter instance config object
            Siemens.Automation.UI.Controls.PropertyViewControl.ITransactionManager transactionAvailablilityHelper = m_CpuCommonCoreObject?.Persistence as Siemens.Automation.UI.Controls.PropertyViewControl.ITransactionManager;
            // Without a transaction manager the attribute is not written, although the adapter
            // value has already changed.
            if (transactionAvailablilityHelper == null)
                return;
            // if no transaction is active, BeginTransaction and Commit after set attribute
            Siemens.Automation.ObjectFrame.Transaction transaction = (!transactionAvailablilityHelper.IsTransactionActive ? m_CpuCommonCoreObject.Persistence.BeginTransaction() : null);

            c.AttributeAccess.SetAnyAttribute("UseGlobalSecuritySettings", m_PropertyValue);

            // When a transaction was already active, it belongs to the caller, who is left to
            // commit it.
            if (transaction == null)
                return;
            transaction.Commit();
        }

        protected override Object GetPropertyValue()
        {
            return m_PropertyValue;
        }
    }
}
