/*
 * Carries an XRef object type, a scope object and a primary object as one cross-reference
 * hierarchy entry, fixed at construction; all four binary getters always return Binary.Empty.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.XRef.Data;

namespace Siemens.Welrator.OpcUa.BusinessLogic.XRef
{
    internal class ServerInterfaceXRefHierarchyObject : IXRefHierarchyObject
    {
        #region Fields

        private readonly XRefObjectType m_XRefObjectType;
        private readonly ICoreObject m_ScopeObject;
        private readonly ICoreObject m_PrimaryObject;

        #endregion

        public ServerInterfaceXRefHierarchyObject(XRefObjectType xRefObjectType, ICoreObject scopeCoreObject, ICoreObject primaryObject)
        {
            m_XRefObjectType = xRefObjectType;
            m_ScopeObject = scopeCoreObject;
            m_PrimaryObject = primaryObject;
        }

        public XRefObjectType GetXRefObjectType() => m_XRefObjectType;
        public ICoreObject GetScopeObject() => m_ScopeObject;
        public ICoreObject GetPrimaryObject() => m_PrimaryObject;

        /// <summary>
        /// The sub-object is always empty, so the list node display classes built from this entry
        /// end up with an empty node id.
        /// </summary>
        public Binary GetSubObject() => Binary.Empty;
        public Binary GetBindingObject() => Binary.Empty;
        public Binary GetLocation() => Binary.Empty;
        public Binary GetFilterData() => Binary.Empty;
    }
}
