// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame
{
    public class CoreObjectCollection : List<ICoreObject>, ICoreObjectCollection
    {
        public CoreObjectCollection()
        {
        }

        public CoreObjectCollection(IEnumerable<ICoreObject> objects) : base(objects)
        {
        }

        int ICoreObjectCollection.IndexOf(ICoreObject coreObject) => IndexOf(coreObject);

        public void Dispose()
        {
        }
    }
}
