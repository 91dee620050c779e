/*
 * Holds the property model of an axis technology object and builds it during construction. The
 * base class receives an SplModelPropertyProvider for the core object, and a label factory is
 * added. CreateDomainLogic then registers named constants and the general axis properties, and
 * hands this instance to the configuration, commissioning and diagnostics assemblies. Start runs
 * last. Properties added through DoAddPublicProperty with the flag set are also recorded in
 * CompileProperties. The class answers IPropertyContainer requests with its public properties,
 * gives the expert-list hooks fixed answers, and releases its image cache on disposal.
 */
using System.Collections.Generic;
using System.Globalization;

using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Commissioning;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Configuration;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.EasyMotionControl.Helpers;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.ExpertList.Interfaces;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.Property.Factories;
using Siemens.Welrator.Tech.Framework.SPL;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework;
using System;

namespace Siemens.Welrator.Tech.EasyMotionControl
{
    sealed class EmcDomainClass : DomainClass, IBusinessLogicObject, IExpertList
    {
        /// <summary>
        /// The core object's Context is cast to IDlc to reach the working context, so a context of
        /// any other type throws InvalidCastException before the body runs.
        /// </summary>
        public EmcDomainClass(ICoreObject coreObject) : base("EMCDomainClass", ((IDlc)coreObject.Context).WorkingContext,
        new SplModelPropertyProvider(coreObject))
        {
            // These are set first, so they are populated by the time CreateDomainLogic passes this
            // instance to the assemblies.
            this.CoreObject = coreObject;
            this.ImageCache = new ImagesCache();

            AddPropertyProvider(new LabelPropertyFactory(this));

            CreateDomainLogic();
            // Start is called only after CreateDomainLogic, so every property and assembly is
            // registered before it runs.
            Start();
        }

        internal ImagesCache ImageCache
        {
            get;
            private set;
        }

        /// <summary>
        /// This is a bitwise OR of ten Derivation flags. Properties receive it as
        /// ReadOnlyIfMonitoringDerivations, as lengthUnit does below.
        /// </summary>
        private const Derivation ReadOnlyDerivation = Derivation.OperateMode |
                                                   Derivation.CanDoOnline |
                                                   Derivation.CpuState |
                                                   Derivation.MotorState |
                                                   Derivation.AuxiliaryDriveActivation |
                                                   Derivation.VplWarning |
                                                   Derivation.DisabledFamilyConstraint |
                                                   Derivation.DisabledModuleConstraint |
                                                   Derivation.ProtectionStateHmi |
                                                   Derivation.ProtectionStateCmd;

        internal Derivation ReadOnlyLevel
        {
            get { return ReadOnlyDerivation; }
        }


        /// <summary>
        /// The flag defaults to false. When it is true, the property's name is added to
        /// CompileProperties before the property is registered as public.
        /// </summary>
        internal void DoAddPublicProperty(ITfpProperty property, bool includeInCompileList = false)
        {
            if (includeInCompileList)
            {
                this.CompileProperties.Add(property.PropertyName);
            }

            this.AddPublicProperty(property);
        }

        internal ToConfigurationProperty<MultiLanguageString> LabelLengthUnit
        {
            get;
            private set;
        }

        internal ToConfigurationProperty<bool> AxisType
        {
            get;
            private set;
        }

        internal ToConfigurationProperty<bool> EncoderType
        {
            get;
            private set;
        }

        internal ToConfigurationProperty<string> OutputDriverForModule
        {
            get;
            private set;
        }

        private void CreateDomainLogic()
        {
            string label;

            // Each constant is registered under a name such as "C 10.0" and holds a fixed value of
            // the stated type class (Real or Int).
            ToConstantProperty<float> float_0 = new ToConstantProperty<float>("C 0.0", this, 0f, TypeClass.Real);
            ToConstantProperty<short> short_0 = new ToConstantProperty<short>("C 0", this, 0, TypeClass.Int);
            ToConstantProperty<float> float_1 = new ToConstantProperty<float>("C 1.0", this, 1f, TypeClass.Real);
            ToConstantProperty<float> float_10 = new ToConstantProperty<float>("C 10.0", this, 10f, TypeClass.Real);
            ToConstantProperty<float> float_m10 = new ToConstantProperty<float>("C -10.0", this, -10f, TypeClass.Real);
            ToConstantProperty<float> float_100 = new ToConstantProperty<float>("C 100.0", this, 100f, TypeClass.Real);
            ToConstantProperty<float> float_2000 = new ToConstantProperty<float>("C 2000", this, 2000f, TypeClass.Real);
            ToConstantProperty<float> float_200000 = new ToConstantProperty<float>("C 200000", this, 200000f, TypeClass.Real);

            this.AddPublicProperty(float_2000);
            this.AddPublicProperty(float_200000);

            this.AddPublicProperty(float_0);
            this.AddPublicProperty(short_0);
            this.AddPublicProperty(float_1);
            this.AddPublicProperty(float_10);
            this.AddPublicProperty(float_m10);
            this.AddPublicProperty(float_100);

            //general

            var lengthUnit = new ToConfigurationProperty<string>("Ax.LengthUnit", this);
            // The length unit goes into the compile list.
            DoAddPublicProperty(lengthUnit, true);

            // This is a volatile label property. The dependency maps lengthUnit's Value to this
            // property's Value, so a change of unit triggers the calculator below.
            LabelLengthUnit = ToConfigurationProperty<MultiLanguageString>.CreateVolatile("Ax.LengthUnitAllowed", this);
            LabelLengthUnit.CreateCalcDepTo(lengthUnit)
                .AddReason(TFPPs.Value, TFPPs.Value);


            LabelLengthUnit.ValueCalculator =
                () =>
                {
                    // The key check lower-cases the unit with the invariant culture and treats a
                    // missing value as "". The found label is converted to a multi-language string
                    // from ucResources.
                    if (LabelUnitsCache.LabelUnitsDictionary.ContainsKey(lengthUnit.ValueOrDefault("").ToLower(CultureInfo.InvariantCulture)))
                    {
                        LabelUnitsCache.LabelUnitsDictionary.TryGetValue(lengthUnit.Value, out label);
                        if (label != null)
                        {
                            return label.ToMls(typeof(ucResources));
                        }
                    }
                    // An unknown unit or a null label gives an empty label rather than null.
                    return (MultiLanguageString)string.Empty;
                };

            LabelLengthUnit.GetDefaultEnumErrorInfoCalculator();

            lengthUnit.DisplayName = "labelLengthUnitText".ToMls(typeof(BasicGeneralResources));
            // The LabelUnitsCache type also supplies, through its static LabelUnitsDictionary, the
            // lookup used by the label calculator above.
            lengthUnit.EnumerationData = new LabelUnitsCache();

            lengthUnit.ToolTip = MlsEnclose.CreateTooltip("cbLengthUnitToolTip",
                                                          "cbLengthUnitHelpID",
                                                          typeof(BasicGeneralResources));

            // The unit uses the ten-flag mask defined above.
            lengthUnit.ReadOnlyIfMonitoringDerivations = ReadOnlyLevel;

            // The three configuration properties are kept in this class's properties and all go
            // into the compile list.
            AxisType = new ToConfigurationProperty<bool>("Ax.AxisType", this);
            EncoderType = new ToConfigurationProperty<bool>("Ax.EncoderType", this);
            OutputDriverForModule = new ToConfigurationProperty<string>("Ax.OutputModuleType", this);

            DoAddPublicProperty(AxisType, true);
            DoAddPublicProperty(EncoderType, true);
            DoAddPublicProperty(OutputDriverForModule, true);

            // The three assemblies run in this order, each with this instance, after the general
            // properties are registered.
            var assConfiguration = new ConfigurationAssembly(this);
            assConfiguration.Assemble();

            var assCommissioning = new CommissioningAssembly(this);
            assCommissioning.Assemble();

            var assDiagnostics = new DiagnosticsAssembly(this);
            assDiagnostics.Assemble();
        }

        public ICoreObject CoreObject { get; set; }

        /// <summary>
        /// Requests for IPropertyContainer get the PublicProperties collection, and all other
        /// service types go to the base class.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(IPropertyContainer))
            {
                return this.PublicProperties;
            }
            return base.GetService(serviceType);
        }

        /// <summary>
        /// The expert-list hooks give fixed answers: every object is supported, tooltips and help
        /// IDs are null, functional views are empty lists, every DB property is visible, data
        /// binding is automatic, and the creation callbacks do nothing.
        /// </summary>
        public bool IsSupported(ICoreObject coreObject)
        {
            return true;
        }

        public MultiLanguageString GetColumnHeaderToolTip(string columnName)
        {
            return null;
        }

        public MultiLanguageString GetColumnHeaderHelpId(string columnName)
        {
            return null;
        }

        public MultiLanguageString GetParameterToolTip(ITfpProperty property, DomainClass domainClass)
        {
            return null;
        }

        public MultiLanguageString GetParameterHelpId(ITfpProperty property, DomainClass domainClass)
        {
            return null;
        }

        public IList<string> GetFunctionalViewIds(ICoreObject coreObject)
        {
            return new List<string>();
        }

        public IList<string> GetFunctionalViewProperties(ICoreObject coreObject, string viewId)
        {
            return new List<string>();
        }

        public bool IsDbPropertyVisible(ICoreObject coreObject, string propertyName)
        {
            return true;
        }

        public bool IsAutomaticConfigurationDataBinding(ICoreObject coreObject)
        {
            return true;
        }

        public void OnExpertListCreated(ICoreObject coreObject, IExlGridDataSource dataSource)
        {
        }

        public void OnHierarchyCreated(string hierachyIdentifier, ICoreObject coreObject, IExlGridDataSource dataSource)
        {
        }

        /// <summary>
        /// The try/finally ensures base.Dispose runs even if disposing the cache throws. The cache
        /// is disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    this.ImageCache.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
