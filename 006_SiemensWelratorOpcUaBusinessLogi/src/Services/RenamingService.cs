/*
 * Renames core objects through the name service and tells it whether the requested name looks
 * generated. The constructor loads the localized default names for read, write and method lists
 * once. A requested name that starts with any of them, ignoring case, is passed to the name
 * service as generated. RenameListAndHandler also copies the name the core object ends up with
 * into the list handler.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
	using Siemens.Automation.ObjectFrame;
	using Siemens.Automation.ObjectFrame.Extensions;
	using Siemens.Automation.ObjectFrame.Meta;
	using Siemens.Automation.ObjectFrame.NameService;
	using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
	using Siemens.Welrator.OpcUa.BusinessLogic.Utilities;
	using System;
	using System.Globalization;

    /// <inheritdoc />
    internal class RenamingService : IRenamingService
    {
        /// <summary>
        /// May be null; renaming then does nothing, but RenameListAndHandler still copies the core
        /// object's current name to the handler.
        /// </summary>
        private readonly INameService m_NameService;
        private readonly string m_StandardNameReadList;
        private readonly string m_StandardNameWriteList;
        private readonly string m_StandardNameMethodList;

        public RenamingService(INameService nameService)
        {
            m_NameService = nameService;
            m_StandardNameReadList = MultiLanguage.Load(()=>Siemens.Welrator.OpcUa.Resources.BLCommands.OpcUa_ReadListName).ToString(CultureInfo.InvariantCulture);
            m_StandardNameWriteList = MultiLanguage.Load(()=>Siemens.Welrator.OpcUa.Resources.BLCommands.OpcUa_WriteListName).ToString(CultureInfo.InvariantCulture);
            m_StandardNameMethodList = MultiLanguage.Load(()=>Siemens.Welrator.OpcUa.Resources.BLCommands.OpcUa_MethodListName).ToString(CultureInfo.InvariantCulture);
            // Cut space per default at the end

            m_StandardNameReadList = m_StandardNameReadList.Substring(0, m_StandardNameReadList.Length - 1);
            m_StandardNameWriteList = m_StandardNameWriteList.Substring(0, m_StandardNameWriteList.Length - 1);
            m_StandardNameMethodList = m_StandardNameMethodList.Substring(0, m_StandardNameMethodList.Length - 1);
        }

        #region IRenamingService Members
        /// <summary>
        /// A null object or an empty name is ignored silently; the name is neither trimmed nor
        /// validated here.
        /// </summary>
        void IRenamingService.Rename(ICoreObject coreObject, string name)
        {
            if (coreObject == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            RenameCoreObject(coreObject, name);
        }

        void IRenamingService.RenameListAndHandler(ICoreObject coreObject, IInterfaceListHandler handler, string name)
        {
            if (coreObject == null)
            {
                return;
            }

            if (handler == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            RenameCoreObject(coreObject, name);
            // Reads the name back from the core object instead of reusing the argument, so the
            // handler shows what SetUniqueValue actually stored.
            handler.Name = coreObject.GetName();
        }

        #endregion

        #region Private methods
        private void RenameCoreObject(ICoreObject coreObject, string name)
        {
            // The Name attribute comes from the attribute set registered under ICoreAttributes'
            // full type name; if that set is missing, null attribute info is passed on.
            var coreAttributes = coreObject.Context.Meta.GetAttributeSet(typeof(ICoreAttributes).FullName);
            var nameAttributeInfo = coreAttributes?.Attributes["Name"];
            var isGeneratedName = IsGeneratedName(name);

            m_NameService?.SetUniqueValue(coreObject, nameAttributeInfo, name, isGeneratedName);
        }

        /// <summary>
        /// Case-insensitive prefix test under the invariant culture. Each prefix has lost its last
        /// character, so if a default name is "T " then both "T" and "t3" count as generated.
        /// </summary>
        private bool IsGeneratedName(string name)
        {
            return name.StartsWith(m_StandardNameReadList, true, CultureInfo.InvariantCulture) ||
                   name.StartsWith(m_StandardNameWriteList, true, CultureInfo.InvariantCulture) ||
                   name.StartsWith(m_StandardNameMethodList, true, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
