// Part of the stand-in for the host framework.
using System.Linq;
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>A text attribute in several languages, with a default text.</summary>
    public class CoreTextAttribute
    {
        private readonly Dictionary<string, string> m_Texts = new Dictionary<string, string>();

        public string DefaultText { get; set; }

        public string this[string language]
        {
            get { return language != null && m_Texts.TryGetValue(language, out string text) ? text : DefaultText; }
            set { m_Texts[language] = value; }
        }

        public string this[System.Globalization.CultureInfo culture]
        {
            get { return this[culture?.Name]; }
            set { this[culture?.Name] = value; }
        }

        public override string ToString() => DefaultText;
        /// <summary>The text category the texts belong to (full name).</summary>
        public string Category { get; private set; }

        /// <summary>A new empty text attribute of the given category.</summary>
        public static CoreTextAttribute CreateInstance(ICoreContext context, string category) => new CoreTextAttribute { Category = category };

        /// <summary>The category used for texts of the given object: the attribute's own.</summary>
        public string GetCategory(ICoreObject coreObject) => Category;

        public void UseCategory(string category) => Category = category;

        /// <summary>The cultures the attribute holds a text in.</summary>
        public System.Globalization.CultureInfo[] GetAllCultures() => m_Texts.Keys.Where(k => k != null).Select(System.Globalization.CultureInfo.GetCultureInfo).ToArray();
    }
}
