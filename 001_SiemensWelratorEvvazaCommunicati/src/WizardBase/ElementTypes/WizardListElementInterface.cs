/*
 * One entry in the wizard's interface list. It is either a valid interface with a node and
 * description, or a placeholder with localized text for no interface or an invalid interface id.
 * ToString gives the display text; equality and hashing are built from the node, the description
 * and the cluster-IP flag.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.Evvaza.Communications._Enums;
using System;
using System.Text;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes
{
    public sealed class WizardListElementInterface
    {
        internal ICoreObject Node { get; }

        internal WizardInterfaceStatusType Status
        {
            get { return m_InterfaceStatus; }
        }

        internal string Description { get; }

        internal NamedValueMamber NamedDescription { get; }

        internal bool UseClusterIp { get; set; }

        private readonly string m_AccName;

        private readonly WizardInterfaceStatusType m_InterfaceStatus;

        private static readonly MultiLanguageString InterfaceDisplayNone =
            new MultiLanguageString("PP_Interface_NoInterface", typeof(Resources.Communications));

        private static readonly MultiLanguageString InterfaceDisplayInvalidId =
            new MultiLanguageString("PP_Interface_InvalidInterfaceId", typeof(Resources.Communications));

        /// <summary>
        /// Placeholder constructor. Valid is rejected because a valid entry needs a node; None and
        /// InvalidId get localized text that serves as both name and description.
        /// </summary>
        internal WizardListElementInterface(WizardInterfaceStatusType interfaceStatus)
        {
            string accName;
            switch (interfaceStatus)
            {
                case WizardInterfaceStatusType.Valid:
                    throw new InvalidOperationException("Valid interface must also have a node.");
                case WizardInterfaceStatusType.None:
                    accName = InterfaceDisplayNone.ToString();
                    break;
                case WizardInterfaceStatusType.InvalidId:
                    accName = InterfaceDisplayInvalidId.ToString();
                    break;
                default:
                    throw new InvalidOperationException("Unhandled interface status type.");
            }

            Node = null;
            m_AccName = accName;
            Description = accName;
            m_InterfaceStatus = interfaceStatus;
        }

        internal WizardListElementInterface(ICoreObject node, object description, bool useClusterIp = false)
        {
            if (node == null)
            {
                throw new InvalidOperationException("Node cannot be null.");
            }

            Node = node;
            m_InterfaceStatus = WizardInterfaceStatusType.Valid;

            // A NamedValueMamber description supplies only the display name and leaves Description
            // null. Any other object is turned into text for both the name and the description.
            NamedDescription = description as NamedValueMamber;
            if (NamedDescription == null)
            {
                Description = description.ToString();
                m_AccName = description.ToString();
            }
            else
            {
                m_AccName = NamedDescription.Name;
            }
            UseClusterIp = useClusterIp;
        }

        public override string ToString()
        {
            // Falls back to Description only when the display name is empty.
            if (m_AccName.Length == 0 && Description != null)
            {
                return Description;
            }
            return m_AccName;
        }

        /// <summary>
        /// Equality compares hash codes only. Two entries match when node, non-empty description
        /// and cluster flag give the same combined hash, and the other object need not be of this
        /// type.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && Equals(GetHashCode(), obj.GetHashCode());
        }

        public override int GetHashCode()
        {
            // Appends the hash codes of the parts as text and hashes that string. Example: no
            // node, no description and UseClusterIp false give the string "0". UseClusterIp has a
            // setter, so changing it changes the hash.
            var stb = new StringBuilder();
            if (Node != null)
            {
                stb.Append(Node.GetHashCode());
            }
            if (!(string.IsNullOrEmpty(Description)))
            {
                stb.Append(Description.GetHashCode());
            }
            stb.Append(UseClusterIp.GetHashCode());
            return stb.ToString().GetHashCode();
        }
    }
}
