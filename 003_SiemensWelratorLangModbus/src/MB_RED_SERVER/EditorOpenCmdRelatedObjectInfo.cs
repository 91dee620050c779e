/*
 * Stores a menu position and a parameter name given at construction and returns them through the
 * related-object interface. The label and help entry always come back null.
 */
using Siemens.Automation.Basics;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
  internal class EditorOpenCmdRelatedObjectInfo : IEditorOpenCmdRelatedObjectInfo
  {
    
    private int m_Position;
    private string m_InstanceDB;

    public EditorOpenCmdRelatedObjectInfo(int position, string instanceDB)
    {
      this.m_Position = position;
      this.m_InstanceDB = instanceDB;
    }

    /// <summary>
    /// Returns the instance-DB string given to the constructor. ModbusEditorOpenCmdInfo passes
    /// "_Instance_DB" here.
    /// </summary>
    public string GetParamName()
    {
      return this.m_InstanceDB;
    }

    public int GetMenuItemPosition()
    {
      return this.m_Position;
    }

    public MultiLanguageString GetMenuItemLabel()
    {
      return null;
    }

    public MultiLanguageString GetMenuItemHelpEntry()
    {
      return null;
    }
  }
}
