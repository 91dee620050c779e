// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Automation.ObjectFrame
{
    public interface ICoreObject
    {
        string TypeName { get; }
        string Name { get; set; }
        object GetAttributeSet(Type attributeSetType);
        ICoreObject GetParent();
        ICoreObjectCollection GetLinkedObjects(RelationId relationId);
        ICoreContext Context { get; }
        ObjectId Id { get; }
        Guid Guid { get; }
        IObjectTypeInfo GetObjectType();
        object GetAttributeSet(Type attributeSetType, bool create);
        IServiceProvider Persistence { get; }
        bool IsDeleted { get; }
        bool IsDeleting { get; }
        bool IsReadOnly { get; }
        bool IsTRef { get; }
        bool IsValid { get; }

        object GetCoreService(Type serviceType);
    }
}
