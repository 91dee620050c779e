// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.DomainModel
{
    public class FolderElementData
    {
        public static dynamic Children { get; set; }
    }
}
