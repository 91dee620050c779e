/*
 * Chooses the undo description for adding a new list, based on the list type fixed at
 * construction.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.BusinessLogic.Utilities;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.UserInterface.Utilities
{
	class UndoDescriptions(Types type)
	{
		private readonly Types m_Type = type;
		public MultiLanguageString Description(ICommand command)
		{
			// Server method, write and read lists each map to their own add-list text; any other
			// type returns null.
			return m_Type switch
			{
				Types.ServerMethod => MultiLanguage.Load(() => ClientEditor.AddNewMethodList),
				Types.Write => MultiLanguage.Load(() => ClientEditor.AddNewWriteList),
				Types.Read => MultiLanguage.Load(() => ClientEditor.AddNewReadList),
				_ => null,
			};
		}
	}
}
