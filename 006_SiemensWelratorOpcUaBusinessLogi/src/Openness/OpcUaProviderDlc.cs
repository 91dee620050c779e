using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.OpcUa.Base.Bl.Mapper;
using Siemens.Welrator.OpcUa.BusinessLogic.Openness;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Openness
{
    /// <summary>
    /// Browsing node under a controller that leads only to the OpcUa communication folder; most
    /// type info members are not supported.
    /// </summary>
    class OpcUaProvider : IBrowsable, IBrowsableTypeInfo, IPropertyContainer, Siemens.Automation.CommonServices.CommonObjectIdService.Provider.ICommonObjectIdSupport, IWorkingContextProvider
    {
        private readonly IBrowsable m_Parent;
        private readonly IBrowsable m_FolderBrowsable;
        internal OpcUaProvider(IBrowsable parent, IBrowsable folderBrowsable)
        {
            m_Parent = parent;
            m_FolderBrowsable = folderBrowsable;

        }

        bool IBrowsable.IsLink => throw new NotSupportedException();

        IBrowsableTypeInfo IBrowsable.GetBrowsableType()
        {
            return this;
        }

        bool IBrowsable.SupportsMultiRelationQuery => throw new NotSupportedException();

        IBrowsableCollection IBrowsable.GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preLoadAttributes, BrowsableCollectionBehavior collectionBehavior)
        {
            if (relationNames == null)
            {
                throw new ArgumentNullException("relationNames");
            }
            // Only one relation can be queried at a time.
            if (relationNames.Length != 1)
            {
                throw new ArgumentException("Multi relation query is not supported.", "relationNames");
            }

            var relationName = relationNames[0];
            if (string.Equals(relationName, "Parent"))
            {
                return new BrowsableCollection(new[] { m_Parent }, collectionBehavior);
            }

            // After the parent is deleted, the folder relation is no longer served and ends in the
            // NotSupportedException below.
            if (string.Equals(relationName, "OpcUaCommunicationGroup") && !this.IsDeleted)
            {
                return new BrowsableCollection(new[] { m_FolderBrowsable }, collectionBehavior);
            }

            throw new NotSupportedException("The relation name '" + relationName + "' is not supported.");
        }

        /// <summary>
        /// Deletion state follows the parent; this node has none of its own.
        /// </summary>
        public bool IsDeleted => m_Parent.IsDeleted;

        string IBrowsableTypeInfo.TypeName => ToString();

        IBrowsableTypeInfo[] IBrowsableTypeInfo.GetBaseTypes()
        {
            return OnGetBaseTypes();
        }


        /// <summary>
        /// This member overrides <c>GetBaseTypes</c>.
        /// </summary>
        protected virtual IBrowsableTypeInfo[] OnGetBaseTypes()
        {
            throw new NotSupportedException();
        }

        string IBrowsableTypeInfo.GetNameOfNameAttribute()
        {
            return OnGetNameOfNameAttribute();
        }


        /// <summary>
        /// This member overrides <c>GetNameOfNameAttribute</c>.
        /// </summary>
        protected virtual string OnGetNameOfNameAttribute()
        {
            return string.Empty;
        }
        MultiLanguageString IBrowsableTypeInfo.GetLocalizedTypeName(bool plural)
        {
            throw new NotSupportedException();
        }

        MultiLanguageString IBrowsableTypeInfo.GetLocalizedAttributeName(string attributeName)
        {
            throw new NotSupportedException();
        }

        ImageResource IBrowsableTypeInfo.GetIcon()
        {
            throw new NotSupportedException();
        }

        string Siemens.Automation.CommonServices.CommonObjectIdService.Provider.ICommonObjectIdSupport.ResolverDlcId
        {
            get { return "Siemens.Automation.Openness.Services.OpcUa.CommandHandler"; }
        }

        object Siemens.Automation.CommonServices.CommonObjectIdService.Provider.ICommonObjectIdSupport.WriteId(object commonObject, Siemens.Automation.CommonServices.CommonObjectIdService.CommonObjectIdFormat format, Siemens.Automation.CommonServices.CommonObjectIdService.Provider.ICommonObjectIdWriter writer)
        {
            // The id text is the parent's ToString followed by "OpcUaProvider", and the parent is
            // returned as the object that owns this id.
            writer.WriteString(m_Parent + @"OpcUaProvider");
            return m_Parent;
        }

        IPropertyAdapter IPropertyContainer.this[string name]
        {
            get
            {
                if (name == null)
                {
                    throw new ArgumentNullException("name");
                }
                // No named properties exist; every lookup returns null after the name is checked.
                return null;
            }
        }

        IList<string> IPropertyContainer.Properties
        {
            get { throw new NotSupportedException(); }
        }

        event EventHandler IPropertyContainer.ObjectChanged
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == null)
                throw new ArgumentNullException("serviceType");
            // Returns itself for any interface it implements, for example IPropertyContainer;
            // other types give null.
            if (!serviceType.IsInstanceOfType(this))
                return null;
            return this;
        }

        IWorkingContext IWorkingContextProvider.WorkingContext
        {
            get
            {
                // The working context is taken from the parent on every call; this node keeps
                // none.
                var workingContextProvider = ((IServiceProvider)m_Parent).GetService(typeof(IWorkingContextProvider)) as IWorkingContextProvider;
                if (workingContextProvider == null)
                {
                    throw new EnvironmentException("The browsable type '" + m_Parent.GetBrowsableType().TypeName + "' does not support IWorkingContextProvider.");
                }
                return workingContextProvider.WorkingContext;
            }
        }
    }

    /// <summary>
    /// Browsing extension that adds the OpcUaProvider node under a parent when the parent has an
    /// OpcUa folder.
    /// </summary>
    class OpcUaProviderDlc : IDlc, IGenericBrowserBrowsingExtension
    {
        private IWorkingContext m_WorkingContext = null;

        bool IDlc.Attach(IWorkingContext workingContext)
        {
            if (workingContext == null)
            {
                throw new ArgumentNullException("workingContext");
            }

            m_WorkingContext = workingContext;
            return true;
        }

        void IDlc.PostAttach()
        {
        }

        void IDlc.PreDetach()
        {
        }

        void IDlc.Detach()
        {
            m_WorkingContext = null;
        }

        IDlc IDlc.Clone(IWorkingContext workingContext)
        {
            return null;
        }

        PreDetachResults IDlc.CanUnload
        {
            get { return PreDetachResults.CanDetach; }
        }

        string IDlc.ClassName
        {
            get { return GetType().FullName; }
        }
        public IWorkingContext WorkingContext
        {
            get { return m_WorkingContext; }
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == null)
                throw new ArgumentNullException("serviceType");

            if (serviceType == typeof(IDlc))
                return this;

            return null;
        }

        bool IGenericBrowserBrowsingExtension.SupportsMultiRelationQuery
        {
            get { return false; }
        }

        IBrowsableCollection IGenericBrowserBrowsingExtension.GetAdditionalChildren(IBrowsable parent, string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, IBrowsableCollection targetCollection)
        {
            // No extra children are added to other relations.
            return null;
        }

        IBrowsableCollection IGenericBrowserBrowsingExtension.GetChildren(IBrowsable parent, string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, BrowsableCollectionBehavior collectionBehavior)
        {
            if (relationNames == null)
            {
                throw new ArgumentNullException("relationNames");
            }

            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            if (relationNames.Length != 1)
            {
                throw new ArgumentException("Unexpected count.", "relationNames");
            }

            // The provider is created only for this relation and only when exactly one OpcUa
            // folder exists. With zero or several folders an empty collection is returned.
            if (relationNames[0].Equals("OpcUaProvider"))
            {

                var folderBrowsableCollection = parent.GetRelatedObjects(new[] {"Siemens.Automation.DomainModel.FolderParentData.Folders"},new TargetTypeFilter("Siemens.Automation.DomainModel.FolderData.OpcUaFolderData"),null,null, collectionBehavior);

                if (folderBrowsableCollection.Count == 1)
                {
                    return new BrowsableCollection(new OpcUaProvider[] { new OpcUaProvider(parent, folderBrowsableCollection[0]) }, collectionBehavior);
                }
            }

            return new BrowsableCollection(collectionBehavior);
        }
    }
}
