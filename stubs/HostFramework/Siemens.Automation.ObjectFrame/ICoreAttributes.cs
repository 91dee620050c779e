// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public interface ICoreAttributes
    {
        dynamic Author { get; set; }
        dynamic Comment { get; set; }
        dynamic IsConstant { get; set; }
        dynamic IsDeleted { get; set; }
        dynamic IsDeleting { get; set; }
        dynamic IsInternal { get; set; }
        dynamic IsReadOnly { get; set; }
        dynamic IsUndeletable { get; set; }
        dynamic Name { get; set; }
        dynamic Subtype { get; set; }
        dynamic Target { get; set; }
    }
}
