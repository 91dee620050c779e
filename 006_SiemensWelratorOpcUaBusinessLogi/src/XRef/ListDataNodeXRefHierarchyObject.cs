/*
 * Immutable hierarchy object for the cross-reference framework that describes a list data node. It
 * returns the object type and the scope and primary core objects given at construction, and
 * encodes an optional node id string as the sub-object. Binding object, location and filter data
 * are always Binary.Empty.
 */
using System.Text;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.XRef.Data;

namespace Siemens.Welrator.OpcUa.BusinessLogic.XRef
{
    /// <summary>
    ///     Represents an XRef list data node.
    /// </summary>
    internal class ListDataNodeXRefHierarchyObject : IXRefHierarchyObject
    {
        private readonly XRefObjectType m_XRefObjectType;
        /// <summary>
        /// Scope and primary object are kept separately, although a caller may pass the same core
        /// object for both.
        /// </summary>
        private readonly ICoreObject m_ScopeObject;
        private readonly ICoreObject m_PrimaryObject;
        private readonly string m_StrNodeId;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ListDataNodeXRefHierarchyObject"/>.
        /// </summary>
        /// <param name="xRefObjectType"></param>
        /// <param name="scopeCoreObject"></param>
        /// <param name="primaryObject"></param>
        /// <param name="strNodeId"></param>
        public ListDataNodeXRefHierarchyObject(XRefObjectType xRefObjectType,
                                               ICoreObject scopeCoreObject,
                                               ICoreObject primaryObject,
                                               string strNodeId)
        {
            m_XRefObjectType = xRefObjectType;
            m_ScopeObject = scopeCoreObject;
            m_PrimaryObject = primaryObject;
            // The node id may be null or empty, which makes GetSubObject return Binary.Empty.
            m_StrNodeId = strNodeId;
        }

        public XRefObjectType GetXRefObjectType()
        {
            return m_XRefObjectType;
        }

        public ICoreObject GetScopeObject()
        {
            return m_ScopeObject;
        }

        public ICoreObject GetPrimaryObject()
        {
            return m_PrimaryObject;
        }

        public Binary GetSubObject()
        {
            // The sub-object holds the UTF-8 bytes of the node id; for example, "ns=3;s=A" becomes
            // eight bytes. Null and empty both give Binary.Empty, so the two cases look the same
            // to consumers.
            return !string.IsNullOrEmpty(m_StrNodeId)
                   ? new Binary(Encoding.UTF8.GetBytes(m_StrNodeId))
                   : Binary.Empty;
        }

        public Binary GetBindingObject()
        {
            return Binary.Empty;
        }

        public Binary GetLocation()
        {
            return Binary.Empty;
        }

        public Binary GetFilterData()
        {
            return Binary.Empty;
        }
    }
}
