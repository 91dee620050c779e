// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Automation.ObjectFrame
{
    public interface ICoreObject : IServiceProvider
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
        ICorePersistence Persistence { get; }
        bool IsDeleted { get; }
        bool IsDeleting { get; }
        bool IsReadOnly { get; }
        bool IsTRef { get; }
        bool IsValid { get; }

        object GetCoreService(Type serviceType);

        string GetName();

        void SetName(string name);

        ICoreObject GetTarget();

        bool IsTypeOf(string typeName);

        bool IsTypeOf(Type type);

        void Delete();

        ICoreObject GetLinkedObject(string relationName, object flags = null);

        T GetAttributeSet<T>() where T : class;

        T GetAttributeSet<T>(bool create) where T : class;

        bool TryGetService<T>(out T service) where T : class;

        ICoreObject GetLinkedObject(RelationId relationId, object flags = null);

        ICoreObjectCollection GetLinkedObjects(RelationId relationId, object typeFilter, object flags);

        Siemens.Welrator.PlcLanguages.Public.BlockInterface.IBlockInterface GetBlockInterface();

        Siemens.Welrator.PlcLanguages.Public.BlockInterface.IMemberDataView CreateMemberDataView();

        ICoreObject GetLinkedObject(RelationId relationId);

        ICoreObject GetLinkedObject(string relationName, GetLinkedObjectsFlags flags);

        ICoreObjectCollection TryGetLinkedObjects(RelationId relationId, GetLinkedObjectsFlags flags);

        Siemens.Automation.Basics.IWorkingContext GetWorkingContext();

        T GetService<T>() where T : class;

        IGenericAttributeSet GetGenericAttributeSet<T>(bool create);
    }
}
