// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public interface ICoreObject
    {
        string TypeName { get; }
        string Name { get; set; }
        object GetAttributeSet(Type attributeSetType);
        ICoreObject GetParent();
        ICoreObjectCollection GetLinkedObjects(RelationId relationId);
        object Context { get; }
        IServiceProvider Persistence { get; }
        string Id { get; }
        bool IsDeleted { get; }
        bool IsDeleting { get; }
        bool IsReadOnly { get; }
        bool IsTRef { get; }
        bool IsValid { get; }
    }
}
