/*
 * Supplies the global search with documents for technological data blocks of two subtypes. For
 * each valid core object, a document is built once and cached. It combines the object's attribute
 * search document with one multi-language field per parameter from the subtype-specific parameter
 * service. The change-notification service is created lazily, with this provider as the filter for
 * all four kinds of change. When an object-create, object-delete or attribute-change notification
 * matches a supported type, the whole cache is cleared, so documents are rebuilt on the next
 * request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.SearchReplace.BL;
using Siemens.Automation.SearchReplace.BL.SearchCore;
using Siemens.Automation.SearchReplace.Util.BL.DocumentCreation;
using Siemens.Automation.SearchReplace.Util.BL.Notifications;
using Siemens.Automation.SearchReplace.Util.BL.Notifications.Filtering;
using Siemens.Welrator.PlcLanguages.GlobalSearch;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.GlobalSearch
{
    internal sealed class GlobalSearchDataProvider : AbstractDlc, ISearchDataProvider,
        IObjectCreatedOrDeletedNotificationFilter, ILinkChangedNotificationFilter, IAttributeChangedNotificationFilter
    {
        /// <summary>
        /// Entries are never removed one by one; the cache is only cleared as a whole, in the
        /// create/delete filter.
        /// </summary>
        private readonly Dictionary<ICoreObject, IDocument> m_SearchDataCache = new Dictionary<ICoreObject, IDocument>();
        private const string TOSubtypePrefix = ".DB.TO.";

        private static readonly string[] s_SupportedSubTypes =
        {
            "TM.HSC1500",
            "TM.SSIENC"
        };

        private static IEnumerable<string> SupportedTypes {
            // Each full type name is the data block type name plus the prefix plus a subtype, for
            // example TechnologicalDataBlockData.FullName + ".DB.TO.TM.HSC1500".
            get { return s_SupportedSubTypes.Select(subType => 
                        TechnologicalDataBlockData.FullName + TOSubtypePrefix + subType); }
        }

        public IEnumerable<IDocument> GetUpdatableDocuments(IEnumerable<IBrowsable> browsables, ICancellationToken cancellationToken)
        {
            // Inputs that are not ICoreObject, or that are no longer valid, are skipped. Select is
            // deferred, so documents are built or taken from the cache only when the caller
            // enumerates the result.
            return browsables
                    .OfType<ICoreObject>()
                    .Where(co => co.IsObjectValid())
                    .Select(co => GetDocument(co, cancellationToken));
        }

        private IDocument GetDocument(ICoreObject coreObject, ICancellationToken cancellationToken)
        {
            IDocument result;
            if (!m_SearchDataCache.TryGetValue(coreObject, out result))
            {
                result = CreateSingleDocument(coreObject, cancellationToken);
                // Add cannot hit a duplicate key here, because TryGetValue has just failed for the
                // same key.
                m_SearchDataCache.Add(coreObject, result);
            }
            return result;
        }

        private IDocument CreateSingleDocument(ICoreObject coreObject, ICancellationToken cancellationToken)
        {
            var browsable = coreObject.GetService<IBrowsable>();
            var documentBuilder = new BrowsableDocumentBuilder(browsable);

            documentBuilder.AddAggregatedDocument(
                SearchProviderFactory.CreateAttributeSearchProvider(browsable).GetDocument(cancellationToken));

            AddParameters(documentBuilder, coreObject);

            return documentBuilder.Build();
        }

        private void AddParameters(BrowsableDocumentBuilder documentBuilder, ICoreObject coreObject)
        {
            var fieldFactory = new ParameterFieldFactory();
            // The parameter metadata comes from the subtype-specific service loaded for this
            // object in this working context.
            var metaDataProvider = BasicsExtensions.GetService<IParameterDisplayInfosProvider>((object)coreObject.LoadSubtypeSpecificService(WorkingContext));
            foreach (var parameter in metaDataProvider.GetParameters(coreObject))
            {
                documentBuilder.AddField(fieldFactory.CreateField(parameter));
            }
        }

        public bool TryGetField(IBrowsable browsable, string fieldNameInDocument, out IField field)
        {
            var coreObject = browsable as ICoreObject;
            if (coreObject != null)
            {
                var document = GetDocument(coreObject, null);
                if (document != null)
                {
                    var fields = document.GetSearchRelevantFields(); 
                    // The first field whose name matches exactly is returned. If the document
                    // exists but has no such field, the result is false and the fallback below is
                    // not tried.
                    field = fields.FirstOrDefault(f => f.Name == fieldNameInDocument);
                    return field != null;
                }
            }
            // The fallback is reached only for a non-core-object browsable or a null document.
            return SearchProviderFactory.TryGetField(browsable, fieldNameInDocument, null, out field);
        }

        public IEnumerable<BrowsableTypeDescription> GetBrowsableTypeDescriptions()
        {
            return SupportedTypes.Select(type => new BrowsableTypeDescription(type, true));
        }

        public Version GetDocumentModelVersion()
        {
            return new Version(1, 0, 0);
        }

        string ISearchDataProvider.NavigationAreaId
        {
            get { return "DevicesNavigationArea"; }
        }

        private ISearchDataChangeNotificationService m_SearchDataChangeNotificationService;

        public ISearchDataChangeNotificationService SearchDataChangeNotificationService
        {
            get
            {
                // The service is created on first access. If CorePersistence cannot be loaded, the
                // property returns null and tries again on the next access.
                if (m_SearchDataChangeNotificationService == null)
                {
                    var corePersistence = WorkingContext.LoadDlc<ICorePersistence>("Siemens.Automation.ObjectFrame.CorePersistence");

                    if (corePersistence != null)
                    {
                        var searchDataChangeNotificationServiceFactory =
                           new SearchDataChangeNotificationServiceFactory(corePersistence);

                        var metaInfo = (IMetaInfo) corePersistence.ProjectContext.GetService(typeof (IMetaInfo));
                        // Only the technological data block object type is watched for changes.
                        var interestingObjectTypes = new[]
                        {
                            metaInfo.GetObjectType(TechnologicalDataBlockData.TypeId)
                        };

                        var filters = new ModelChangedNotificationFilters
                        {
                            ObjectCreated = this,
                            ObjectDeleted = this,
                            LinkChanged = this,
                            AttributeChanged = this
                        };

                        m_SearchDataChangeNotificationService =
                            searchDataChangeNotificationServiceFactory.Create(interestingObjectTypes, filters);
                    }
                }
                return m_SearchDataChangeNotificationService;
            }
        }

        bool IObjectCreatedOrDeletedNotificationFilter.MatchesFilter(ICoreObject coreObject)
        {
            var browsable = coreObject as IBrowsable;
            // A match needs an IBrowsable whose type name is one of the supported types. Any match
            // clears the whole cache, not just this object's entry.
            bool result = browsable != null && SupportedTypes.Contains(browsable.GetBrowsableType().TypeName);
            if (result)
            {
                m_SearchDataCache.Clear();
            }
            return result;
        }
        bool ILinkChangedNotificationFilter.MatchesFilter(ICoreObject coreObject, ILinkChange linkChange)
        {
            // Link changes never match, so they never invalidate cached documents.
            return false;
        }
        bool IAttributeChangedNotificationFilter.MatchesFilter(ICoreObject coreObject, 
                                                               IEnumerable<IAttributeChange> changedAttributes)
        {
            // Attribute changes follow the create/delete rule and ignore which attributes changed,
            // so they also clear the cache when they match.
            return ((IObjectCreatedOrDeletedNotificationFilter)this).MatchesFilter(coreObject);
        }
    }

    internal class ParameterFieldFactory
    {
        private readonly SingleValueFieldFactory m_FieldFactory;

        public ParameterFieldFactory()
        {
            m_FieldFactory = new SingleValueFieldFactory();
        }

        internal IField CreateField(IParameterDisplayInfo parameter)
        {
            // Each field is named after the parameter. Its display info uses the parameter's view
            // path and the general text icon, and the lambda ignores its own arguments in favour
            // of the captured parameter.
            return m_FieldFactory.CreateMultiLanguageStringField(
                parameter.Name,
                parameter.CreateMultiLanguageName(),
                (browsable, fieldName) => new FieldDisplayInfo(
                    (MultilingualText) parameter.GetViewPath(),
                    CommonFieldIconFactory.CreateForGeneralTextField()));
        }
    }
}
