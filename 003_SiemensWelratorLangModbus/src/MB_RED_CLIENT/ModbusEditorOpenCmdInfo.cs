/*
 * Describes a Configuration button for the block editor and one related object, named
 * _Instance_DB, placed at the button's position. When the button is pressed, InvokeButtonCommand
 * loads the command processor from the stored working context. It then executes the command name
 * given at construction, with the selected object as its only argument. LanguageEditorSupport
 * creates this class with the environment's working context and the MB_RED_CLIENT
 * open-configuration command.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
   using Locale = Siemens.Welrator.Lang.Modbus.Resource;
   class ModbusEditorOpenCmdInfo : IEditorOpenCmdInfo
   {
      string m_ButtonCmd;
      IWorkingContext m_workingcontext;

      public ModbusEditorOpenCmdInfo(IWorkingContext workingcontext, string buttonCMD)
      {
        m_ButtonCmd = buttonCMD;
        m_workingcontext = workingcontext;
      }

      /// <summary>
      /// Allows the button only for a non-null object that is not a TRef, not a multi-instance and
      /// not a code block; any one of these makes it return false.
      /// </summary>
      public bool CanInvokeButtonCommand(string parameterName, ICoreObject currentRelatedObject)
      {
        if (currentRelatedObject != null && (!currentRelatedObject.IsTRef) && !currentRelatedObject.IsCoreMultiInstance() && !currentRelatedObject.IsCoreCodeBlock())
        {
          return true;
        }   
        return false;
      }

      public string GetButtonAccessibleName()
      {
         return "accessibleName";
      }

      /// <summary>
      /// The disabled and enabled states share the same normal icon.
      /// </summary>
      public System.Drawing.Bitmap GetButtonDisabledBitmap()
      {
         return Locale.configurationicon_normal.ToBitmap();
      }

      public System.Drawing.Bitmap GetButtonEnabledBitmap()
      {
         return Locale.configurationicon_normal.ToBitmap();
      }

      public System.Drawing.Bitmap GetButtonHoveredBitmap()
      {
         return Locale.configurationicon_hovered.ToBitmap();
      }

      public MultiLanguageString GetButtonLabelText()
      {
         return "Configuration";
      }

      public int GetButtonPosition()
      {
         return 200;
      }

      public System.Drawing.Bitmap GetButtonPressedBitmap()
      {
         return Locale.configurationicon_pressed.ToBitmap();
      }

      public MultiLanguageString GetButtonTooltipCascadedText()
      {
         return new MultiLanguageString("Configure the MB_RED_CLIENT block");
      }

      public MultiLanguageString GetButtonTooltipText()
      {
         return new MultiLanguageString("Configure the MB_RED_CLIENT block");
      }

      public List<IEditorOpenCmdRelatedObjectInfo> GetRelatedObjects()
      {
         List<IEditorOpenCmdRelatedObjectInfo> relatedObjects = new List<IEditorOpenCmdRelatedObjectInfo>();
         // The related object reuses the button position, 200, so the button and the related
         // object sit at the same menu position.
         IEditorOpenCmdRelatedObjectInfo instDB = (IEditorOpenCmdRelatedObjectInfo)new EditorOpenCmdRelatedObjectInfo(GetButtonPosition(), "_Instance_DB");
         relatedObjects.Add(instDB);
         return relatedObjects;
      }

      public CommandResult InvokeButtonCommand(ICoreObject currentRelatedObject)
      {
        ICommandProcessor cmdProcessor = m_workingcontext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
        if (cmdProcessor == null)
        {
          // A missing command processor ends the call without running anything, yet the call still
          // reports NoError.
          return new CommandResult(CommandReturnCodes.NoError);
        }
        List<ICoreObject> arguments = new List<ICoreObject>();
        arguments.Add(currentRelatedObject);
        ICommand command = cmdProcessor.CreateCommand(m_ButtonCmd, arguments);
        cmdProcessor.Execute(command);
        // After the command has run, the result asks the caller to raise a configuration-changed
        // event.
        return new CommandResult(CommandReturnCodes.NeedToGenerateConfigChangedEvent);
      }
   }
}
