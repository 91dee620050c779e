// Part of the stand-in for the host framework.
using System;
using System.Resources;

namespace Siemens.Automation.Basics
{
    /// <summary>A text given directly, or by a resource key read from a resource class.</summary>
    public class MultiLanguageString
    {
        private readonly string m_Text;
        private readonly string m_Key;
        private readonly Type m_ResourceType;

        public MultiLanguageString(string text)
        {
            m_Text = text;
        }

        public MultiLanguageString(string key, Type resourceType)
        {
            m_Key = key;
            m_ResourceType = resourceType;
        }

        /// <summary>A text by resource key, formatted with the arguments.</summary>
        public MultiLanguageString(string key, Type resourceType, params object[] arguments) : this(key, resourceType)
        {
            m_Arguments = arguments;
        }

        private readonly object[] m_Arguments;

        /// <summary>A direct text used as format, filled with the arguments (texts themselves).</summary>
        public MultiLanguageString(string format, params object[] arguments) : this(format)
        {
            m_Arguments = arguments;
        }

        public string Text
        {
            get
            {
                if (m_ResourceType == null)
                {
                    return m_Arguments != null && m_Arguments.Length > 0 && m_Text != null ? string.Format(m_Text, m_Arguments) : m_Text;
                }
                var property = m_ResourceType.GetProperty("ResourceManager",
                    System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                var manager = property?.GetValue(null) as ResourceManager;
                string text = manager?.GetString(m_Key) ?? m_Key;
                return m_Arguments != null && m_Arguments.Length > 0 ? string.Format(text, m_Arguments) : text;
            }
        }

        public override string ToString() => Text;

        public string ToString(System.Globalization.CultureInfo culture) => Text;

        /// <summary>Whether the text can be read (a resource text exists for its key).</summary>
        public bool ForceValidation() => Text != null;

        /// <summary>A direct text is valid when given; a resource text when its resource class holds the key.</summary>
        public bool IsValid
        {
            get
            {
                if (m_ResourceType == null)
                {
                    return m_Text != null;
                }
                var property = m_ResourceType.GetProperty("ResourceManager",
                    System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                var manager = property?.GetValue(null) as ResourceManager;
                try
                {
                    return m_Key != null && manager?.GetString(m_Key) != null;
                }
                catch (MissingManifestResourceException)
                {
                    return false;
                }
            }
        }

        /// <summary>A plain text stands for a string given directly.</summary>
        public static implicit operator MultiLanguageString(string text) => text == null ? null : new MultiLanguageString(text);
    }
}
