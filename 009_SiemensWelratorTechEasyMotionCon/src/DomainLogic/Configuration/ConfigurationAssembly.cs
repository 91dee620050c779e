/*
 * Builds the property set of the owning EMC domain class in one pass. Assemble first registers two
 * float constants as outer bounds, then runs the basic parameter, driver interface and mechanics
 * providers. Next it creates the software limit switch enable flag and the lower and upper limit
 * properties, and it finishes with the dynamics and monitoring providers. m_SWLimitEnable is state
 * shared with BasicLimitSwitchPropertyEnvelope, which reads it. It must therefore be assigned
 * before that method runs.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Configuration
{
    using Siemens.Automation.Basics;
    using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
    using Siemens.Welrator.Tech.Framework.Property;
    using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;

    /// <summary>
    /// Assembles all EMC Properties.
    /// </summary>
    internal class ConfigurationAssembly
    {
        /// <summary>
        /// Owning class.
        /// </summary>
        private readonly EmcDomainClass owner;

        /// <summary>
        /// Minimal value of Limits.
        /// </summary>
        private ToConstantProperty<float> m_ConstValueSWLimitMin;

        /// <summary>
        /// Maximal value of Limits.
        /// </summary>
        private ToConstantProperty<float> m_ConstValueSWLimitMax;

        /// <summary>
        /// Whether Software Limit Switches are enabled.
        /// </summary>
        private ToConfigurationProperty<bool> m_SWLimitEnable;

        /// <summary>
        /// ConfigurationAssembly constructor.
        /// </summary>
        /// <param name="owner">The owner EMC domain class.</param>
        internal ConfigurationAssembly(EmcDomainClass owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Creates constant properties and property envelopes for software limit switches.
        /// </summary>
        /// <param name="property">Control accessible and non controller accessible properties for software limit switches.</param>
        /// <param name="label">Controls labels.</param>
        /// <param name="toolTip">Controls tooltip.</param>
        /// <param name="helpID">Controls Help.</param>
        internal void BasicLimitSwitchPropertyEnvelope(ITfpProperty property, string label, string toolTip, string helpID)
        {
            this.owner.DoAddPublicProperty(property, true);
            property.DisplayName = MlsEnclose.ToMls(label, typeof(PositionLimitsResources));
            // The unit text depends on LabelLengthUnit. The calculator returns that label, or null
            // while it has no value.
            property.CreateCalcDepTo(this.owner.LabelLengthUnit).AddReason(TFPPs.Display, TFPPs.DisplayUnit);
            property.DisplayUnitTextCalculator = () =>
            {
                if (!this.owner.LabelLengthUnit.HasValue)
                {
                    return null;
                }

                return this.owner.LabelLengthUnit.Value;
            };

            property.ToolTip = MlsEnclose.CreateTooltip(toolTip, helpID, typeof(PositionLimitsResources));

            // This dependency and the enable calculator read m_SWLimitEnable, so Assemble creates
            // that flag before it builds either limit.
            property.CreateCalcDepTo(this.m_SWLimitEnable).AddReason(TFPPs.Display, TFPPs.Enabled);

            property.EnableCalculator = () =>
            {
                // A limit is enabled only when the flag has a value and that value is true. A
                // missing value counts as disabled.
                return this.m_SWLimitEnable.HasValue && this.m_SWLimitEnable.Value;
            };
        }

        /// <summary>
        /// Creates all Properties of the EMC controller.
        /// </summary>
        internal void Assemble()
        {
            // These constants serve as the outermost bounds that SetLimits gives to the two limit
            // properties.
            this.m_ConstValueSWLimitMin = new ToConstantProperty<float>("C SingleMin", this.owner, -1.677721e+07f, TypeSet.REAL);
            this.m_ConstValueSWLimitMax = new ToConstantProperty<float>("C SingleMax", this.owner, 1.677721e+07f, TypeSet.REAL);

            // Both constants are registered with false as the second argument of
            // DoAddPublicProperty, while the editable limit properties use true.
            this.owner.DoAddPublicProperty(this.m_ConstValueSWLimitMin, false);
            this.owner.DoAddPublicProperty(this.m_ConstValueSWLimitMax, false);
            var basicParametersProvider = new BasicParametersProvider(this.owner);
            basicParametersProvider.BasicParametersInventory();
            var driverInterfacesProvider = new DriverInterfacesProvider(this.owner);
            driverInterfacesProvider.DriverInterfacesInventory();
            var mechanicsProvider = new MechanicsProvider(this.owner);
            mechanicsProvider.MechanicsInventory();
            // The enable flag is created here, before either BasicLimitSwitchPropertyEnvelope
            // call, because those calls read it.
            this.m_SWLimitEnable = new ToConfigurationProperty<bool>("Ax.SWLimitEnable", this.owner);
            ToConfigurationProperty<float> swLimitMin = new ToConfigurationProperty<float>("Ax.AxisLimitMin", this.owner);
            ToConfigurationProperty<float> swLimitMax = new ToConfigurationProperty<float>("Ax.AxisLimitMax", this.owner);
            this.owner.DoAddPublicProperty(this.m_SWLimitEnable, true);
            this.m_SWLimitEnable.DisplayName = MlsEnclose.ToMls("cbEnableSWLimitsText", typeof(PositionLimitsResources));
            this.m_SWLimitEnable.ReadOnlyIfMonitoringDerivations = this.owner.ReadOnlyLevel;
            this.BasicLimitSwitchPropertyEnvelope(swLimitMin, "labelLinearSWLowerLimitText", "tbLinearSWLowerLimitToolTip", "tbLinearSWLowerLimitHelpID");
            // The limits are chained. swLimitMin gets the constant minimum and swLimitMax as its
            // bounds, and swLimitMax gets swLimitMin and the constant maximum. The boolean pairs
            // are mirrored, false/true here and true/false for the upper limit.
            swLimitMin.SetLimits(this.m_ConstValueSWLimitMin, swLimitMax, false, true);
            swLimitMin.ReadOnlyIfMonitoringDerivations = this.owner.ReadOnlyLevel;
            this.BasicLimitSwitchPropertyEnvelope(swLimitMax, "labelLinearSWUpperLimitText", "tbLinearSWUpperLimitToolTip", "tbLinearSWUpperLimitHelpID");
            swLimitMax.SetLimits(swLimitMin, this.m_ConstValueSWLimitMax, true, false);
            swLimitMax.ReadOnlyIfMonitoringDerivations = this.owner.ReadOnlyLevel;
            // The enable flag depends on AxisType because its enabled state is calculated from
            // that value.
            this.m_SWLimitEnable.CreateCalcDepTo(this.owner.AxisType).AddReason(TFPPs.Display, TFPPs.Enabled);

            this.m_SWLimitEnable.EnableCalculator = () =>
            {
                // The flag is enabled only for AxisType false, the item labelled linear. A rotary
                // axis or a missing value disables it. The limit properties read the flag's value,
                // not this enabled state.
                return this.owner.AxisType.HasValue && (this.owner.AxisType.Value == false);
            };

            this.m_SWLimitEnable.ReadOnlyIfMonitoringDerivations = this.owner.ReadOnlyLevel;
            // The dynamics and monitoring providers run last, after the limit switch properties
            // have been registered.
            var dynamicsProvider = new DynamicsProvider(this.owner);
            dynamicsProvider.DynamicsInventory();
            var monitoringProvider = new MonitoringProvider(this.owner);
            monitoringProvider.MonitoringInventory();
        }
    }
}
