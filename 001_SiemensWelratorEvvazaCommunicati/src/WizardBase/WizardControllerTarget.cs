using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Enums;


namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    /// <summary>
    /// Private Interface to transfer the Wizard Controller Target. There are some four 
    /// options which are controlled by this class. Also the target unspecific is encapsulated in this class, 
    /// so that a null object is never required and therefore checks has not to be done on client side.
    /// 
    /// </summary>
    public class WizardControllerTarget
    {
        private ICoreObject m_Target;
        private WizardControllerTargetType m_TargetType;

        /// <summary>
        /// A target object in case of a specified target, null if not
        /// </summary>
        public ICoreObject Target
        {
            get { return m_Target; }
        }

        /// <summary>
        /// The type of the target (specific, unsepcific, multicast, broadcast)
        /// </summary>
        public WizardControllerTargetType TargetType
        {
            get { return m_TargetType; }
            set { m_TargetType = value; }
        }

        /// <summary>
        /// Default Contructor:
        /// Target = null, Type = Nullable
        /// </summary>
        public WizardControllerTarget()
        {
            m_Target = null;
            m_TargetType = WizardControllerTargetType.Nullable;
        }

        /// <summary>
        /// Constructor pass Target + create target type
        /// </summary>
        /// <param name="target"></param>
        public WizardControllerTarget(ICoreObject target)
        {
            m_Target = target;
            // A null target always becomes Unspecific here, so this constructor never yields
            // Nullable.
            m_TargetType = (target != null) ? WizardControllerTargetType.Specific : WizardControllerTargetType.Unspecific;
        }

        /// <summary>
        /// Controller target constructor which determines the real target type by type of target object and given target type
        /// This contructor overwrite the meaning TargetType = Unspecific is different from null-Target
        /// </summary>
        /// <param name="target"></param>
        /// <param name="listWizardControllerTargetType"></param>
        public WizardControllerTarget(ICoreObject target, WizardControllerTargetType listWizardControllerTargetType)
        {
            // store target
            m_Target = target;

            // determine type
            if (target != null)
                m_TargetType = WizardControllerTargetType.Specific;
            else
            {
                // Only reached for a null target. Unknown is folded into Unspecific, and any other
                // type such as Specific or Nullable falls back to Nullable, so Specific is never
                // kept without an object.
                switch (listWizardControllerTargetType)
                {
                    case WizardControllerTargetType.Unspecific:
                    case WizardControllerTargetType.Unknown:
                        m_TargetType = WizardControllerTargetType.Unspecific;
                        break;

                    case WizardControllerTargetType.Broadcast:
                        m_TargetType = WizardControllerTargetType.Broadcast;
                        break;

                    case WizardControllerTargetType.Multicast:
                        m_TargetType = WizardControllerTargetType.Multicast;
                        break;

                    default:
                        m_TargetType = WizardControllerTargetType.Nullable;
                        break;
                }
            }
        }

        /// <summary>
        /// Create unspecific target
        /// </summary>
        /// <returns></returns>
        internal static WizardControllerTarget CreateUnspecificTarget()
        {
            // Built with the object initializer so the type is set to Unspecific directly, rather
            // than through the constructor logic that would pick Nullable.
            return new WizardControllerTarget { m_Target = null, m_TargetType = WizardControllerTargetType.Unspecific };
        }

        /// <summary>
        /// A <see cref="T:System.Object" /> containing another object whose
        /// state is to be tested for equivalence.
        /// </summary>
        public override bool Equals(object obj)
        {
            var target = obj as WizardControllerTarget;

            if (target != null)
            {
                // Equality rests on hash codes alone. Two targets with the same object are equal
                // whatever their types, and two null targets are equal only by type hash.
                // Unrelated values with colliding hashes also compare equal.
                return GetHashCode().Equals(target.GetHashCode());
            }
            return false;
        }

        /// <summary>
        /// Creates a HashCode for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // The cast to Object forces a reference null check, so an overloaded equality operator
            // on the target type is not used. A null target hashes by its type, so targets of type
            // Broadcast and Multicast stay apart.
            return ((Object)Target) == null ? TargetType.GetHashCode() : Target.GetHashCode();
        }
    }
}
