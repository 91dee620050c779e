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
        private readonly object[] m_Arguments;

        public MultiLanguageString(string text)
        {
            m_Text = text;
        }

        /// <summary>A text given directly, formatted with the arguments (which may be multi-language strings themselves).</summary>
        public MultiLanguageString(string text, params object[] arguments)
        {
            m_Text = arguments != null && arguments.Length > 0 ? string.Format(text, arguments) : text;
        }

        public MultiLanguageString(string key, Type resourceType)
        {
            m_Key = key;
            m_ResourceType = resourceType;
        }

        public MultiLanguageString(string key, Type resourceType, params object[] arguments)
            : this(key, resourceType)
        {
            m_Arguments = arguments;
        }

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
                return m_Arguments != null && m_Arguments.Length > 0 ? string.Format(text, m_Arguments) : text;
            }
        }

        /// <summary>The resource key of a text read from resources; null for a text given directly.</summary>
        public string ResourceId => m_Key;

        /// <summary>True when the text is given directly or its resource class holds the key.</summary>
        public bool ForceValidation()
        {
            if (m_ResourceType == null)
            {
                return m_Text != null;
            }
            var property = m_ResourceType.GetProperty("ResourceManager",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            var manager = property?.GetValue(null) as ResourceManager;
            return manager?.GetString(m_Key) != null;
        }

        public string ToString(System.Globalization.CultureInfo culture)
        {
            if (m_ResourceType == null)
            {
                return m_Text;
            }
            var property = m_ResourceType.GetProperty("ResourceManager",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            var manager = property?.GetValue(null) as ResourceManager;
            string text = manager?.GetString(m_Key, culture) ?? m_Key;
            return m_Arguments != null && m_Arguments.Length > 0 ? string.Format(culture, text, m_Arguments) : text;
        }

        public static implicit operator MultiLanguageString(string text) => text == null ? null : new MultiLanguageString(text);

        /// <summary>A text read by key from the resources of another assembly (its resource base name given).</summary>
        public MultiLanguageString(string key, string assemblyName, string resourceBaseName, params object[] arguments)
        {
            m_Key = key;
            m_Arguments = arguments;
            m_Text = key;
            try
            {
                var manager = new ResourceManager(resourceBaseName, System.Reflection.Assembly.Load(assemblyName));
                m_Text = manager.GetString(key) ?? key;
            }
            catch (Exception e) when (e is System.IO.IOException || e is MissingManifestResourceException || e is BadImageFormatException)
            {
                m_Text = key;
            }
            if (arguments != null && arguments.Length > 0)
            {
                m_Text = string.Format(m_Text, arguments);
            }
        }

        public override string ToString() => Text;

        /// <summary>Joins two texts, each read in the current language, as a string joins a text and a string.</summary>
        public static string operator +(MultiLanguageString left, MultiLanguageString right) => left?.Text + right?.Text;

        /// <summary>A text followed by the text of a multi-language string.</summary>
        public static string operator +(string first, MultiLanguageString second)
        {
            return first + second?.Text;
        }

        /// <summary>The text of a multi-language string followed by a text.</summary>
        public static string operator +(MultiLanguageString first, string second)
        {
            return first?.Text + second;
        }

        public static explicit operator string(MultiLanguageString text) => text?.Text;

        /// <summary>A resource string of another assembly, named by its file and resource type.</summary>
        public MultiLanguageString(string key, string assemblyFileName, string resourceTypeName)
        {
            m_Key = key;
            m_Text = key;
            m_AssemblyFileName = assemblyFileName;
            m_ResourceTypeName = resourceTypeName;
        }

        private readonly string m_AssemblyFileName;

        private readonly string m_ResourceTypeName;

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
    }
}
