/*
 * Decides whether the axis editor may open for a command. CanOpen refuses when the command carries
 * no core object, and otherwise defers to the base class. OnCanOpenEditor refuses when the
 * object's target is not a classic PLC, after showing a modal message that names the object. For a
 * classic PLC it defers to the base class.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.Tech.Framework.Common;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Tech.EasyMotionControl
{
    public class EditorStarter : Framework.Editor.EditorStarter
    {
        protected override bool OnCanOpenEditor(ICommand command)
        {
            var commandObject = command.GetFirstCommandObject<ICoreObject>();

            if (!IsToSupportedByCurrentPlc(commandObject))
            {
                var feedbackService = (IFeedbackService)WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService");
                var context = feedbackService.CreateFeedbackContext(string.Empty);
                context.TitleMultiLanguageString = new MultiLanguageString("AxisTitleOpenTechEditor", typeof(FeedbacRessources));
                // The object's name is the only argument passed with the message.
                var messageCellParameters = new MessageCellParameters(null, new object[] { commandObject.GetName() });
                // The message box is modal, and the method returns false right after it, so the
                // editor does not open.
                context.Log("TechFuncEMCFeedback", "FEEDBACK_ID_NO_START_ON_THIS_CPU", DisplayStrategy.ModalMessageBox, messageCellParameters);

                return false;
            }

            return base.OnCanOpenEditor(command);
        }

        protected override bool CanOpen(ICommand command)
        {
            // A command without a core object has nothing to edit, so the method refuses before
            // the base check runs.
            var coreObject = Util.GetCoreObjectFromCmd(command);
            if (coreObject == null)
            {
                return false;
            }
            return base.CanOpen(command);
        }

        /// <summary>
        /// Support start EM-Editor on classic PLC
        /// </summary>
        /// <param name="toCoreObj"> coreObj of the technology data block</param>
        /// <returns>Boolean to indicate support</returns>
        private static bool IsToSupportedByCurrentPlc(ICoreObject toCoreObj)
        {
            // Support is decided by the target of the technology data block, and only a classic
            // PLC target returns true.
            return toCoreObj.GetTarget().IsClassicPLC();
        }
    }
}
