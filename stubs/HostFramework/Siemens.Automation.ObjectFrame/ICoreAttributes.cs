// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame
{
    /// <summary>Name and subtype of a core object.</summary>
    public interface ICoreAttributes
    {
        string Name { get; set; }
        string Subtype { get; set; }

        dynamic Author { get; set; }

        dynamic Comment { get; set; }

        dynamic IsConstant { get; set; }

        bool IsDeleted { get; set; }

        bool IsDeleting { get; set; }

        dynamic IsInternal { get; set; }

        bool IsReadOnly { get; set; }

        dynamic IsUndeletable { get; set; }
        ICoreObject Target { get; }
    }
}
