// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.DomainModel
{
    public class FolderData
    {
        public static dynamic AggregatedElements { get; set; }
        public static dynamic Children { get; set; }
        public static dynamic FullName { get; set; }
    }
}
