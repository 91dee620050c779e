using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework.SPL;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
   using Locale = Siemens.Welrator.Lang.Modbus.Resource;
   /// <summary>
   /// The main service provider for ModbusMasterTCP
   /// </summary> 
   class MainServiceProvider : AbstractIECPLBlockCompiler, 
                               IBusinessLogicObjectFactory,
                               IServiceProvider,
                               IAddNewTOSupport
   {
      #region AbstractCompiler implementation

      protected override string FeedbackServiceId { get { return "ModbusTCP"; } }
      protected override string ErrorMessageId { get { return "FEEDBACK_ID_TFP_COMPILE_ERROR"; } }
      protected override string WarningMessageId { get { return "FEEDBACK_ID_TFP_COMPILE_WARNING"; } }
      #endregion

      #region IObjectFactory Implementation

      public Siemens.Automation.ObjectFrame.BusinessLogic.IBusinessLogicObject CreateBusinessLogicObject(Siemens.Automation.ObjectFrame.ICoreObject coreObject, int serviceCookie)
      {
         return new ModbusDomainClass(coreObject); // Create BusinessLogic object
      }
      #endregion

      #region IServiceProvider Members

      /// <summary>
      /// IAddNewTOSupport, IServiceProvider and IBusinessLogicObjectFactory return this instance;
      /// any other type gives null.
      /// </summary>
      public object GetService(Type serviceType)
   {
      if (serviceType == typeof(IAddNewTOSupport))
      {
         return this;
      }

      if (serviceType == typeof(ILanguageEditorSupport))
      {
         // A new editor support object on each request, with no property page support until the
         // caller sets it.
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

      return null;
   }

   #endregion
    
    #region IAddNewTOSupport Members

      /// <summary>
      /// The TOType is the text which you can see in the add new TO popup window
      /// </summary>
      public string GetTOType(IFilterElement selectedItem)
      {
         return Locale.AddNewToTypeMB_RED_CLIENT;
      }


      /// <summary>
      /// The TOTypeIcon is the icon which you will see in the add new TO popup window on the left side of the text
      /// </summary>
      public System.Drawing.Icon GetTOTypeIcon(IFilterElement selectedItem)
      {
         return Locale.ICO_ModbusSmall;
      }

      /// <summary>
      /// The LongDescription is the text which you will see  at the bottom of the popup window
      /// </summary>
      public string GetTOLongDescription(IFilterElement selectedItem)
      {
         return Locale.AddNewLongDescriptionMB_RED_CLIENT;
      }


      /// <summary>
      /// The Add new TO button will be only inabled when this method return LCSFilterResults.Valid
      /// </summary>
      public LCSFilterResults IsTOFeatureAvailable(ICoreObject targetController, IFilterElement selectedItem)
      {
         // Always valid, so the add button is enabled for every controller and selection.
         return LCSFilterResults.Valid;
      }

      public void OpenEditor(NameObjectCollection arguments)
      {
         // The cast throws if the loaded object is not an ICommandProcessor; only a null result
         // reaches the check below.
         var oCommandProcessor = (ICommandProcessor)WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor");

         if (oCommandProcessor == null)
            return;

         // Without a "TechnologicalObject" entry the editor is not opened and nothing is reported.
         if (arguments == null || arguments["TechnologicalObject"] == null)
            return;

         ICoreObject tCoreObject = (ICoreObject)arguments["TechnologicalObject"];
         ICommand newCommand = oCommandProcessor.CreateCommand("MB_RED_CLIENT.OpenEditorFromPNV.Configuration", new[] { tCoreObject });
         oCommandProcessor.Execute(newCommand);
      }
      #endregion
   }
}
