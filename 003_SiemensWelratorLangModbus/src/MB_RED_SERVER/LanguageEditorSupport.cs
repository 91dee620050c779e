/*
 * Gives MB_RED_SERVER editor support once SetPropertyPageSupport has stored a page-support object.
 * With it, the class builds the Configuration open-command entry and finds the property container
 * through the page's environment target. Until that call, both lookups return null.
 */
using System;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

using Siemens.Automation.CommonServices;

using System.Collections.Generic;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
  internal class LanguageEditorSupport : ILanguageEditorSupport
  {
    protected IPropertyPageSupport m_IPropertyPageSupport;

    public LanguageEditorSupport()
    {

    }

    /// <summary>
    /// Builds one ModbusEditorOpenCmdInfo bound to the page's working context, with the same
    /// command name that MainServiceProvider.OpenEditor creates.
    /// </summary>
    public List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee)
    {
      if (this.m_IPropertyPageSupport == null)
      {
        return null;
      }
      return new List<IEditorOpenCmdInfo> { new ModbusEditorOpenCmdInfo(this.m_IPropertyPageSupport.EnvironmentWorkingContext, "MB_RED_SERVER.OpenEditorFromPNV.Configuration") };
    }

    public string GetObjectTypeNameForPropertyTab()
    {
      return this.GetType().FullName;
    }

    public IPropertyContainer GetPropertyContainer()
    {
      if (this.m_IPropertyPageSupport == null)
      {
        return null;
      }
      // The cast throws if the target is not an IServiceProvider. A null target passes the cast
      // and is caught below.
      System.IServiceProvider editingTarget = (System.IServiceProvider)this.m_IPropertyPageSupport.EnvironmentTarget;
      if (editingTarget == null)
      {
        return null;
      }
      return (IPropertyContainer)editingTarget.GetService(typeof(IPropertyContainer));
    }

    public void SetPropertyPageSupport(IPropertyPageSupport theEditor)
    {
      this.m_IPropertyPageSupport = theEditor;
    }
  }
}
