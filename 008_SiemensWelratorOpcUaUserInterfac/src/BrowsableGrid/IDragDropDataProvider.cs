/*
 * Collects objects one at a time through Add and hands them back as a list through Read.
 */
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid
{
    internal interface IDragDropDataProvider
    {
        void Add(object data);
        List<object> Read();
    }
}
