/*
 * Holds a menu position and a parameter name fixed at construction and hands them back unchanged
 * to the editor framework.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
   class EditorOpenCmdRelatedObjectInfo : IEditorOpenCmdRelatedObjectInfo
   {
      int m_Position;
      string m_InstanceDB;

      public EditorOpenCmdRelatedObjectInfo(int position, string instanceDB)
      {
         m_Position = position;
         m_InstanceDB = instanceDB;
      }

      public string GetParamName()
      {
         return m_InstanceDB;
      }

      public int GetMenuItemPosition()
      {
         return m_Position;
      }

      /// <summary>
      /// No label or help entry is supplied; both of these getters return null.
      /// </summary>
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
