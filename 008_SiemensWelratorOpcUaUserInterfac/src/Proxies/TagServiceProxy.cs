/*
 * Wraps the TagService DLC, which it loads by name, and exposes the ITagService and
 * IDomainGridObjectFactory it provides through its own GetService. A tag lookup scans the tags of
 * type EAMTZTagData on one or more controller targets and compares names case-insensitively.
 * TagProxy gives a read-only view of a tag, with a small mapping of data type names for OPC UA.
 * Both services are resolved again on every access, so a missing DLC or service makes lookups
 * return false and root item requests return null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.Lang.Model.BasicTypes;
using Siemens.Welrator.Lang.Model.Blocks;

namespace Siemens.Welrator.OpcUa.UserInterface.Proxies
{
    internal class TagServiceProxy : IServiceProvider
    {
        /// <summary>
        /// Null when dlcManager is null or when the loaded object is not an IDlc.
        /// </summary>
        private readonly IDlc m_TagService;

        public TagServiceProxy(IDlcManager dlcManager)
        {
            m_TagService = dlcManager?.Load("Siemens.Automation.DomainServices.TagService") as IDlc;
        }

        /// <summary>
        /// Targets are tried in enumeration order and the first match wins; controllerTargets
        /// itself must not be null, or the foreach throws.
        /// </summary>
        public bool SearchTagByName(IEnumerable<ICoreObject> controllerTargets, string name, out IBLTag blTag)
        {
            blTag = null;
            foreach (ICoreObject controllerTarget in controllerTargets)
            {
                if (SearchTagByName(controllerTarget, name, out blTag))
                {
                    return true;
                }
            }
            return false;
        }

        public bool SearchTagByName(ICoreObject controllerTarget, string name, out IBLTag blTag)
        {
            blTag = null;
            if (controllerTarget == null)
            {
                return false;
            }
            // The type info comes from the target's own meta context, so only tags of the
            // EAMTZTagData type are requested.
            IObjectTypeInfo objectType = controllerTarget.Context.Meta.GetObjectType(EAMTZTagData.TypeId);
            // A missing tag service, or a result that is not an IList, ends the search with false.
            if (!(TagService?.FindControllerTargetTags(controllerTarget, objectType) is IList list))
            {
                return false;
            }
            // The foreach casts each element to IBLTag, so an element of another type throws
            // InvalidCastException.
            foreach (IBLTag item in list)
            {
                // Culture-invariant and case-insensitive: a search for "MOTOR_ON" matches a tag
                // named "Motor_On".
                if (string.Compare(item.Name, name, true, CultureInfo.InvariantCulture) == 0)
                {
                    blTag = item;
                    return true;
                }
            }
            return false;
        }

        public IDomainGridObjectCollection GetRootItems(object context, string policy, IDomainGridObjectCollectionContext collectionContext)
        {
            return ObjectFactory?.GetRootItems(context, policy, collectionContext);
        }

        public TagProxy CreateProxy(ICoreObject tag)
        {
            // The proxy wraps whatever GetRelatedCoreTag returns, or null when no tag service is
            // available; every member reads through m_Tag.
            return new TagProxy(TagService?.GetRelatedCoreTag(tag));
        }

        public class TagProxy
        {
            private readonly IBLTag m_Tag;

            /// <summary>
            /// Keys are matched with the dictionary's default case-sensitive comparer; any name not
            /// listed maps to WSTRING in OpcUaDataType.
            /// </summary>
            private readonly Dictionary<string, string> m_DataTypeMapping = new Dictionary<string, string>
            {
                { "Bool", "BOOL" },
                { "String", "WSTRING" },
                { "Byte", "USINT" },
                { "Char", "WSTRING" },
                { "DInt", "Int32" },
                { "Word", "UInt16" },
                { "DWord", "UInt32" }
            };

            public string Name => m_Tag.Name;

            public IBLDataType DataType => m_Tag.DataType;

            public string DataTypeName => DataType.Name;

            public string Scope => m_Tag.Scope;

            public bool IsStructured => m_Tag.IsStructured;

            public bool IsReadOnly => m_Tag.IsReadOnly;

            public bool IsRoot => m_Tag.IsRoot;

            public bool IsStructurReadOnly => m_Tag.IsStructureReadOnly;

            public string Comment
            {
                get
                {
                    // Null and empty comments both become an empty string, so callers never
                    // receive null.
                    if (string.IsNullOrEmpty(m_Tag.Comment))
                    {
                        return "";
                    }
                    return m_Tag.Comment;
                }
            }

            public TagProxy(IBLTag tag)
            {
                m_Tag = tag;
            }

            public string OpcUaNamespace()
            {
                // Appends the tag name to a fixed base namespace URI that ends in a slash, for
                // example "Speed" directly after it.
                return "http://opcfoundation.org/UA/" + Name;
            }

            /// <summary>
            /// Examples: "Bool" gives "BOOL" and "DWord" gives "UInt32", while "bool" or "Real"
            /// gives "WSTRING" because the lookup is exact.
            /// </summary>
            public string OpcUaDataType()
            {
                string dataTypeName = DataTypeName;
                if (!m_DataTypeMapping.ContainsKey(dataTypeName))
                {
                    return "WSTRING";
                }
                return m_DataTypeMapping[dataTypeName];
            }
        }

        private ITagService TagService => GetService(typeof(ITagService)) as ITagService;

        private IDomainGridObjectFactory ObjectFactory => GetService(typeof(IDomainGridObjectFactory)) as IDomainGridObjectFactory;

        /// <summary>
        /// Only the two service types are answered, each delegated to the loaded DLC when it is a
        /// service provider; every other type gets null.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IDomainGridObjectFactory))
            {
                return (m_TagService as IServiceProvider)?.GetService<IDomainGridObjectFactory>();
            }
            if (serviceType == typeof(ITagService))
            {
                return (m_TagService as IServiceProvider)?.GetService<ITagService>();
            }
            return null;
        }
    }
}
