// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainServices
{
    public interface IBLTag
    {
        dynamic DataType { get; set; }
        dynamic DataTypeName { get; set; }
        dynamic HmiReadOnly { get; set; }
        dynamic HmiVisible { get; set; }
        dynamic IsStructured { get; set; }
        dynamic Name { get; set; }
        dynamic Parent { get; set; }
        dynamic Value { get; set; }

        dynamic LogicalAddress { get; set; }

        string Scope { get; }

        bool IsReadOnly { get; }

        bool IsRoot { get; }

        bool IsStructureReadOnly { get; }

        string Comment { get; }
    }
}
