/*
 * Abstract base for the node information types, holding the attributes every node kind shares:
 * browse name, id, node class, write mask and lists of localized display names and descriptions.
 * Each subclass sets NodeClass in its constructor and supplies its own type text for display.
 */
using Siemens.Welrator.OpcUa.Base.Builder;
using Siemens.Welrator.OpcUa.Base.Types;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaInformation
{
    internal abstract class UaNodeInformation : IUaNodeInformation
    {
        public abstract string DisplayTypeString();

        public string BrowseName { get; set; }

        public List<LocalizedText> Descriptions { get; set; } = new List<LocalizedText>();

        public List<LocalizedText> DisplayNames { get; set; } = new List<LocalizedText>();

        /// <summary>
        /// Appends rather than replaces, so a name added twice appears twice. A null locale is
        /// passed on to LocalizedText as it is.
        /// </summary>
        public void AddDisplayName(string name, string locale = null)
        {
            DisplayNames.Add(new LocalizedText(locale, name));
        }

        public void AddDescription(string description, string locale = null)
        {
            Descriptions.Add(new LocalizedText(locale, description));
        }

        public NodeId Id { get; set; }

        public BuilderDefines.UaNodeClass NodeClass { get; protected set; }

        public UaNode.WriteMaskT WriteMask { get; set; }

        /// <summary>
        /// Matching is case-insensitive. For "ARRAY[0..9] of Real", "] of " is found at index 10
        /// and the text from index 15, "Real", is kept. A string without the prefix, or without "]
        /// of " after it, comes back unchanged.
        /// </summary>
        protected string RemoveArrayInfo(string strType)
        {
            if (strType.StartsWith("ARRAY[", System.StringComparison.InvariantCultureIgnoreCase))
            {
                var indexStart = strType.IndexOf("] of ", System.StringComparison.InvariantCultureIgnoreCase);
                if (indexStart > 0)
                {
                    strType = strType.Substring(indexStart + "] of ".Length);
                }
            }

            return strType;
        }
    }
}
