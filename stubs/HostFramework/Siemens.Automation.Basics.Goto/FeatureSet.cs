// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System;

namespace Siemens.Automation.Basics.Goto
{
    public class FeatureSet
    {
        public static FeatureSet Current { get; set; } = new FeatureSet();

        private readonly HashSet<string> m_Enabled = new HashSet<string>(StringComparer.Ordinal);

        public bool IsEnabled(string feature) => feature != null && m_Enabled.Contains(feature);

        public void Enable(string feature) => m_Enabled.Add(feature);

        public void Disable(string feature) => m_Enabled.Remove(feature);
    }
}
