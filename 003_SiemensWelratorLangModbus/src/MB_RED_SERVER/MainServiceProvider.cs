/*
 * Acts as the MB_RED_SERVER block compiler and service entry point. GetService answers interface
 * queries, mostly with this same instance, and new business-logic objects are created as
 * ModbusDomainClass. Fixed resources describe the add-new entry. OpenEditor loads the command
 * processor through the working context and issues the Configuration open command for the
 * technological object passed in the arguments.
 */
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.Basics;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using BlockLogic = Siemens.Welrator.PlcLanguages.BlockLogic;
using System.Drawing;

using Siemens.Welrator.Tech.Framework.SPL;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
  using Locale = Siemens.Welrator.Lang.Modbus.Resource;

  // TH-2061: Derived from AbstractIECPLBlockCompiler
  internal class MainServiceProvider : AbstractIECPLBlockCompiler, IBusinessLogicObjectFactory, IServiceProvider, IAddNewTOSupport
  {
    /// <summary>
    /// These feedback service and message ids match those of TechnologyObjectCompiler.
    /// </summary>
    protected override string FeedbackServiceId
    {
      get
      {
        return "ModbusTCP";
      }
    }

    protected override string ErrorMessageId
    {
      get
      {
        return "FEEDBACK_ID_TFP_COMPILE_ERROR";
      }
    }

    protected override string WarningMessageId
    {
      get
      {
        return "FEEDBACK_ID_TFP_COMPILE_WARNING";
      }
    }

    public IBusinessLogicObject CreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie)
    {
      return new ModbusDomainClass(coreObject);
    }

    public object GetService(Type serviceType)
    {
      if (serviceType == typeof(IAddNewTOSupport))
      {
        return this;
      }

      if (serviceType == typeof(ILanguageEditorSupport))
      {
        // A new LanguageEditorSupport is created on every request, so page support must be set on
        // the returned instance before it yields anything.
        return new LanguageEditorSupport();
      }

      if (serviceType == typeof(IServiceProvider))
      {
        return this;
      }

      if (serviceType == typeof(IBusinessLogicObjectFactory))
      {
        return this;
      }

      // Any other service type gives null.
      return null;
    }

    public string GetTOLongDescription(IFilterElement selectedItem)
    {
      return Locale.AddNewLongDescriptionMB_RED_SERVER;
    }

    public string GetTOType(IFilterElement selectedItem)
    {
      return Locale.AddNewToTypeMB_RED_SERVER;
    }

    public System.Drawing.Icon GetTOTypeIcon(IFilterElement selectedItem)
    {
      return Locale.ICO_ModbusSmall;
    }

    public PlcLanguages.BlockLogic.LCSFilterResults IsTOFeatureAvailable(ICoreObject targetController, IFilterElement selectedItem)
    {
      // Reported available for every controller and selection.
      return PlcLanguages.BlockLogic.LCSFilterResults.Available;
    }

    public void OpenEditor(NameObjectCollection arguments)
    {
      // Direct cast: a loaded object of another type throws here instead of reaching the null
      // check.
      ICommandProcessor commandProcessor = (ICommandProcessor)this.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor");
      if (commandProcessor == null)
      {
        return;
      }

      // Returns quietly when the arguments or their TechnologicalObject entry are missing.
      if (arguments == null || arguments["TechnologicalObject"] == null)
      {
        return;
      }

      ICoreObject currentRelatedObject = (ICoreObject)arguments["TechnologicalObject"];
      // Same command name that LanguageEditorSupport hands to ModbusEditorOpenCmdInfo, so both
      // paths run the same editor command.
      ICommand command = commandProcessor.CreateCommand("MB_RED_SERVER.OpenEditorFromPNV.Configuration", new ICoreObject[] { currentRelatedObject });
      commandProcessor.Execute(command);
    }
  }
}
