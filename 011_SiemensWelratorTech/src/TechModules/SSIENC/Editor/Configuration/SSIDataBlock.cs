namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration
{
    /// <summary>
    /// The layout of the SSI encoder's data block as typed paths, so that the views name its
    /// members by path (see PropName) and not by string; see <see cref="ConfigStructure"/> for the
    /// same names as strings. Only the names are used, never the values.
    /// </summary>
    internal sealed class SSIDataBlock
    {
        public ConfigurationPart Configuration { get; }

        internal sealed class ConfigurationPart
        {
            public object FiltertimeDI { get; }
            public object FrequencyCapture { get; }
            public object Hysteresis { get; }
            public object OperatingMode { get; }
            public BehaviorDIPart BehaviorDI0 { get; }
            public BehaviorDIPart BehaviorDI1 { get; }
            public BehaviorDQPart BehaviorDQ0 { get; }
            public BehaviorDQPart BehaviorDQ1 { get; }
            public SSIParamPart SSIParam { get; }
            public ValuesPart Values { get; }
        }

        internal sealed class BehaviorDIPart
        {
            public object FunctionDI { get; }
            public object EdgeSelection { get; }
        }

        internal sealed class BehaviorDQPart
        {
            public object CountingDirection { get; }
            public object PulseDuration { get; }
            public object SetOutput { get; }
            public object SubstituteValDQ { get; }
        }

        internal sealed class SSIParamPart
        {
            public object BaudRate { get; }
            public object CodeType { get; }
            public object FrameLength { get; }
            public object InvertDirection { get; }
            public object LSB { get; }
            public object MSB { get; }
            public object MonoflopTime { get; }
            public object Parity { get; }
        }

        internal sealed class ValuesPart
        {
            public object Reference0 { get; }
            public object Reference1 { get; }
        }
    }
}
