/*
 * Registers the axis name, axis type, axis type image and simulation mode properties on the owning
 * domain class, with multilanguage labels and tooltips taken from BasicGeneralResources. The image
 * property is derived: its calculator maps the boolean AxisType value to a bitmap resource name
 * and loads it through the owner's image cache. It is declared dependent on AxisType.
 * ConfigurationAssembly.Assemble creates this provider and calls BasicParametersInventory after
 * registering its constant limit properties.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Configuration
{
    using System.Collections.Generic;
    using System.Drawing;
    using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
    using Siemens.Welrator.Tech.Framework.Domain;
    using Siemens.Welrator.Tech.Framework.Property;
    using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;

    /// <summary>
    /// Provides the basic parameter properties to the main instance DB 
    /// </summary>
    internal class BasicParametersProvider
    {
        /// <summary>
        /// Owning class
        /// </summary>
        private readonly EmcDomainClass owner;

        /// <summary>
        /// BasicParametersProvider constructor.
        /// </summary>
        /// <param name="owner">The owner  EMC domain class.</param>
        internal BasicParametersProvider(EmcDomainClass owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Initializes all basic parameter properties.
        /// </summary>
        internal void BasicParametersInventory()
        {
            // The image property is created through CreateVolatile, unlike the simulation flag. It
            // is also registered with false as the second argument of DoAddPublicProperty, while
            // the simulation flag uses true.
            ToConfigurationProperty<Bitmap> property = ToConfigurationProperty<Bitmap>.CreateVolatile("AxisTypeImage", this.owner);
            ToConfigurationProperty<bool> ttToConfigurationProperty = new ToConfigurationProperty<bool>("Ax.Sim", this.owner);
            
            this.owner.GetPublicProperty("DBName").DisplayName = MlsEnclose.ToMls("labelAxisNameText", typeof(BasicGeneralResources));
            this.owner.GetPublicProperty("DBName").ToolTip = MlsEnclose.CreateTooltip("tbAxisNameToolTip", "tbAxisNameHelpID", typeof(BasicGeneralResources));
            this.owner.GetPublicProperty("DBName").IsExlListRelevant = false;
            this.owner.GetPublicProperty("DBName").NameInOpenness = null;

            // Item false is labelled linear and item true is labelled rotary. bmpDictionary uses
            // the same boolean keys, so the two mappings must be changed together.
            this.owner.AxisType.EnumerationData = new EnumPropertyData(
            new IEnumItem[]
            {
                new EnumItem(false, MlsEnclose.ToMls("rbLinearAxisText", typeof(BasicGeneralResources))),
                new EnumItem(true, MlsEnclose.ToMls("rbRotaryAxisText", typeof(BasicGeneralResources)))
            },
           false);

            // AxisType and the simulation flag both take the owner's ReadOnlyLevel, so they follow
            // the same monitoring read-only rule.
            this.owner.AxisType.ReadOnlyIfMonitoringDerivations = this.owner.ReadOnlyLevel;
            
            this.owner.DoAddPublicProperty(property, false);

            // The keys are boxed booleans typed as IConvertible. AxisType.Value is used directly
            // as the lookup key, so only true and false have entries.
            var bmpDictionary = new Dictionary<System.IConvertible, string>
                                                            {
                                                                { false, "BMP_LinearAxis" },
                                                                { true, "BMP_RotaryAxis" }
                                                            };

            // The calculator below reads AxisType, so the image declares AxisType as the input for
            // its Display recalculation.
            property.CreateCalcDepTo(this.owner.AxisType).AddReason(TFPPs.Display, TFPPs.Display);

            property.ValueCalculator = () =>
            {
                // Without an axis type there is no key to look up, so the image is null instead of
                // attempting a dictionary lookup.
                if (!this.owner.AxisType.HasValue)
                {
                    return null;
                }

                // For example, AxisType true selects "BMP_RotaryAxis", which is resolved against
                // the given BasicGeneralResources resource base name.
                return this.owner.ImageCache.GetImageObjectOutOfReference<Bitmap>(bmpDictionary[this.owner.AxisType.Value], "Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.BasicGeneralResources");
            };

            this.owner.DoAddPublicProperty(ttToConfigurationProperty, true);

            ttToConfigurationProperty.DisplayName = MlsEnclose.ToMls("cbSimulationModeText", typeof(BasicGeneralResources));
            ttToConfigurationProperty.ToolTip = MlsEnclose.CreateTooltip("cbSimulationModeToolTip", "cbSimulationModeHelpID", typeof(BasicGeneralResources));
            ttToConfigurationProperty.ReadOnlyIfMonitoringDerivations = this.owner.ReadOnlyLevel;
        }
    }
}
