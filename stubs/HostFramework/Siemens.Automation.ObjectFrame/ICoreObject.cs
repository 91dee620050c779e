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
            ICoreContext Context { get; }
        ObjectId Id { get; }
        Guid Guid { get; }
        bool IsDeleted { get; }
        bool IsDeleting { get; }
        dynamic GetAttributeSet(Type attributeSetType, bool create);
        bool IsTRef { get; }
        ICoreObject GetLinkedObject(RelationId relationId);
        ICoreObject GetLinkedObject(string relationName, GetLinkedObjectsFlags flags);
        ICoreObjectCollection TryGetLinkedObjects(RelationId relationId, GetLinkedObjectsFlags flags);
        Siemens.Automation.Basics.IWorkingContext GetWorkingContext();
        Siemens.Welrator.HwConfiguration.Basics.Basics.IObjectTypeInfo GetObjectType();
        bool IsTypeOf(string typeFullName);
        bool IsTypeOf(Type type);
        T GetService<T>() where T : class;
        bool TryGetService<T>(out T service) where T : class;
        object GetCoreService(Type serviceType);
        Siemens.Welrator.HwConfiguration.Model.IGenericAttributeSet GetGenericAttributeSet<T>(bool create);
        void Delete();
    }
}
