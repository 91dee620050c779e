using System;
using System.Text.RegularExpressions;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Tech.Base.Model;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    /// <summary>
    /// Hardware config property raw info for tooltip
    /// </summary>
    class HwPropertyToolTipRawInfo : IRawPropertyDisplayInfo
    {
        /// <summary>
        /// Invoked on every property read, so each access sees the attribute buffer current at that
        /// moment rather than one captured at construction.
        /// </summary>
        private readonly Func<IAttributeAccess> m_AttributeAccessSelector;

        private readonly string m_PropertyName;

        /// <summary>
        /// Public Consrutctor
        /// </summary>
        /// <param name="attributeAccessSelector">The delegate to get Hw attribute buffer</param>
        /// <param name="propertyName">name of the property that need to get tooltip information</param>
        public HwPropertyToolTipRawInfo(Func<IAttributeAccess> attributeAccessSelector, string propertyName)
        {
            m_AttributeAccessSelector = attributeAccessSelector;
            m_PropertyName = propertyName;
        }

        /// <summary>
        /// The raw Name of the object, e.g. displayed in browse files
        /// </summary>
        public string Name
        {
            get { return m_AttributeAccessSelector().GetGenericAttribute<string>(m_PropertyName, "LABEL"); }
        }

        /// <summary>
        /// The identifier for language resource deliver display name for UI.
        /// </summary>
        public string DisplayNameId
        {
            get { return null; }
        }

        /// <summary>
        /// The help Identifier
        /// </summary>
        public int HelpId
        {
            get
            {
                int helpId;
                string helpfileName;
                if (TryGetHelpInfo(out helpId, out helpfileName))
                    return helpId;
                // Also reached when the HELP attribute is missing or has no digits; -1 marks no
                // help id.
                return -1;
            }
        }

        /// <summary>
        /// The help file name
        /// </summary>
        public string HelpFileName
        {
            get
            {
                int helpId;
                string helpFileName;
                // The result is ignored on purpose; an empty file group from an id-only HELP value
                // falls through to the type-level HelpFile attribute.
                TryGetHelpInfo(out helpId, out helpFileName);
                if (!string.IsNullOrEmpty(helpFileName))
                    return helpFileName;
                ITypeAttributeInfo helpFileAttributeInfo = m_AttributeAccessSelector().GetTypeAttribute("HelpFile");
                if (helpFileAttributeInfo == null) //"CTHWC" is the default value if it is not defined in the xml.
                    return "CTHWC";
                return helpFileAttributeInfo.Value;
            }
        }

        private bool TryGetHelpInfo(out int helpId, out string helpFileName)
        {
            // Both outputs are set first so every early return leaves defined values.
            helpId = -1;
            helpFileName = null;
            string helpInfoString = m_AttributeAccessSelector().GetGenericAttribute<string>(m_PropertyName, "HELP");
            if (string.IsNullOrEmpty(helpInfoString))
                return false;

            // The file prefix is optional, so "ABC#123" yields file "ABC" and id 123, while "123"
            // yields id 123 and an empty file group.
            Match m = Regex.Match(helpInfoString, @"((?<helpFile>\w+)#)?(?<helpId>\d+)");
            if (m.Success)
            {
                helpFileName = m.Groups["helpFile"].Value;
                // The id group holds only digits, but a value too large for int fails the parse
                // and makes this return false.
                return int.TryParse(m.Groups["helpId"].Value, out helpId);
            }
            return false;
        }
    }
}
