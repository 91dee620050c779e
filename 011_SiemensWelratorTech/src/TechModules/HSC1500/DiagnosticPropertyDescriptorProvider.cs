/*
 * Builds the diagnostic property descriptors for a counter block's items, each pairing a property
 * path with a localized label looked up in CommonResource. GetPropertyDescriptorsForBlockItems
 * concatenates four lazily yielded groups in a fixed order: output values, error bits, status bits
 * and event bits. Only the output values pass visible as true. The measured value also carries a
 * unit getter, which reads the measuring selection from the property container each time the unit
 * is requested. Several status and event labels get a bracketed variable name from
 * CreateExtendedLabel.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.TechModules.Model;
using Siemens.Welrator.Tech.TechModules.Resources;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    class DiagnosticPropertyDescriptorProvider : IPropertyDescriptorProvider
    {
        /// <summary>
        /// Resource type passed to every MultiLanguageString in this class, so all text IDs here
        /// are resolved against CommonResource.
        /// </summary>
        static readonly Type s_HSCResource = typeof(CommonResource);

        public IEnumerable<IPropertyDescriptor> GetPropertyDescriptorsForBlockItems()
        {
            // The groups are copied into one list in this order, so callers see output values
            // first and event bits last; reordering these calls reorders the descriptors.
            var list = new List<IPropertyDescriptor>();
            list.AddRange(CreateOutputValues());
            list.AddRange(CreateErrorBits());
            list.AddRange(CreateStatusBits());
            list.AddRange(CreateEventBits());

            return list;
        }

        public IEnumerable<IPropertyDescriptor> GetOtherPropertyDescriptors()
        {
            // Returns null rather than an empty sequence, so a caller enumerating the result must
            // check for null first.
            return null;
        }

        /// <summary>
        /// Yields the three value descriptors with visible set to true, followed by the measuring
        /// selection property that the measured value's unit depends on.
        /// </summary>
        static IEnumerable<IPropertyDescriptor> CreateOutputValues()
        {
            yield return new PropertyDescriptorImpl("CountValue", new MultiLanguageString("Text_Counter_Value", s_HSCResource), visible: true);
            yield return new PropertyDescriptorImpl("CapturedValue", new MultiLanguageString("Text_Captured_Value", s_HSCResource), visible: true);

            // The unit of the measured value is not fixed: the getter picks it from the container
            // passed at call time, and the dependency info names
            // Configuration.Measuring.SelectValue as the property the unit depends on.
            yield return new PropertyDescriptorImpl(
                "MeasuredValue",
                new MultiLanguageString("Text_Measured_Value", s_HSCResource),
                visible: true,
                unitGetter: (propertyContainer) =>
                {
                    var valueSelection = propertyContainer["Configuration.Measuring.SelectValue"].PropertyValue;
                    switch (valueSelection)
                    {
                        // The value is boxed, so these cases match only a byte: byte 0 gives the
                        // Hz text, byte 1 the seconds text, and an int 0 or any other value falls
                        // to the default and yields no unit.
                        case (byte)0:
                            return new MultiLanguageString("Text_Unit_Hz", s_HSCResource);
                        case (byte)1:
                            return new MultiLanguageString("Text_Unit_s", s_HSCResource);

                        default:
                            return null;
                    }
                },
                unitDependencyInfos: new[] { DependencyInfo.UnitDependencyFrom("Configuration.Measuring.SelectValue") });

            // Listed with its path only, without a label or a visibility argument.
            yield return new PropertyDescriptorImpl("Configuration.Measuring.SelectValue");
        }


        /// <summary>
        /// None of these pass visible, so they get the constructor's default visibility.
        /// </summary>
        static IEnumerable<IPropertyDescriptor> CreateErrorBits()
        {
            yield return new PropertyDescriptorImpl("Error", new MultiLanguageString("Text_Error", s_HSCResource));
            yield return new PropertyDescriptorImpl("ErrorID", new MultiLanguageString("Text_ErrorID", s_HSCResource));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.LpError", new MultiLanguageString("Text_LP_ERROR", s_HSCResource));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.EncError", new MultiLanguageString("Text_ENC_ERROR", s_HSCResource));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.LError", new MultiLanguageString("Text_L_ERROR", s_HSCResource));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.CommActive", new MultiLanguageString("Text_COMM_ACTIVE", s_HSCResource));
        }

        static IEnumerable<IPropertyDescriptor> CreateStatusBits()
        {
            // Only the gate status gets a bracketed variable name in its label; the other status
            // bits use the plain resource text.
            yield return new PropertyDescriptorImpl(
                "InputData.FeedbackSignals.Gate",
                CreateExtendedLabel("Text_STS_GATE", "StatusGate"));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.Counting", new MultiLanguageString("Text_STS_CNT", s_HSCResource));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.Direction", new MultiLanguageString("Text_STS_DIR", s_HSCResource));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.DI0", new MultiLanguageString("Text_STS_DI0", s_HSCResource));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.DI1", new MultiLanguageString("Text_STS_DI1", s_HSCResource));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.DI2", new MultiLanguageString("Text_STS_DI2", s_HSCResource));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.DQ0", new MultiLanguageString("Text_STS_DQ0", s_HSCResource));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.DQ1", new MultiLanguageString("Text_STS_DQ1", s_HSCResource));
            yield return new PropertyDescriptorImpl("InputData.FeedbackSignals.Measurement", new MultiLanguageString("Text_STS_M_INTERVAL", s_HSCResource));
        }

        static IEnumerable<IPropertyDescriptor> CreateEventBits()
        {
            // Every event bit uses an extended label, so each shows its resource text followed by
            // its variable name in brackets.
            yield return new PropertyDescriptorImpl(
                "InputData.FeedbackSignals.Compare0",
                CreateExtendedLabel("Text_EVENT_CMP0", "CompResult0"));
            yield return new PropertyDescriptorImpl(
                "InputData.FeedbackSignals.Compare1",
                CreateExtendedLabel("Text_EVENT_CMP1", "CompResult1"));
            yield return new PropertyDescriptorImpl(
                "InputData.FeedbackSignals.Overflow",
                CreateExtendedLabel("Text_STS_OFLW", "PosOverflow"));
            yield return new PropertyDescriptorImpl(
                "InputData.FeedbackSignals.Underflow",
                CreateExtendedLabel("Text_STS_UFLW", "NegOverflow"));
            yield return new PropertyDescriptorImpl(
                "InputData.FeedbackSignals.Sync",
                CreateExtendedLabel("Text_STS_SYN", "SyncStatus"));
            yield return new PropertyDescriptorImpl(
                "InputData.FeedbackSignals.ZeroCrossing",
                CreateExtendedLabel("Text_STS_ZERO", "ZeroStatus"));
            yield return new PropertyDescriptorImpl(
                "InputData.FeedbackSignals.Capture",
                CreateExtendedLabel("Text_STS_CAP", "CaptureStatus"));
        }

        /// <summary>
        /// Creates a <see cref="MultiLanguageString"/> with the text of the language resource identified
        /// by <c>textID</c> as friendly name and <c>varName</c> in brackets as extended part of the name.
        /// </summary>
        static MultiLanguageString CreateExtendedLabel(string textID, string varName)
        {
            // The variable name is concatenated into the format string, and the resource text is
            // the single argument. For example, Text_STS_GATE with StatusGate gives the format {0}
            // [StatusGate], filled with that text. A brace in varName would be read as part of the
            // format.
            return new MultiLanguageString("{0} [" + varName + "]", new object[] { new MultiLanguageString(textID, s_HSCResource) });
        }
    }
}
