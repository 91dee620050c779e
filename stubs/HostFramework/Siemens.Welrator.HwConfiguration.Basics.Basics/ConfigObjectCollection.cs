// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>Configuration objects in a list.</summary>
    public class ConfigObjectCollection : List<IConfigBase>, IConfigObjectCollection
    {
        public ConfigObjectCollection(IEnumerable<IConfigBase> objects)
            : base(objects)
        {
        }
    }
}
