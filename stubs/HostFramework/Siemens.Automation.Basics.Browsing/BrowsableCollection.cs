// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Collections;

namespace Siemens.Automation.Basics.Browsing
{
    public class BrowsableCollection : List<IBrowsable>, IBrowsableCollection
    {
        public BrowsableCollection(IEnumerable<object> objects)
        {
            foreach (object item in objects)
            {
                if (item is IBrowsable browsable)
                {
                    Add(browsable);
                }
            }
        }
    }
}
