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
        dynamic GetAttributeSet(Type attributeSetType, bool create);
        IServiceProvider Persistence { get; }
        bool IsDeleted { get; }
        bool IsDeleting { get; }
        bool IsReadOnly { get; }
        bool IsTRef { get; }
        bool IsValid { get; }

        object GetCoreService(Type serviceType);

        ICoreObject GetLinkedObject(RelationId relationId);

        ICoreObject GetLinkedObject(string relationName, GetLinkedObjectsFlags flags);

        ICoreObjectCollection TryGetLinkedObjects(RelationId relationId, GetLinkedObjectsFlags flags);

        Siemens.Automation.Basics.IWorkingContext GetWorkingContext();

        bool IsTypeOf(string typeFullName);

        bool IsTypeOf(Type type);

        T GetService<T>() where T : class;

        bool TryGetService<T>(out T service) where T : class;

        IGenericAttributeSet GetGenericAttributeSet<T>(bool create);

        void Delete();
    }
}
