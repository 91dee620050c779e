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

        /// <summary>A resource string with arguments put into its placeholders.</summary>
        public MultiLanguageString(string key, Type resourceType, params object[] arguments)
            : this(key, resourceType)
        {
            m_Arguments = arguments;
        }

        /// <summary>A resource string of another assembly, named by its file and resource type.</summary>
        public MultiLanguageString(string key, string assemblyFileName, string resourceTypeName)
        {
            m_Key = key;
            m_Text = key;
            m_AssemblyFileName = assemblyFileName;
            m_ResourceTypeName = resourceTypeName;
        }

        private readonly object[] m_Arguments;
        private readonly string m_AssemblyFileName;
        private readonly string m_ResourceTypeName;

        /// <summary>The resource key (or the text when there is none).</summary>
        public string ResourceId => m_Key ?? m_Text;

        public static implicit operator MultiLanguageString(string text) => new MultiLanguageString(text);

        public string Text
        {
            get
            {
                if (m_ResourceType == null)
                {
                    return m_Text;
                }
                var property = m_ResourceType.GetProperty("ResourceManager",
                    System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                var manager = property?.GetValue(null) as ResourceManager;
                string text = manager?.GetString(m_Key) ?? m_Key;
                return m_Arguments != null && m_Arguments.Length > 0 ? string.Format(System.Globalization.CultureInfo.InvariantCulture, text, m_Arguments) : text;
            }
        }

        public override string ToString() => Text;
    }
}
