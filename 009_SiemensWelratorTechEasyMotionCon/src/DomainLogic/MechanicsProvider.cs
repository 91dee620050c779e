/*
 * Registers the axis's encoder, controller and drive settings as public configuration properties
 * on an owning domain object, and wires each one's display text, tooltip, unit text, limits and
 * enable and read-only rules. MechanicsInventory builds every property, adds it to the owner, and
 * then configures it. Several rules depend on the module selected in the owner's
 * OutputDriverForModule. ModuleDependantLimits supplies module-dependent numeric limits: it
 * creates volatile limit properties whose calculated values vanish for one module type, and
 * attaches them to a target property. The only state kept is the owner, which receives every
 * created property.
 */
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;


namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic
{
    /// <summary>
    /// Holds no state of its own beyond the owner. Each call adds new properties to that owner, so
    /// repeated calls would register the same configuration keys again.
    /// </summary>
    class MechanicsProvider
    {
        /// <summary>
        /// The domain object that receives and hosts every property created here. It also provides
        /// the EncoderType, LabelLengthUnit, OutputDriverForModule and ReadOnlyLevel inputs used by
        /// the calculators.
        /// </summary>
        private readonly EmcDomainClass owner;


        #region Constructor.
        /// <summary>
        /// Initialisiert eine neue Instanz der MechanicsProvider-Klasse.
        /// </summary>
        /// <param name="owner">Der die MechanicsProvider-Klasse benutzt.</param>
        internal MechanicsProvider(EmcDomainClass owner)
        {
            // The owner is stored as given. A null owner only fails later, when a property is
            // created or added.
            this.owner = owner;
        }
        #endregion Constructor.


        /// <summary>
        /// Gives property calculated lower and upper limits that apply only while dependance names
        /// a module other than 'Micromaster DP'. A limit property is built only for each non-null
        /// bound. With both bounds null, SetLimits receives two nulls. The exclusive flags pass
        /// straight through to SetLimits.
        /// </summary>
        internal void ModuleDependantLimits<T>(ITfpProperty property, ITfpProperty dependance, T? lowerLimit = null, T? upperLimit = null,
                                             bool lowerExclusive = false, bool upperExclusive = false)
                                                 where T : struct
        {
            // These stay null when no matching bound is given. The later null checks use that to
            // skip wiring.
            ITfpProperty lowerLimitProperty = null;
            ITfpProperty upperLimitProperty = null;

            // The limit property names come from the target's BaseName. For a base name X, the
            // limits are registered as X_LowerLimit and X_UpperLimit on the owner.
            string propertyName = property.BaseName;
            if (lowerLimit != null)
            {
                lowerLimitProperty = ToConfigurationProperty<T>.CreateVolatile(propertyName + "_LowerLimit", owner);
                owner.DoAddPublicProperty(lowerLimitProperty, false);
            }

            if (upperLimit != null)
            {
                upperLimitProperty = ToConfigurationProperty<T>.CreateVolatile(propertyName + "_UpperLimit", owner);
                owner.DoAddPublicProperty(upperLimitProperty, false);
            }

            // Wiring happens only after both limit properties are created and added, so each one
            // is already registered on the owner when its dependency and calculator are set.
            if (lowerLimitProperty != null)
            {
                // Ties the limit's ValueStatus to dependance's ValueStatus. A change in the
                // selected module then reaches the limit's calculated value.
                lowerLimitProperty.CreateCalcDepTo(dependance).AddReason(TFPPs.ValueStatus, TFPPs.ValueStatus);
                lowerLimitProperty.ValueCalculator = delegate
                                                    {
                                                        // Example: with lowerLimit -10f and a selected
                                                        // module whose type name is not 'Micromaster DP',
                                                        // this yields -10. With no module selected, or with
                                                        // that module type, it yields null. The lambda
                                                        // captures lowerLimit, so the bound given at call
                                                        // time is fixed for the property's lifetime.
                                                        if (dependance.HasValue && lowerLimit != null &&
                                                               (Configuration.DriverInterfacesProvider.GetModuleType(dependance).Name !=
                                                                    "'Micromaster DP'"))
                                                        {
                                                            return lowerLimit.Value;
                                                        }

                                                        return null;
                                                    };
            }

            if (upperLimitProperty != null)
            {
                // Same dependency and calculator rule as the lower limit, but using upperLimit.
                upperLimitProperty.CreateCalcDepTo(dependance).AddReason(TFPPs.ValueStatus, TFPPs.ValueStatus);
                upperLimitProperty.ValueCalculator = delegate
                                                    {
                                                        if (dependance.HasValue && upperLimit != null &&
                                                               (Configuration.DriverInterfacesProvider.GetModuleType(dependance).Name !=
                                                                    "'Micromaster DP'"))
                                                        {
                                                            return upperLimit.Value;
                                                        }

                                                        return null;
                                                    };
            }
            // Runs last, so the limit properties handed over already carry their dependencies and
            // calculators. Either argument may be null when its bound was omitted.
            property.SetLimits(lowerLimitProperty, upperLimitProperty, lowerExclusive, upperExclusive);
        }

        
        /// <summary>
        /// Creates and configures the eleven axis mechanics properties in three groups: encoder
        /// (steps, revolutions, distance, polarity), controller (gain, manual speed) and drive
        /// (reference values, offset, polarity). Each property is added to the owner before its
        /// display and rule setup.
        /// </summary>
        internal void MechanicsInventory()
        {
            // Looks up two existing owner properties by name. They are reused only as limit
            // properties for several settings below.
            ITfpProperty lowerSoftwareLimitProperty = owner.GetPublicProperty("C 0.0");
            ITfpProperty upperSoftwareLimitProperty = owner.GetPublicProperty("C 1.0");

            var encoderStepsConfig = new ToConfigurationProperty<Int32>("Ax.StepsPerRev", owner);
            var encoderRevsConfig = new ToConfigurationProperty<Int16>("Ax.NumberRevs", owner);
            var distancePerRevConfig = new ToConfigurationProperty<float>("Ax.DisplacementPerRev", owner);
            var encoderPolarityConfig = new ToConfigurationProperty<Int16>("Ax.PolarityEncoder", owner);

            // Encoder steps gets a non-exclusive lower limit from the property looked up as
            // upperSoftwareLimitProperty, and no upper limit.
            owner.DoAddPublicProperty(encoderStepsConfig, true);
            encoderStepsConfig.DisplayName = MlsEnclose.ToMls("labelStepsPerEncoderRevolutionText", typeof(BusinessLogic.Resources.EncoderResources));
            encoderStepsConfig.ToolTip = MlsEnclose.CreateTooltip("tbStepsPerEncoderRevolutionToolTip", "tbStepsPerEncoderRevolutionHelpID", typeof(BusinessLogic.Resources.EncoderResources));
            encoderStepsConfig.SetLimits(upperSoftwareLimitProperty, null, false, false);
            encoderStepsConfig.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;

            owner.DoAddPublicProperty(encoderRevsConfig, true);
            encoderRevsConfig.DisplayName =
                MlsEnclose.ToMls("labelNumberOfEncoderRevolutionsText", typeof(BusinessLogic.Resources.EncoderResources));
            encoderRevsConfig.ToolTip =
                MlsEnclose.CreateTooltip("tbNumberOfEncoderRevolutionsToolTip",
                    "tbNumberOfEncoderRevolutionsHelpID", typeof(BusinessLogic.Resources.EncoderResources));
            // Encoder revolutions depends on EncoderType. Its ValueStatus feeds this property's
            // MergedReadOnly state, matching the enable calculator below.
            encoderRevsConfig.CreateCalcDepTo(owner.EncoderType).AddReason(TFPPs.ValueStatus, TFPPs.MergedReadOnly);
            // Enabled only when EncoderType has a value and that value is true. An unset
            // EncoderType leaves it disabled.
            encoderRevsConfig.EnableCalculator = () => owner.EncoderType.HasValue && owner.EncoderType.Value;
            encoderRevsConfig.SetLimits(upperSoftwareLimitProperty, null, false, false);
            encoderRevsConfig.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
            
            owner.DoAddPublicProperty(distancePerRevConfig, true);
            distancePerRevConfig.DisplayName =
                MlsEnclose.ToMls("labelAxisDistanceOfEncoderRevolutionText", typeof(BusinessLogic.Resources.EncoderResources));
            distancePerRevConfig.ToolTip = MlsEnclose.CreateTooltip("tbAxisDistanceOfEncoderRevolutionToolTip", "tbAxisDistanceOfEncoderRevolutionHelpID", typeof(BusinessLogic.Resources.EncoderResources));
            // The distance's unit text follows LabelLengthUnit, so the dependency lets a unit
            // change reach this property's DisplayReadOnly state.
            distancePerRevConfig.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.ValueStatus, TFPPs.DisplayReadOnly);
            distancePerRevConfig.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.Value;
            // The true flag makes the lower bound exclusive: the distance must be strictly greater
            // than the lower limit property's value.
            distancePerRevConfig.SetLimits(lowerSoftwareLimitProperty, null, true, false);
            distancePerRevConfig.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;

            owner.DoAddPublicProperty(encoderPolarityConfig, true);
            encoderPolarityConfig.DisplayName = MlsEnclose.ToMls("labelEncoderPolarityText", typeof(BusinessLogic.Resources.EncoderResources));
            encoderPolarityConfig.ToolTip = MlsEnclose.CreateTooltip("cbEncoderPolarityToolTip", "cbEncoderPolarityHelpID", typeof(BusinessLogic.Resources.EncoderResources));
            // Polarity is limited to the two enumeration entries -1 (negative) and 1 (positive).
            encoderPolarityConfig.EnumerationData = new EnumPropertyData(new IEnumItem[]
                                                                          {
                                                                              new EnumItem(-1, MlsEnclose.ToMls("S_PD_NEG", typeof(BusinessLogic.Resources.ucResources))),
                                                                              new EnumItem(1, MlsEnclose.ToMls("S_PD_POS", typeof(BusinessLogic.Resources.ucResources)))
                                                                          }, false);
            encoderPolarityConfig.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
            
            var gainConfig = new ToConfigurationProperty<float>("Ax.FactorP", owner);
            var manSpeedConfig = new ToConfigurationProperty<float>("Ax.ManVelocity", owner);
            owner.DoAddPublicProperty(gainConfig, true);
            gainConfig.DisplayName = MlsEnclose.ToMls("labelControllerGainText", typeof(BusinessLogic.Resources.ControllerResources));
            gainConfig.DisplayUnitTextCalculator = delegate
                {
                    return MlsEnclose.ToMls("labelControllerGainUnitText", typeof(BusinessLogic.Resources.ControllerResources));
                };
            gainConfig.ToolTip = MlsEnclose.CreateTooltip("tbControllerGainToolTip", "tbControllerGainHelpID", typeof(BusinessLogic.Resources.ControllerResources));
            // Gain, like distance per revolution, has an exclusive lower bound from
            // lowerSoftwareLimitProperty and no upper bound.
            gainConfig.SetLimits(lowerSoftwareLimitProperty, null, true, false);
            gainConfig.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;

            owner.DoAddPublicProperty(manSpeedConfig, true);
            manSpeedConfig.DisplayName = MlsEnclose.ToMls("labelManualSetPointVelocityText", typeof(BusinessLogic.Resources.ControllerResources));
            manSpeedConfig.CreateCalcDepTo(owner.LabelLengthUnit).AddReason(TFPPs.ValueStatus, TFPPs.DisplayReadOnly);
            // Builds a velocity unit from the length unit. If LabelLengthUnit holds mm, the unit
            // text becomes mm/s.
            manSpeedConfig.DisplayUnitTextCalculator = () => owner.LabelLengthUnit.Value + (MultiLanguageString)"/s";
            manSpeedConfig.ToolTip = MlsEnclose.CreateTooltip("tbManualSetPointVelocityToolTip", "tbManualSetPointVelocityHelpID", typeof(BusinessLogic.Resources.ControllerResources));
            manSpeedConfig.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;

            var driveInputAt100 = new ToConfigurationProperty<float>("Ax.DriveInputAt100", owner);
            var driveInputAtMaxVelocityConfig = new ToConfigurationProperty<float>("Ax.DriveInputAtMaxVel", owner);
            var offsetCompensationConfig = new ToConfigurationProperty<float>("Ax.OffsetCompensation", owner);
            var drivePolarityConfig = new ToConfigurationProperty<Int16>("Ax.PolarityDrive", owner);
            // Three drive properties are added here. Drive polarity is added later, just before
            // its own setup.
            owner.DoAddPublicProperty(driveInputAt100, true);
            owner.DoAddPublicProperty(driveInputAtMaxVelocityConfig, true);
            owner.DoAddPublicProperty(offsetCompensationConfig, true);

            driveInputAt100.DisplayName = MlsEnclose.ToMls("labelReferenceValueForFullSpeedText", typeof(BusinessLogic.Resources.MotorResources));
            driveInputAt100.ToolTip = MlsEnclose.CreateTooltip("tbReferenceValueForFullSpeedToolTip", "tbReferenceValueForFullSpeedHelpID", typeof(BusinessLogic.Resources.MotorResources));
            // Depends on the selected output module, which drives both DisplayReadOnly and
            // ReadOnly, because the unit and the read-only rule below both read the module type.
            driveInputAt100.CreateCalcDepTo(owner.OutputDriverForModule).AddReason(TFPPs.ValueStatus, TFPPs.DisplayReadOnly | TFPPs.ReadOnly);
            // No module selected gives no unit. The 'Micromaster DP' module type gives Hz. Any
            // other module type gives volts.
            driveInputAt100.DisplayUnitTextCalculator = delegate
                                                      {
                                                          if (!owner.OutputDriverForModule.HasValue)
                                                          {
                                                              return null;
                                                          }

                                                          if (Configuration.DriverInterfacesProvider.GetModuleType(
                                                              owner.OutputDriverForModule).Name == "'Micromaster DP'")
                                                          {
                                                              return MlsEnclose.ToMls("S_UNIT_HZ", typeof(BusinessLogic.Resources.ucResources));
                                                          }

                                                          return MlsEnclose.ToMls("S_UNIT_VOLT", typeof(BusinessLogic.Resources.ucResources));
                                                      };
            // Editable when no module is selected or the module type is 'Micromaster DP'. It is
            // read-only for every other selected module type.
            driveInputAt100.ReadOnlyCalculator = delegate
                                                 {
                                                     return owner.OutputDriverForModule.HasValue && (Configuration.DriverInterfacesProvider.GetModuleType(
                                                                                                     owner.OutputDriverForModule).Name != "'Micromaster DP'");
                                                 };
            driveInputAt100.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;

            
            driveInputAtMaxVelocityConfig.DisplayName = MlsEnclose.ToMls("labelReferenceForMaxAxisVelocityText", typeof(BusinessLogic.Resources.MotorResources));
            // Mirrors driveInputAt100's unit text. The dependency on its DisplayReadOnly lets a
            // change in the source's unit, Hz or V, show up here too.
            driveInputAtMaxVelocityConfig.CreateCalcDepTo(driveInputAt100).AddReason(TFPPs.DisplayReadOnly, TFPPs.DisplayReadOnly);
            driveInputAtMaxVelocityConfig.DisplayUnitTextCalculator = () => driveInputAt100.DisplayUnitText;
            driveInputAtMaxVelocityConfig.ToolTip = MlsEnclose.CreateTooltip("tbReferenceForMaxAxisVelocityToolTip", "tbReferenceForMaxAxisVelocityHelpID", typeof(BusinessLogic.Resources.MotorResources));
            // Limits this value to -10..10 inclusive while a module other than 'Micromaster DP' is
            // selected. Otherwise both limits calculate to null.
            ModuleDependantLimits<float>(driveInputAtMaxVelocityConfig, owner.OutputDriverForModule, -10f, 10f);
            driveInputAtMaxVelocityConfig.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;

            offsetCompensationConfig.DisplayName = MlsEnclose.ToMls("labelOffsetCompensationText", typeof(BusinessLogic.Resources.MotorResources));
            // The offset always shows volts, whatever module is selected.
            offsetCompensationConfig.DisplayUnitTextCalculator = delegate
                                                                 {
                                                                     return MlsEnclose.ToMls("S_UNIT_VOLT", typeof(BusinessLogic.Resources.ucResources));
                                                                 };
            offsetCompensationConfig.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
            offsetCompensationConfig.ToolTip = MlsEnclose.CreateTooltip("tbOffsetCompensationToolTip", "tbOffsetCompensationHelpID", typeof(BusinessLogic.Resources.MotorResources));
            offsetCompensationConfig.CreateCalcDepTo(owner.OutputDriverForModule).AddReason(TFPPs.ValueStatus, TFPPs.ReadOnly);
            // Read-only when a module is selected whose type attribute equals BusControlled.
            // Without a module, it stays editable.
            offsetCompensationConfig.ReadOnlyCalculator = () =>
                                                           owner.OutputDriverForModule.HasValue &&
                                                           Configuration.DriverInterfacesProvider.GetModuleType(owner.OutputDriverForModule).At ==
                                                           Configuration.DriverInterfacesProvider.Attributes.BusControlled;
            // Applies the same module-dependent -10..10 inclusive limits as the maximum-velocity
            // reference.
            ModuleDependantLimits<float>(offsetCompensationConfig, owner.OutputDriverForModule, -10f, 10f);

            owner.DoAddPublicProperty(drivePolarityConfig, true);
            drivePolarityConfig.DisplayName = MlsEnclose.ToMls("labelDrivePolarityText", typeof(BusinessLogic.Resources.MotorResources));
            drivePolarityConfig.ToolTip = MlsEnclose.CreateTooltip("cbDrivePolarityToolTip", "cbDrivePolarityHelpID", typeof(BusinessLogic.Resources.MotorResources));
            // Uses the same -1 and 1 entries as the encoder polarity.
            drivePolarityConfig.EnumerationData = new EnumPropertyData(new IEnumItem[]
                                                                        {
                                                                          new EnumItem(-1, MlsEnclose.ToMls("S_PD_NEG", typeof(BusinessLogic.Resources.ucResources))),
                                                                          new EnumItem(1, MlsEnclose.ToMls("S_PD_POS", typeof(BusinessLogic.Resources.ucResources)))
                                                                        }, false);
            // Every property in this method is given the owner's ReadOnlyLevel as its monitoring
            // read-only setting.
            drivePolarityConfig.ReadOnlyIfMonitoringDerivations = owner.ReadOnlyLevel;
        }
    }
}
