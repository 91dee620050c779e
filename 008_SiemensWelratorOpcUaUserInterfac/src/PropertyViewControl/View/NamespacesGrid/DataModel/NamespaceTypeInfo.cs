using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.DataModel
{
    /// <summary>
    /// Type info for the browsable objects; T supplies only the type name.
    /// </summary>
    class NamespaceTypeInfo<T> : IBrowsableTypeInfo
    {
        private readonly string m_AttributeName;
        private readonly ImageResource m_Icon;

        public NamespaceTypeInfo(string attributeName, ImageResource icon)
        {
            m_AttributeName = attributeName;
            m_Icon = icon;
        }

        /// <summary>
        /// No base types; the empty array means the type has none.
        /// </summary>
        public IBrowsableTypeInfo[] GetBaseTypes() { return new IBrowsableTypeInfo[0]; }

        /// <summary>
        /// Retrieves the column name which provides directly the name of the browsable object.
        /// </summary>
        /// <returns>Returns the name of the column which provides part of the name for the collection.
        /// </returns>
        public string GetNameOfNameAttribute() { return m_AttributeName; }

        /// <summary>
        /// The same text is returned for singular and plural.
        /// </summary>
        public MultiLanguageString GetLocalizedTypeName(bool plural)
        { return new MultiLanguageString((string)TypeName); }

        /// <summary>
        /// Attribute names are shown as given, with no translation.
        /// </summary>
        public MultiLanguageString GetLocalizedAttributeName(string attributeName)
        { return new MultiLanguageString(attributeName); }

        public ImageResource GetIcon() { return m_Icon; }

        public string TypeName {get { return typeof(T).FullName; } }
    }
}
