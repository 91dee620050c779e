// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.Goto
{
    /// <summary>The feature switches of the installation: a feature is on once enabled (none is at the start).</summary>
    public class FeatureSet
    {
        private readonly HashSet<string> m_Enabled = new HashSet<string>(StringComparer.Ordinal);

        public static FeatureSet Current { get; set; } = new FeatureSet();

        public bool IsEnabled(string feature) => feature != null && m_Enabled.Contains(feature);

        public void Enable(string feature) => m_Enabled.Add(feature);

        public void Disable(string feature) => m_Enabled.Remove(feature);
    }
}
