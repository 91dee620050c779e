// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.HwConfiguration.Meta.Attributes
{
    /// <summary>
    /// An entry of a selection list: a display name with its value; when the value is a configuration
    /// object the entry stands for it.
    /// </summary>
    public class NamedValueMamber : IConfigBase
    {
        public NamedValueMamber()
        {
        }

        public NamedValueMamber(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }

        public object ExtendedValue1 { get; set; }

        public object ExtendedValue2 { get; set; }

        private IConfigBase Config => Value as IConfigBase;

        public ICoreObject CoreObject => Config?.CoreObject ?? Value as ICoreObject;

        public IConfigObject ConfigObject => Config?.ConfigObject;

        public dynamic BaseActions => Config?.BaseActions;

        public dynamic OperationalMode => Config?.OperationalMode;

        public IAttributeAccess AttributeAccess => Config?.AttributeAccess;

        public dynamic LinkAccess => Config?.LinkAccess;

        public dynamic AcfManager => Config?.AcfManager;

        public dynamic ConfigObjectType => Config?.ConfigObjectType;

        public IEvvazaBasicsFacade EvvazaBasicsFacade => Config?.EvvazaBasicsFacade;

        public override string ToString() => Name ?? string.Empty;
    }
}
