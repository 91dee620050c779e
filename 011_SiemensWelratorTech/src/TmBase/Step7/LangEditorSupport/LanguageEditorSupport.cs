/*
 * Supplies a language editor with its property container, the object type name for its property
 * tab and the commands that open its companion editors. LanguageEditorSupport takes the working
 * context and an optional related parameter name at construction and receives the property page
 * support later through SetPropertyPageSupport. That support object is queried for the property
 * tab and is also passed into each open command. EditorOpenCmdRelatedObjectInfo only carries a
 * parameter name; its menu position is 0 and its label and help entry are null.
 */
using System.Collections.Generic;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.TechModules.DataBinding;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Welrator.Tech.TmBase.Utilities;
using IPropertyContainer = Siemens.Automation.Basics.DataBinding.IPropertyContainer;
using Siemens.Automation.ObjectFrame;
using PropertyContainer = Siemens.Welrator.Tech.TechModules.DataBinding.PropertyContainer;

namespace Siemens.Welrator.Tech.TmBase.Step7.LangEditorSupport
{
   internal sealed class EditorOpenCmdRelatedObjectInfo : IEditorOpenCmdRelatedObjectInfo
   {
      private readonly string m_ParamName;
      public EditorOpenCmdRelatedObjectInfo(string paramName)
      {
         m_ParamName = paramName;
      }

      public string GetParamName()
      {
         return m_ParamName;
      }

      /// <summary>
      /// Always position 0, with null label and help entries below.
      /// </summary>
      public int GetMenuItemPosition()
      {
         return 0;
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

   internal class LanguageEditorSupport : ILanguageEditorSupport
   {
      readonly IWorkingContext m_WorkingContext;
      readonly string m_RelatedParamName;
      /// <summary>
      /// Null until SetPropertyPageSupport is called; GetObjectTypeNameForPropertyTab dereferences
      /// it, so that call must come first.
      /// </summary>
      IPropertyPageSupport m_PropertyPageSupport;


      public LanguageEditorSupport(IWorkingContext workingContext, string relatedParamName = null)
      {
         m_WorkingContext = workingContext;
         m_RelatedParamName = relatedParamName;
      }

      public void SetPropertyPageSupport(IPropertyPageSupport theEditor)
      {
         m_PropertyPageSupport = theEditor;
      }

      public IPropertyContainer GetPropertyContainer()
      {
         // Returns a new, empty container on each call; nothing from this object is placed in it.
         return new PropertyContainer();
      }

      public string GetObjectTypeNameForPropertyTab()
      {
         // Without an environment instance DB there is no subtype to report, so null is returned.
         if (m_PropertyPageSupport.EnvironmentInstDB == null)
         {
            return null;
         }

         return m_PropertyPageSupport.EnvironmentInstDB.GetSubtype();
      }

      /// <summary>
      /// The callee argument is not used. Each call builds three commands with 100, 200 and 300 as
      /// their second argument and new bitmaps for the four icon states. Each command gets the
      /// property page support and related parameter name current at that moment, so a list built
      /// before SetPropertyPageSupport keeps a null frame.
      /// </summary>
      public List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee)
      {
         return new List<IEditorOpenCmdInfo>()
         {
            new EditorOpenCmdInfo(m_WorkingContext, 100,
               iconsByKey: new Dictionary<PropertyValueKeys, Bitmap>()
               {
                  {PropertyValueKeys.NormalIcon, CommonResource.ICO_SPL_Configuration_Normal.ToBitmap()},
                  {PropertyValueKeys.HoverIcon, CommonResource.ICO_SPL_Configuration_Hovered.ToBitmap()},
                  {PropertyValueKeys.SelectedIcon, CommonResource.ICO_SPL_Configuration_Pressed.ToBitmap()},
                  {PropertyValueKeys.InvalidIcon, CommonResource.ICO_SPL_Configuration_Disabled.ToBitmap()}
               },
               editorOpenCmdCaptionResID: new MultiLanguageString(nameof(CommonResource.Text_Configuration), typeof(CommonResource)),
               implementingDlcID: "Tech.Editor.Configuration.Open",
               langEditorFrame: m_PropertyPageSupport,
               relatedParamName: m_RelatedParamName
            ),
            new EditorOpenCmdInfo(m_WorkingContext, 200,
               iconsByKey: new Dictionary<PropertyValueKeys, Bitmap>()
               {
                  {PropertyValueKeys.NormalIcon, CommonResource.ICO_SPL_Commissioning_Normal.ToBitmap()},
                  {PropertyValueKeys.HoverIcon, CommonResource.ICO_SPL_Commissioning_Hovered.ToBitmap()},
                  {PropertyValueKeys.SelectedIcon, CommonResource.ICO_SPL_Commissioning_Pressed.ToBitmap()},
                  {PropertyValueKeys.InvalidIcon, CommonResource.ICO_SPL_Commissioning_Disabled.ToBitmap()}
               },
               editorOpenCmdCaptionResID: new MultiLanguageString(nameof(CommonResource.Text_Commissioning), typeof(CommonResource)),
               implementingDlcID: "Tech.Editor.Commissioning.Open",
               langEditorFrame: m_PropertyPageSupport,
               relatedParamName: m_RelatedParamName
            ),
            new EditorOpenCmdInfo(m_WorkingContext, 300,
               iconsByKey: new Dictionary<PropertyValueKeys, Bitmap>()
               {
                  {PropertyValueKeys.NormalIcon, CommonResource.ICO_SPL_Diagnostic_Normal.ToBitmap()},
                  {PropertyValueKeys.HoverIcon, CommonResource.ICO_SPL_Diagnostic_Hovered.ToBitmap()},
                  {PropertyValueKeys.SelectedIcon, CommonResource.ICO_SPL_Diagnostic_Pressed.ToBitmap()},
                  {PropertyValueKeys.InvalidIcon, CommonResource.ICO_SPL_Diagnostic_Disabled.ToBitmap()}
               },
               editorOpenCmdCaptionResID: new MultiLanguageString(nameof(CommonResource.Text_Diagnostics), typeof(CommonResource)),
               implementingDlcID: "Tech.Editor.Diagnostics.Open",
               langEditorFrame: m_PropertyPageSupport,
               relatedParamName: m_RelatedParamName
            )
         };
      }
   }
}
