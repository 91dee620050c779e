/*
 * Prepares a domain object's start values before compiling and supplies the feedback ids the
 * compiler base uses for its messages. The reset clears velocities, last positions, enable and
 * error flags to a stopped, error-pending state. It then derives step-based values from the
 * configuration and raises tolerances that are smaller than one step. Every read and write goes
 * through the private helper pair, which addresses a property by appending "?StartValue" to its
 * base name and stores values as strings.
 */
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Domain;
using System;
using Siemens.Welrator.Tech.Framework.SPL;
using System.Globalization;

namespace Siemens.Welrator.Tech.EasyMotionControl
{
    class IECPLBlockCompiler : AbstractIECPLBlockCompiler, IServiceProvider
    {
        #region Constants
        /// <summary>
        /// Written to Ax.AxisState during the reset, so each compile starts with the axis in the
        /// stopped state.
        /// </summary>
        private const Int16 m_StateStoppedMotion = 1;

        #endregion

        /// <summary>
        /// Order matters: the loop clears every Ax.Config.Err flag first, so the axis-length checks
        /// further down can set Err_AxisLength again without being overwritten. A null domain class
        /// leaves everything untouched.
        /// </summary>
        protected override void ResetPropertyValuesBeforeCompile(DomainClass dc)
        {
            if (dc == null)
                return;

            foreach (var item in dc.Properties)
            {
                // Matching uses Contains, so any property whose name holds either substring
                // anywhere is reset: Ax.Init.I names become "True" and Ax.Config.Err names become
                // "False".
                if (item.BaseName.Contains(@"Ax.Init.I"))         //FC-Init-Variables
                    SetPropertyValue(item.BaseName, dc, true.ToString());
                else if (item.BaseName.Contains(@"Ax.Config.Err"))
                    SetPropertyValue(item.BaseName, dc, false.ToString());
            }

            SetPropertyValue(@"Ax.OutputVelocity", dc, @"0.0");
            SetPropertyValue(@"Ax.NomVelocity", dc, @"0.0");
            SetPropertyValue(@"Ax.ActVelocity", dc, @"0.0");

            SetPropertyValue(@"Ax.LastNomVelocity", dc, "0.0");
            SetPropertyValue(@"Ax.VLastNomVelocity", dc, "0.0");
            SetPropertyValue(@"Ax.RundKorrektur", dc, "0.0");
            SetPropertyValue(@"Ax.LastRundKorrektur", dc, "0.0");

            // This unboxing cast and the ones below need the property to exist and hold exactly
            // that type (float, int or Int16). Both last nominal positions are seeded from the
            // internal nominal position.
            float varFloat = (float)GetPropertyValue(@"Ax.InternalNomPosition", dc);
            SetPropertyValue(@"Ax.LastNomPosition", dc, varFloat.ToString(CultureInfo.InvariantCulture));
            SetPropertyValue(@"Ax.VLastNomPosition", dc, varFloat.ToString(CultureInfo.InvariantCulture));

            SetPropertyValue(@"Ax.AxisState", dc, m_StateStoppedMotion.ToString(CultureInfo.InvariantCulture));  // State of the axis : 1 :stationary /  2 : accelerating / 3 : decelerating / 4 : moving at constant speed
            SetPropertyValue(@"Ax.Err.StoppedMotion", dc, true.ToString(CultureInfo.InvariantCulture));
            SetPropertyValue(@"Ax.Error", dc, true.ToString(CultureInfo.InvariantCulture));
            SetPropertyValue(@"Ax.ManEnable", dc, false.ToString(CultureInfo.InvariantCulture));
            SetPropertyValue(@"Ax.ErrorAck", dc, false.ToString(CultureInfo.InvariantCulture));

            // value checks
            float varDisplacementPerRev = (float)GetPropertyValue(@"Ax.DisplacementPerRev", dc);
            int varStepsPerRev = (int)GetPropertyValue(@"Ax.StepsPerRev", dc);
            // Distance per step: DisplacementPerRev 10 and StepsPerRev 200 give 0.05.
            float varAufl = varDisplacementPerRev / varStepsPerRev;
            SetPropertyValue(@"Ax.aufl", dc, varAufl.ToString(CultureInfo.InvariantCulture));

            float varMaxAxisLimit = (float)GetPropertyValue(@"Ax.AxisLimitMax", dc);
            float varMinAxisLimit = (float)GetPropertyValue(@"Ax.AxisLimitMin", dc);
            float varAxisLength = varMaxAxisLimit - varMinAxisLimit;
            // Axis length in steps: limits 0 and 100 with a step of 0.05 give 2000.
            float varMaxStepsAxis = varAxisLength / varAufl;
            // Exceeding the int range only raises the error flags; the method still rounds and
            // stores the length.
            if (varMaxStepsAxis > int.MaxValue)
            {
                SetPropertyValue(@"Ax.Config.Err_AxisLength", dc, true.ToString());
                SetPropertyValue(@"Ax.Error", dc, true.ToString(CultureInfo.InvariantCulture));
                SetPropertyValue(@"Ax.Err.ConfigErr", dc, true.ToString(CultureInfo.InvariantCulture));
            }
            // Rounds the absolute step count half up, so 1999.6 and -1999.6 both become 2000.
            int intMaxStepsAxis = (int)Math.Floor(Math.Abs(varMaxStepsAxis) + 0.5f);
            SetPropertyValue(@"Ax.AchsLaenge_D", dc, intMaxStepsAxis.ToString(CultureInfo.InvariantCulture));
            // Recomputed from the whole step count, so Ax.AchsLaenge is an exact multiple of the
            // step: 2000 * 0.05 = 100.
            varAxisLength = intMaxStepsAxis * varAufl;
            SetPropertyValue(@"Ax.AchsLaenge", dc, varAxisLength.ToString(CultureInfo.InvariantCulture));
            // 1 << 24 is 16777216; above it, a float can no longer hold every whole number.
            if (varAxisLength > (1 << 24))
            {
                SetPropertyValue(@"Ax.Config.Err_AxisLength", dc, true.ToString());
                SetPropertyValue(@"Ax.Error", dc, true.ToString(CultureInfo.InvariantCulture));
                SetPropertyValue(@"Ax.Err.ConfigErr", dc, true.ToString(CultureInfo.InvariantCulture));
            }

            Int16 varNumberRev = (Int16)GetPropertyValue(@"Ax.NumberRevs", dc);
            // Computed in int: 200 steps * 16 revolutions gives "3200".
            string varAngle = (varStepsPerRev * varNumberRev).ToString(CultureInfo.InvariantCulture);
            SetPropertyValue(@"Ax.AbsGeberLaenge_DI", dc, varAngle);

            float varMonTimeTargetAppr = (float)GetPropertyValue(@"Ax.MonTimeTargetAppr", dc);
            float varSampleT = (float)GetPropertyValue(@"Ax.Sample_T", dc);
            // Raised to at least two sample periods: with Sample_T 0.01, a value of 0.015 becomes
            // 0.02.
            if (varMonTimeTargetAppr < 2f * varSampleT)
            {
                varMonTimeTargetAppr = 2f * varSampleT;
                SetPropertyValue(@"Ax.MonTimeTargetAppr", dc, varMonTimeTargetAppr.ToString(CultureInfo.InvariantCulture));
            }

            // Each of the three tolerances below is raised to one step when smaller.
            if ((float)GetPropertyValue(@"Ax.TargetRange", dc) < varAufl)
                SetPropertyValue(@"Ax.TargetRange", dc, varAufl.ToString(CultureInfo.InvariantCulture));

            if ((float)GetPropertyValue(@"Ax.StandstillRange", dc) < varAufl)
                SetPropertyValue(@"Ax.StandstillRange", dc, varAufl.ToString(CultureInfo.InvariantCulture));

            if ((float)GetPropertyValue(@"Ax.MaxFollowingDist", dc) < varAufl)
                SetPropertyValue(@"Ax.MaxFollowingDist", dc, varAufl.ToString(CultureInfo.InvariantCulture));
        }

        #region private methods
        /// <summary>
        /// A property that is not found is skipped silently.
        /// </summary>
        private void SetPropertyValue(String propertyName, DomainClass domainClass, String value)
        {
            var property = domainClass.GetPublicProperty(propertyName + "?StartValue");
            if (property != null)
                property.PropertyValue = value;
        }


        /// <summary>
        /// Returns null for a property that is not found.
        /// </summary>
        private Object GetPropertyValue(String propertyName, DomainClass domainClass)
        {
            var property = domainClass.GetPublicProperty(propertyName + "?StartValue");
            if (property != null)
                return property.PropertyValue;
            return null;
        }
        #endregion

        /// <summary>
        /// The service id that is used to access the feedback service.
        /// </summary>
        protected override string FeedbackServiceId
        {
            get { return "TfpFrameworkFeedbackService"; }
        }

        /// <summary>
        /// The error identifier for compile proxy.
        /// </summary>
        protected override String ErrorMessageId
        {
            get { return "FEEDBACK_ID_TFP_COMPILE_ERROR"; }
        }

        /// <summary>
        /// The warning identifier for compile proxy.
        /// </summary>
        protected override String WarningMessageId
        {
            get { return "FEEDBACK_ID_TFP_COMPILE_WARNING"; }
        }

        /// <summary>
        /// Hides the inherited GetService. Because the class redeclares IServiceProvider, calls
        /// through that interface reach this method, which returns this for two types and null for
        /// any other without asking the base class.
        /// </summary>
        public new object GetService(Type serviceType)
        {
            if (serviceType == typeof(IServiceProvider))
                return this;
            if (serviceType == typeof(IIECPLBlockCompiler))
                return this;
            return null;
        }
    }
}
