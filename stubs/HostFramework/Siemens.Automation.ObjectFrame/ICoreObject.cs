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
        ObjectId Id { get; }
        Guid Guid { get; }
        ICoreContext Context { get; }
        bool IsDeleted { get; }
        bool IsTRef { get; }
        bool IsReadOnly { get; }
        object Persistence { get; }
    }
}
