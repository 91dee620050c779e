/*
 * Compiles the block's technology object and keeps one configuration value across a version
 * change. Compile opens a temporary OfflineDomainObject over the block's core object and snapshots
 * Configuration.BehaviorDI0.FunctionDI from its compile properties. It then compiles those
 * properties and runs the base compile. OnVersionChanged later writes the snapshot back and
 * discards it. m_ValuesToRestore is the state the two paths share, so a restore only has an effect
 * after a Compile has taken a snapshot.
 */
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.Tech.TmBase.SPL;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    internal class IECPLBlockCompiler : AbstractIECPLBlockCompiler
    {
        /// <summary>
        /// Maps property path to the value read during Compile; null when no snapshot is pending.
        /// </summary>
        private Dictionary<string, object> m_ValuesToRestore;

        public override bool Compile()
        {
            OfflineDomainObject virtualTechObject = new OfflineDomainObject();
            virtualTechObject.CoreObject = ((IBusinessLogicObject)this.Block).CoreObject;

            bool result;
            using (OfflineDomainObject offlineDomainObject = virtualTechObject)
            {
                var compileProperties = ((IPropertyContainer)((IPropertyContainer)offlineDomainObject.GetService(typeof(IPropertyContainer)))["CompileProperties"]);

                KeepPropertyValuesToRestoreAfterVersionChanged(compileProperties);

                result = Compile(compileProperties);
            }

            // Short-circuit: the base compile runs only when this compile succeeded.
            return result && base.Compile();
        }

        protected override void OnVersionChanged(string oldVersion, string newVersion)
        {
            OfflineDomainObject virtualTechObject = new OfflineDomainObject();
            virtualTechObject.CoreObject = ((IBusinessLogicObject)Block).CoreObject;

            using (OfflineDomainObject offlineDomainObject = virtualTechObject)
            {
                IPropertyContainer compileProperties = (IPropertyContainer)((IPropertyContainer)offlineDomainObject.GetService(typeof(IPropertyContainer)))["CompileProperties"];

                RestorePropertyValuesAfterVersionChanged(compileProperties);
            }
        }

        private void KeepPropertyValuesToRestoreAfterVersionChanged(IPropertyContainer compileProperties)
        {
            m_ValuesToRestore = new string[] { "Configuration.BehaviorDI0.FunctionDI" }.ToDictionary(
                name => name,
                name => compileProperties[name].PropertyValue
            );
        }

        private void RestorePropertyValuesAfterVersionChanged(IPropertyContainer compileProperties)
        {
            if (m_ValuesToRestore != null)
            {
                foreach (var valueToRestore in m_ValuesToRestore)
                {
                    compileProperties[valueToRestore.Key].SetValueWithoutCommand(valueToRestore.Value);
                }
                // Cleared after writing, so the same snapshot is never restored twice.
                m_ValuesToRestore = null;
            }
        }
    }
}
