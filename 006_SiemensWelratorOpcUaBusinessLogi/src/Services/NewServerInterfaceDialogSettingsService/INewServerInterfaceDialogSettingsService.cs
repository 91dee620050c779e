/*
 * Declares a settings contract that saves and restores new server interface dialog data, plus a
 * check on whether initialization can proceed.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.DataBinding.NewServerInterfaceDialog;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NewServerInterfaceDialogSettingsService
{
	public interface INewServerInterfaceDialogSettingsService
	{
		bool CanInitialize();

		void RestoreDialogData(INewServerInterfaceDialogData dialogData);

		void SaveDialogData(INewServerInterfaceDialogData dialogData);
	}
}
