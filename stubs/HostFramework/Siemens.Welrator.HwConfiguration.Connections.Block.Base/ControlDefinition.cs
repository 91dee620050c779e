// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public class ControlDefinition
    {
        public dynamic PageClass { get; set; }
        public dynamic NodeId { get; set; }
        public dynamic Name { get; set; }
        public dynamic Text { get; set; }
        public dynamic ToolTip { get; set; }
        public dynamic TypeConverterClass { get; set; }
        public dynamic ConversionDictionary { get; set; }
    }
}
