/*
 * Supplies the editor framework with a configuration button and a property container, both drawn
 * from the property-page support that SetPropertyPageSupport stores. Until that setter has been
 * called, GetEditorOpenCmdInfos and GetPropertyContainer return null, so the setter must run
 * first.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
   class LanguageEditorSupport : ILanguageEditorSupport
   {
      protected IPropertyPageSupport m_IPropertyPageSupport;

      public LanguageEditorSupport()
      {}

      public List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee)
      {
         if (m_IPropertyPageSupport == null)
         {
            return null;
         }
         // The single entry keeps the environment's working context so that, when pressed, the
         // button can load the command processor and run the open-configuration command.
         return new List<IEditorOpenCmdInfo> { (IEditorOpenCmdInfo)new ModbusEditorOpenCmdInfo(m_IPropertyPageSupport.EnvironmentWorkingContext, "MB_RED_CLIENT.OpenEditorFromPNV.Configuration")};
      }

      public string GetObjectTypeNameForPropertyTab()
      {
         return GetType().FullName;
      }

      public IPropertyContainer GetPropertyContainer()
      {
         if (m_IPropertyPageSupport == null)
         {
            return null;
         }
         // A null target passes through the cast and is caught by the check below.
         IServiceProvider serviceProvider = (IServiceProvider)m_IPropertyPageSupport.EnvironmentTarget;
         if (serviceProvider == null)
         {
            return null;
         }
         IPropertyContainer container = (IPropertyContainer)serviceProvider.GetService(typeof(IPropertyContainer));
         return container;
      }

      public void SetPropertyPageSupport(IPropertyPageSupport theEditor)
      {
         m_IPropertyPageSupport = theEditor;
      }
   }
}
