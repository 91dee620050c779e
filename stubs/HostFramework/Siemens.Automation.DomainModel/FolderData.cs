// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.DomainModel
{
    public class FolderData
    {
        public static dynamic AggregatedElements { get; set; }
        public static List<dynamic> Children { get; set; }
        public static dynamic FullName { get; set; }
    }
}
