/*
 * A local storage entry in the wizard list. It stands for an existing block, or for a new block
 * still to be created, optionally with a user-chosen name. A null core object marks the entry as
 * new.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes
{
    public class WizardListElementStorage : IWizardListElementStorage
    {
        public ICoreObject CoreObject { get; }

        public string Name
        {
            get { return ToString(); }
        }

        public virtual bool IsNew
        {
            get { return CoreObject == null; }
        }

        public bool HasUserDefinedName
        {
            get { return string.IsNullOrEmpty(m_Name) == false; }
        }

        private readonly string m_Name;

        private readonly MultiLanguageString m_MlNewString =
            new MultiLanguageString("STORAGE_NEW_DB", typeof(Resources.Communications)).ToString();

        public WizardListElementStorage(ICoreObject coreObject)
        {
            CoreObject = coreObject;
        }

        /// <summary>
        /// A name equal to the localized new-DB text is not stored, so such an entry has no
        /// user-defined name. Example: "MyDb" is stored, and HasUserDefinedName becomes true.
        /// </summary>
        public WizardListElementStorage(string name)
        {
            if (!m_MlNewString.Equals(name))
            {
                m_Name = name;
            }

            CoreObject = null;
        }

        public WizardListElementStorage(IWizardListElementStorage elementStorage)
        {
            // The argument must be a WizardListElementStorage, otherwise this cast throws
            // InvalidCastException.
            var listElementStorage = (WizardListElementStorage) elementStorage;
            m_Name = listElementStorage.m_Name;
            CoreObject = listElementStorage.CoreObject;
        }

        /// <summary>
        /// Existing blocks show their own name; new entries show the user's name or the localized
        /// new-DB text.
        /// </summary>
        public override string ToString()
        {
            if (CoreObject == null)
            {
                return m_Name == null ? m_MlNewString.ToString() : m_Name;
            }

            return CoreObject.GetName();
        }
    }
}
