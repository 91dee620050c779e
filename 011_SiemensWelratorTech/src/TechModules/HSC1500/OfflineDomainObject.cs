/*
 * A technology object view over a counter block's core object, created by the compiler, the
 * parameter display provider and the service factory. It reports openness support from block major
 * version 3 on and lists the property paths it exposes publicly. It builds its property container
 * from adapters supplied by a PropertyAdaptersProvider. That provider is created on the first
 * container request, reused for later ones and released on Dispose; the callers shown here wrap
 * the object in using blocks.
 */
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.TmBase.Model;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    internal class OfflineDomainObject : AbstractTfObject
    {
        /// <summary>
        /// Created lazily by CreatePropertyContainer and owned by this object until Dispose.
        /// </summary>
        PropertyAdaptersProvider m_PropertyAdaptersProvider;

        protected override bool SupportsOpenness
        {
            // Major version 3 and later, the same threshold the service provider uses for
            // CreateIsSupported.
            get { return TfBlock.MajorVersion >= 3; }
        }

        protected override IEnumerable<string> PublicPropertyNames
        {
            // The paths are grouped as module, counter inputs, values, counter behavior, the three
            // digital inputs, the two outputs and measuring; the set depends on the major version.
            get
            {
                yield return "Configuration.Module";
                yield return "Configuration.ChannelNo";

                yield return "Configuration.CounterInputs.SignalType";
                yield return "Configuration.CounterInputs.SignalEvaluation";
                yield return "Configuration.CounterInputs.InvertDirection";
                yield return "Configuration.CounterInputs.FilterFrequency";
                yield return "Configuration.CounterInputs.SensorType";
                yield return "Configuration.CounterInputs.SyncN";
                yield return "Configuration.CounterInputs.SyncOption";
                // Frequency capture exists only from major version 4, so a version 3 block yields
                // the same list without this path, with InterfaceStandard following SyncOption
                // directly.
                if (TfBlock.MajorVersion >= 4)
                {
                    yield return "Configuration.CounterInputs.FrequencyCapture";
                }
                yield return "Configuration.CounterInputs.InterfaceStandard";

                yield return "Configuration.Values.UpperCountingLimit";
                yield return "Configuration.Values.StartValue";
                yield return "Configuration.Values.LowerCountingLimit";

                yield return "Configuration.CounterBehavior.AtLimit";
                yield return "Configuration.CounterBehavior.SetValue";
                yield return "Configuration.CounterBehavior.AtGateStart";

                yield return "Configuration.BehaviorDI0.FunctionDI";
                yield return "Configuration.FiltertimeDI";
                yield return "Configuration.BehaviorDI0.EdgeSelection";
                yield return "Configuration.BehaviorDI0.LevelSelection";
                yield return "Configuration.BehaviorDI0.CaptureEvent";

                yield return "Configuration.BehaviorDI1.FunctionDI";
                yield return "Configuration.BehaviorDI1.EdgeSelection";
                yield return "Configuration.BehaviorDI1.LevelSelection";
                yield return "Configuration.BehaviorDI1.CaptureEvent";

                yield return "Configuration.BehaviorDI2.FunctionDI";
                yield return "Configuration.BehaviorDI2.EdgeSelection";
                yield return "Configuration.BehaviorDI2.LevelSelection";
                yield return "Configuration.BehaviorDI2.CaptureEvent";

                yield return "Configuration.Values.Reference0";
                yield return "Configuration.Values.Reference0_M";
                yield return "Configuration.OperatingMode";
                yield return "Configuration.BehaviorDQ0.SetOutput";
                yield return "Configuration.BehaviorDQ0.CountingDirection";
                yield return "Configuration.BehaviorDQ0.PulseDuration";
                yield return "Configuration.BehaviorDQ0.SubstituteValDQ";
                yield return "Configuration.Hysteresis";

                yield return "Configuration.Values.Reference1";
                yield return "Configuration.Values.Reference1_M";
                yield return "Configuration.BehaviorDQ1.SetOutput";
                yield return "Configuration.BehaviorDQ1.CountingDirection";
                yield return "Configuration.BehaviorDQ1.PulseDuration";
                yield return "Configuration.BehaviorDQ1.SubstituteValDQ";

                yield return "Configuration.Measuring.SelectValue";
                yield return "Configuration.Measuring.UpdateTime";
                yield return "Configuration.Measuring.SpeedUnit";
                yield return "Configuration.Measuring.IncrementsRev";
            }
        }

        protected override IPropertyContainer CreatePropertyContainer(IServiceContainer container, System.Type servicetype)
        {
            // Built once for this block and reused, so repeated container requests share the same
            // adapter provider.
            if (m_PropertyAdaptersProvider == null)
            {
                m_PropertyAdaptersProvider = new PropertyAdaptersProvider(TfBlock);
            }

            // Adapters are produced for the core object this instance was given.
            return m_PropertyAdaptersProvider.GetPropertyAdapters(m_CoreObject);
        }

        public override void Dispose()
        {
            // Disposing the provider and setting it to null makes a second Dispose skip it, and
            // lets a later container request build a new one.
            if (m_PropertyAdaptersProvider != null)
            {
                m_PropertyAdaptersProvider.Dispose();
                m_PropertyAdaptersProvider = null;
            }

            // Base cleanup runs only after the provider has been released.
            base.Dispose();
        }
    }
}
