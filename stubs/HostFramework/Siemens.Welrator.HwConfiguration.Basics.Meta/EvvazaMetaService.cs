// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Welrator.HwConfiguration.Basics.Meta
{
    /// <summary>The hardware configuration's meta service: the type information of a configuration object type, by its name.</summary>
    public class EvvazaMetaService
    {
        /// <summary>The type of the given name (any version); none for an empty name.</summary>
        public IConfigObjectTypeInfo GetConfigObjectTypeInfo(string name, DlcVersion version) => string.IsNullOrEmpty(name) ? null : new TypeInfo(name);

        private sealed class TypeInfo : IConfigObjectTypeInfo
        {
            public TypeInfo(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }
    }
}
