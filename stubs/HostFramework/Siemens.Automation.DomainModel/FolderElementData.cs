// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.DomainModel
{
    public class FolderElementData
    {
        public static List<dynamic> Children { get; set; }
    }
}
