// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public interface ICoreObject : IServiceProvider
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
        bool IsDeleting { get; }
        bool IsTRef { get; }
        bool IsReadOnly { get; }
        CorePersistence Persistence { get; }
        string GetName();
        void SetName(string name);
        ICoreObject GetTarget();
        bool IsTypeOf(string typeName);
        bool IsTypeOf(Type type);
        CoreObjectType GetObjectType();
        void Delete();
        ICoreObject GetLinkedObject(string relationName, object flags = null);
        object GetAttributeSet(Type attributeSetType, bool create);
        T GetAttributeSet<T>() where T : class;
        T GetAttributeSet<T>(bool create) where T : class;
        bool TryGetService<T>(out T service) where T : class;
        ICoreObject GetLinkedObject(RelationId relationId, object flags = null);
        ICoreObjectCollection GetLinkedObjects(RelationId relationId, object typeFilter, object flags);
        object GetCoreService(Type serviceType);
        Siemens.Welrator.PlcLanguages.Public.BlockInterface.IBlockInterface GetBlockInterface();
        Siemens.Welrator.PlcLanguages.Public.BlockInterface.IMemberDataView CreateMemberDataView();
    }
}
