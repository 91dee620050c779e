/*
 * Supplies tooltip content for one property from its display info, with T as the resource type for
 * localized names. The short text is the localized display name, or the raw property name when no
 * display name id exists. The cascaded text is fetched from online help on every read, and each
 * read also refreshes ImageStreams. Style turns cascaded info on only for a positive help id.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.OnlineHelp;
using Siemens.Welrator.Tech.Base.Model;
using System.Collections.Generic;
using System.IO;

namespace Siemens.Welrator.Tech.TechModules.DataBinding
{
    internal class LazyToolTipServiceProvider<T> : IToolTipServiceProvider
    {
        public LazyToolTipServiceProvider(IRawPropertyDisplayInfo propertyInfo)
        {
            this.m_PropertyInfo = propertyInfo;
        }

        public MultiLanguageString MultiLanguageToolTipText
        {
            get
            {
                if (this.m_PropertyInfo.DisplayNameId == null)
                {
                    return (MultiLanguageString)this.m_PropertyInfo.Name;
                }
                else
                {
                    // The id is looked up in the resources of T, so T must be the type whose
                    // resources hold the display names.
                    return new MultiLanguageString(this.m_PropertyInfo.DisplayNameId, typeof(T));
                }
            }

            set
            {
                // The text is derived from the property info, so assigning it is rejected.
                throw new System.NotSupportedException();
            }
        }

        public MultiLanguageString MultiLanguageCascadedInfo
        {
            get
            {
                using (Siemens.Automation.OnlineHelp.ITipInfoProvider resolver = Siemens.Automation.OnlineHelp.TipInfoProviderFactory.Create())
                {
                    string tooltipTxt;
                    // For help file "a" and help id 12 the uri is "oh-hlp:a/12".
                    string uri = string.Format(@"oh-hlp:{0}/{1}", this.m_PropertyInfo.HelpFileName, this.m_PropertyInfo.HelpId);
                    Dictionary<string, Stream> imageStreams;
                    resolver.Resolve(uri, (object[])null, out tooltipTxt, out imageStreams);
                    // ImageStreams holds the images of the most recently resolved help text, so
                    // read this property before reading ImageStreams.
                    this.ImageStreams = imageStreams;
                    return new MultiLanguageString(tooltipTxt);
                }
            }

            set { throw new System.NotSupportedException(); }
        }

        public Dictionary<string, Stream> ImageStreams { get; set; }

        public int ToolTipWidth { get; set; }

        public ToolTipStyle Style
        {
            get
            {
                // For example, help id 0 gives DefaultAll and help id 1 gives WithCascadedInfo.
                return (this.m_PropertyInfo.HelpId > 0) ? ToolTipStyle.WithCascadedInfo : ToolTipStyle.DefaultAll;
            }
        }

        private readonly IRawPropertyDisplayInfo m_PropertyInfo;
    }
}
