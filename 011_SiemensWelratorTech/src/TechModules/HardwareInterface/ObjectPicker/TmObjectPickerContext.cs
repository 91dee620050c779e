/*
 * Sets up an object picker that lets a technology object choose a hardware module from the project
 * tree. The tree has one root, the parent of the controller device linked to the core object. It
 * shows the listed hardware-configuration types and TM modules that have a matching child, but
 * only objects that pass ListFilter can be selected. The filters are composable IBrowsingFilter
 * objects: ParentFilter tests a config object's children, and ConfigObjectAttributeFilter tests
 * one attribute with a predicate.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.ObjectPicker;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TechModules.HardwareInterface.ObjectPicker
{
    internal sealed class TmObjectPickerContext : ObjectPickerContext
    {
        private static readonly String[] s_StructElementBrowsableTypes = new[]
        {
            "Siemens.Welrator.HwConfiguration.DomainContext.LocalModules.",
            "Siemens.Welrator.HwConfiguration.DomainContext.DistributedModules.",
            "Siemens.Welrator.HwConfiguration.DomainContext.MasterSystem.",
            "Siemens.Welrator.HwConfiguration.DomainContext.Rack.",
            "Siemens.Welrator.HwConfiguration.DomainContext.Primary."
        };


        public TmObjectPickerContext(ICoreObject coreObject)
            : base(null, s_StructElementBrowsableTypes)
        {
            TreeBrowsingContext = new BrowsingContext("TOCounterChannelPicker", "ObjectPickerScopeTree");
            SetGenericBrowserListViewScopes("ObjectPickerScopeList");

            // The single root comes from the project navigator's hierarchy, so the picker starts
            // one level above the linked device.
            RootObjectCollection = new BrowsableCollection(new[] { GetPrimaryObject(coreObject) });

            // Stripping the "DB.TO.TM." prefix leaves a name to find inside SUPPORTED_TO_TYPE. For
            // subtype DB.TO.TM.X the pattern is ",?X,?". Both commas are optional, so any
            // attribute value containing X matches.
            var subtypeRegex = new Regex($",?{coreObject.GetSubtype().Replace("DB.TO.TM.", "")},?");
            ListFilter = new OrFilter(new BrowsingTypeFilter("Siemens.Welrator.HwConfiguration.DomainContext.Rack."),
                new ConfigObjectAttributeFilter<String>("SUPPORTED_TO_TYPE[0]", subtypeRegex.IsMatch));

            // The tree filter is wider than ListFilter. A module whose subtype starts with one of
            // the two TM prefixes stays visible only if one of its children passes ListFilter, so
            // the user can reach the selectable entries through it.
            Filter = new OrFilter(
                new BrowsingTypeFilter(s_StructElementBrowsableTypes),
                new AndFilter(new ConfigObjectAttributeFilter<String>("Subtype",
                        subtype => subtype.StartsWith("S71500.TM.") || subtype.StartsWith("ET200SP.TM.")),
                    new ParentFilter(ListFilter)));

            NewOptions = null;
        }

        public override bool IsSelectable(object selectedObject)
        {
            // Non-browsable objects are rejected, and containers that are shown only for
            // navigation fail ListFilter, so they cannot be picked.
            return selectedObject is IBrowsable browsable && ListFilter.MatchesFilter(browsable);
        }

        private static object GetPrimaryObject(ICoreObject coreObject)
        {
            // The browser is initialized and given its view scope before GetParent, so the parent
            // is resolved in the project navigator's full-mode view.
            var browser = (IGenericBrowser)((IDlc)coreObject.Context).WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.GenericBrowser");
            browser.InitBrowser("ProjectNavigator");
            browser.DefineViewScope("ProjectNavigatorFullMode");

            var device = coreObject.GetLinkedObject(Automation.DomainModel.ControllerTargetData.Target);
            return browser.GetParent(device as IBrowsable);
        }
    }

    internal abstract class AbstractBrowsingFilter : IBrowsingFilter
    {
        /// <summary>
        /// Each instance gets its own id, so a Clone is a new instance with a different FilterId.
        /// </summary>
        private readonly Guid m_Guid = Guid.NewGuid();

        public abstract bool MatchesFilter(IBrowsable browsable);

        public Guid FilterId => m_Guid;

        public abstract IBrowsingFilter Clone();

        public virtual object GetExpressionTree(IExpressionTreeGenerator treeGenerator)
        {
            // No expression tree is offered, so matching relies on MatchesFilter alone.
            return null;
        }
    }

    internal class ParentFilter : AbstractBrowsingFilter
    {
        private readonly IBrowsingFilter m_ChildFilter;

        public ParentFilter(IBrowsingFilter childFilter)
        {
            m_ChildFilter = childFilter;
        }

        public override bool MatchesFilter(IBrowsable browsable)
        {
            if (browsable.TryGetConfigBase(out var configBase))
            {
                // Returns true if at least one linked child passes the child filter. An object
                // without children yields false.
                return ((IConfigObject)configBase).LinkAccess.GetLinkedObjects("Children").Cast<IConfigObject>().Any(child => m_ChildFilter.MatchesFilter(child.ConfigObject.CoreObject as IBrowsable));
            }
            return false;
        }

        public override IBrowsingFilter Clone()
        {
            return new ParentFilter(m_ChildFilter);
        }
    }

    internal class ConfigObjectAttributeFilter<T> : AbstractBrowsingFilter
    {
        private readonly String m_AttributeName;
        private readonly Func<T, Boolean> m_AttributeCheck;

        public ConfigObjectAttributeFilter(String attributeName, Func<T, Boolean> attributeCheck)
        {
            m_AttributeName = attributeName;
            m_AttributeCheck = attributeCheck;
        }

        public override bool MatchesFilter(IBrowsable browsable)
        {
            // A browsable without a config object never matches.
            if (browsable.TryGetConfigBase(out var configBase))
            {
                var attributes = ((IConfigObject)configBase).AttributeAccess;
                var accessCode = new AttributeAccessCode();
                var attribute = attributes.GetAnyAttribute<T>(m_AttributeName, accessCode);
                // The predicate runs only after a successful read, so a missing or unreadable
                // attribute means no match.
                return accessCode.IsOkay && m_AttributeCheck(attribute);
            }
            return false;
        }

        public override IBrowsingFilter Clone()
        {
            return new ConfigObjectAttributeFilter<T>(m_AttributeName, m_AttributeCheck);
        }
    }
}
