/*
 * A communication partner entry in the wizard list. It is either a concrete target object or a
 * target-less choice such as unspecified, broadcast, multicast or unknown, optionally with its own
 * description. ToString picks the display text from these. Equality and hashing use the target
 * reference and the target type, not the description.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications._Enums;
using System.Text;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes
{
    public sealed class WizardListElementTarget
    {
        internal ICoreObject Target { get; }

        internal bool IsUnspecified { get { return TargetType == WizardControllerTargetType.Unspecific; } }

        internal bool IsBroadcast { get { return TargetType == WizardControllerTargetType.Broadcast; } }

        internal bool IsMulticast { get { return TargetType == WizardControllerTargetType.Multicast; } }

        internal bool IsUnknown { get { return TargetType == WizardControllerTargetType.Unknown; } }

        internal WizardControllerTargetType TargetType { get; }

        private readonly string m_Description;

        /// <summary>
        /// With a null target and only this constructor, TargetType keeps the enum's default value.
        /// </summary>
        public WizardListElementTarget(ICoreObject target)
        {
            Target = target;
            m_Description = null;
            if (Target != null)
            {
                TargetType = WizardControllerTargetType.Specific;
            }
        }

        /// <summary>
        /// The chained constructor first sets Specific for a non-null target; the explicit type
        /// then overrides it.
        /// </summary>
        public WizardListElementTarget(ICoreObject target, WizardControllerTargetType currWizardControllerTargetType)
            : this(target)
        {
            TargetType = currWizardControllerTargetType;
        }

        public WizardListElementTarget(ICoreObject target, string description)
            : this(target)
        {
            m_Description = description;
        }

        public WizardListElementTarget(ICoreObject target,
            WizardControllerTargetType currWizardControllerTargetType,
            string description)
            : this(target)
        {
            // An empty description is not stored, so it stays null from the chained constructor.
            if (!(string.IsNullOrEmpty(description)))
            {
                m_Description = description;
            }
            TargetType = currWizardControllerTargetType;
        }

        public override string ToString()
        {
            // Without a target or a description, the text follows the type, and any type other
            // than Unspecific, Broadcast or Multicast shows Unspecified.
            if (Target == null)
            {
                MultiLanguageString mlDescription = null;

                if (string.IsNullOrEmpty(m_Description))
                {
                    switch (TargetType)
                    {
                        case WizardControllerTargetType.Unspecific:
                            mlDescription =
                                new MultiLanguageString("Unspecified", typeof (Resources.Communications)).ToString();
                            break;

                        case WizardControllerTargetType.Broadcast:
                            mlDescription =
                                new MultiLanguageString("Broadcast", typeof (Resources.Communications)).ToString();
                            break;

                        case WizardControllerTargetType.Multicast:
                            mlDescription =
                                new MultiLanguageString("Multicast", typeof (Resources.Communications)).ToString();
                            break;
                    }
                    if (mlDescription == null)
                    {
                        mlDescription =
                            new MultiLanguageString("Unspecified", typeof (Resources.Communications)).ToString();
                    }
                }
                else
                {
                    // With a description, Unspecific still shows the localized Unspecified text
                    // and Unknown shows the description. Any other type reaches the final return
                    // with no text and gives an empty string.
                    if (IsUnspecified)
                    {
                        return
                            new MultiLanguageString("Unspecified", typeof (Resources.Communications)).ToString();
                    }
                    if (IsUnknown)
                    {
                        if (m_Description.Length == 0)
                        {
                            return
                                new MultiLanguageString("Unspecified", typeof (Resources.Communications)).ToString();
                        }
                        return m_Description;
                    }
                }
                return mlDescription != null ? mlDescription.ToString() : string.Empty;
            }
            // With a target, a given description overrides the name from the target's core
            // attributes; when the target has no such attribute set, the result is an empty
            // string.
            var attrSet = Target.GetAttributeSet(typeof (ICoreAttributes)) as ICoreAttributes;
            if (attrSet != null)
            {
                return m_Description ?? attrSet.Name;
            }
            return string.Empty;
        }

        public override bool Equals(object obj)
        {
            var target = obj as WizardListElementTarget;
            // Targets are compared by reference, and the description takes no part in equality.
            if (target == null || (Target != target.Target))
            {
                return false;
            }
            return TargetType == target.TargetType;
        }

        public override int GetHashCode()
        {
            // Combines the same parts that Equals compares: the target's hash code if there is a
            // target, and the type's hash code, joined as text and hashed again.
            var stb = new StringBuilder();
            if (Target != null)
            {
                stb.Append(Target.GetHashCode());
            }
            stb.Append(TargetType.GetHashCode());
            return stb.ToString().GetHashCode();
        }
    }
}
