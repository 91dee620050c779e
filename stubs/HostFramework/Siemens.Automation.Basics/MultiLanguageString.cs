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
                return manager?.GetString(m_Key) ?? m_Key;
            }
        }

        public override string ToString() => Text;

        /// <summary>A plain text stands for a string given directly.</summary>
        public static implicit operator MultiLanguageString(string text) => text == null ? null : new MultiLanguageString(text);
    }
}
