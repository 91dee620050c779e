/*
 * Describes the Configuration button that opens the MB_RED_SERVER editor. Its bitmaps, label,
 * tooltip and position come from fixed values and resources. Invoking the button sends the stored
 * command name, with the related object as its only parameter, through the command processor. The
 * constructor fixes the working context and command name, and every call shares them.
 */
using System.Collections.Generic;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
  using Locale = Siemens.Welrator.Lang.Modbus.Resource;
  
  internal class ModbusEditorOpenCmdInfo : IEditorOpenCmdInfo
  {
    public ModbusEditorOpenCmdInfo(IWorkingContext workingcontext, string buttonCMD)
    {
      this.m_ButtonCmd = buttonCMD;
      this.m_workingcontext = workingcontext;
    }

    /// <summary>
    /// Allows the command only for a non-null object that is not a TRef, not a multi-instance and
    /// not a code block. Any one of those conditions gives false.
    /// </summary>
    public bool CanInvokeButtonCommand(string parameterName, ICoreObject currentRelatedObject)
    {
      if (currentRelatedObject != null && !currentRelatedObject.IsTRef && !Util.IsCoreMultiInstance(currentRelatedObject)
          && !Util.IsCoreCodeBlock(currentRelatedObject))
      {
        return true;
      }
      return false;
    }

    public string GetButtonAccessibleName()
    {
      return "Configuration";
    }

    /// <summary>
    /// The disabled and enabled states use the same normal icon.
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

    /// <summary>
    /// Position 200 is also passed to the related-object entry built by GetRelatedObjects.
    /// </summary>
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
      return new MultiLanguageString("Configure the MB_RED_SERVER block");
    }

    public MultiLanguageString GetButtonTooltipText()
    {
      return new MultiLanguageString("Configure the MB_RED_SERVER block");
    }

    public List<IEditorOpenCmdRelatedObjectInfo> GetRelatedObjects()
    {
      List<IEditorOpenCmdRelatedObjectInfo> list = new List<IEditorOpenCmdRelatedObjectInfo>();
      // Each call builds a fresh one-element list that pairs position 200 with the "_Instance_DB"
      // parameter name.
      IEditorOpenCmdRelatedObjectInfo editorOpenCmdRelatedObjectInfo = new EditorOpenCmdRelatedObjectInfo(this.GetButtonPosition(), "_Instance_DB");
      list.Add(editorOpenCmdRelatedObjectInfo);
      return list;
    }

    public CommandResult InvokeButtonCommand(Siemens.Automation.ObjectFrame.ICoreObject currentRelatedObject)
    {
      // The as cast means a missing or mistyped processor yields UnspecifiedError rather than an
      // exception.
      ICommandProcessor commandProcessor = this.m_workingcontext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
      if (commandProcessor == null)
      {
        return new CommandResult(CommandReturnCodes.UnspecifiedError);
      }

      List<ICoreObject> CoreObjectList = new List<ICoreObject>();
      // add parameter for the command
      CoreObjectList.Add(currentRelatedObject);
      ICommand command = commandProcessor.CreateCommand(this.m_ButtonCmd, CoreObjectList);
      commandProcessor.Execute(command);

      // Normal is returned as soon as Execute returns, and nothing from that call is checked.
      return new Siemens.Automation.CommonServices.CommandResult(CommandReturnCodes.Normal);
    }

    /// <summary>
    /// Command name created on each invoke, set once by the constructor.
    /// </summary>
    private string m_ButtonCmd;
    /// <summary>
    /// Context used only to load the command processor at invoke time.
    /// </summary>
    private IWorkingContext m_workingcontext;
  }
}
