/*
 * Builds the editor-open buttons for a language editor. LanguageEditorSupport picks the related
 * parameter names from the callee's type GUID and creates three EditorOpenCmdInfo entries that all
 * share one IPropertyPageSupport. Each EditorOpenCmdInfo takes its label, menu items and bitmaps
 * from that support and from the image resources. When the related object qualifies, it runs its
 * command id through the command processor. EditorOpenCmdRelatedObjectInfo holds one menu entry
 * for each valid parameter name. SetPropertyPageSupport must be called before
 * GetEditorOpenCmdInfos or GetObjectTypeNameForPropertyTab, because both read the stored support.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Lang.Model;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.TmBase.Utilities;
using ImageResource = Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources.ImageResource;

namespace Siemens.Welrator.Tech.EasyMotionControl.Tfp.LanguageEditorSupport
{
   /// <summary>
   /// The implementation of <see cref="IEditorOpenCmdInfo"/> of this Tfp.
   /// </summary>
   internal sealed class EditorOpenCmdInfo : IEditorOpenCmdInfo
   {
      readonly int m_Position;
      readonly string m_IconName;
      readonly MultiLanguageString m_ButtonLabelText;
      readonly string m_CommandId;
      readonly IPropertyPageSupport m_EditorSupport;
      /// <summary>
      /// A null or empty entry stands for the editor's own instance rather than a named parameter;
      /// IsValid handles that case separately.
      /// </summary>
      private readonly IEnumerable<string> m_RelatedParamNames;


      public EditorOpenCmdInfo(int position, string iconName, MultiLanguageString buttonLabelText, string commandId, IPropertyPageSupport editorSupport, IEnumerable<string> relatedParamNames)
      {
         m_Position = position;
         m_IconName = iconName;
         m_CommandId = commandId;
         m_EditorSupport = editorSupport;
         m_RelatedParamNames = relatedParamNames;
         m_ButtonLabelText = buttonLabelText;
      }

      /// <summary>
      /// Read through the support on every call, so it reflects the support's current environment
      /// when the command processor is loaded.
      /// </summary>
      private IWorkingContext ViewWorkingContext { get { return m_EditorSupport.EnvironmentWorkingContext; } }

      public string GetButtonAccessibleName()
      {
         return RelatedProcess;
      }

      private string RelatedProcess
      {
         // Takes the segment after the last dot. For example,
         // "EasyMotionControl.OpenEditorFromPNV.Commissioning" gives "Commissioning", which is
         // also the button's accessible name.
         get { return m_CommandId.Split('.').Last(); }
      }

      public int GetButtonPosition()
      {
         return m_Position;
      }

      public Bitmap GetButtonDisabledBitmap()
      {
         return CreateButtonBitmap("Disabled");
      }

      public Bitmap GetButtonEnabledBitmap()
      {
         return CreateButtonBitmap("Normal");
      }

      public Bitmap GetButtonHoveredBitmap()
      {
         return CreateButtonBitmap("Hovered");
      }

      public Bitmap GetButtonPressedBitmap()
      {
         return CreateButtonBitmap("Pressed");
      }

      public MultiLanguageString GetButtonLabelText()
      {
         // The instance name is appended only when exactly one related name is valid. With both
         // "Master" and "Slave" valid the suffix is empty, so the label is the caption followed by
         // a space and a tab. string.Format prints a null name as empty.
         var connectedInstance = m_RelatedParamNames.Count(IsValid) == 1 ? GetConnectedInstanceName(m_RelatedParamNames.First(IsValid)) : string.Empty;
         return (MultiLanguageString)string.Format("{0} \t{1}", m_ButtonLabelText, connectedInstance);
      }

      private string GetConnectedInstanceName(string propertyName)
      {
         var ident = GetIdent(propertyName);
         // Yields null when the ident is missing or its display text is blank.
         var display = ident != null ? ident.Display() : null;
         if (!string.IsNullOrWhiteSpace(display))
         {
            // Keeps the text before the first dot, so "Axis_1.Foo.Bar" becomes "Axis_1".
            return display.Split(new[] { '.' }, 2).First();
         }
         return null;
      }

      /// <summary>
      /// Get the ident of a group.
      /// </summary>
      private IIdent GetIdent(string propertyName)
      {
         return m_EditorSupport.GetIdent(propertyName);
      }

      public MultiLanguageString GetButtonTooltipText()
      {
         // The tooltip reuses the label, so it carries the same instance suffix.
         return GetButtonLabelText();
      }

      public MultiLanguageString GetButtonTooltipCascadedText()
      {
         return (MultiLanguageString)string.Empty;
      }

      public List<IEditorOpenCmdRelatedObjectInfo> GetRelatedObjects()
      {
         // Positions are indexes among the valid names only, so skipped names leave no gaps. If
         // "Master" is invalid, "Slave" gets position 0. The label may be null when the ident has
         // no display text.
         var relatedItems = m_RelatedParamNames.Where(IsValid).Select((n, i) => new EditorOpenCmdRelatedObjectInfo(n, i, GetConnectedInstanceName(n))).Cast<IEditorOpenCmdRelatedObjectInfo>();
         return relatedItems.ToList();
      }


      private bool IsValid(string propertyName)
      {
         // An empty name means the editor itself, which counts as valid only if an instance DB
         // exists and is not a multi-instance.
         if (string.IsNullOrEmpty(propertyName))
         {
            // check self
            var instDb = m_EditorSupport.EnvironmentInstDB;
            return instDb != null && !instDb.IsMultiinstance();
         }

         // A named parameter is valid only if its ident is available, has instance scope and has
         // no message cell attached.
         var ident = GetIdent(propertyName);
         // Check if the project is compiled and the variable is available first. Otherwise the system is not able to find it... 
         // ... and it is not possible to open the editor without the group letter.
         return ident != null && ident.IdentState == IdentStates.Availability && ident.Scope == OperandScope.Instance &&
                m_EditorSupport.GetMessageCell(propertyName) == null;
      }

      public bool CanInvokeButtonCommand(string parameterName, ICoreObject currentRelatedObject)
      {
         // The parameter name is ignored; only the related object decides.
         return currentRelatedObject != null && currentRelatedObject.IsTO();
      }

      public CommandResult InvokeButtonCommand(ICoreObject currentRelatedObject)
      {
         // Also requires the object's context to be an IDlc. The method returns Ok even when
         // nothing was executed or no command processor was found.
         if (currentRelatedObject != null && CanInvokeButtonCommand(null, currentRelatedObject) && (currentRelatedObject.Context is IDlc))
         {
            var commandProcessor = ViewWorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
            if (commandProcessor != null)
            {
               // The command runs with the related object as its only target.
               var myCommand = commandProcessor.CreateCommand(m_CommandId, new[] { currentRelatedObject });
               commandProcessor.Execute(myCommand);
            }
         }
         return new CommandResult(CommandReturnCodes.Ok);
      }

      /// <summary>
      /// Creates a Bitmap out of a Icon resource.
      /// </summary>
      /// <param name="iconType">Type of the icon to create
      /// (Normal, Disabled, Hovered or Pressed)</param>
      /// <remarks>
      /// Rule for icon names:
      /// &lt;Name of Icon&gt;_&lt;iconType&gt;, eg. PNViewIcon_Normal
      /// </remarks>
      /// <returns>Created Bitmap</returns>
      private Bitmap CreateButtonBitmap(string iconType)
      {
         // The resource name joins the icon name and the state, so "Configuration" with "Hovered"
         // looks up "Configuration_Hovered". A new bitmap is created on every call.
         object resource = ImageResource.ResourceManager.GetObject(m_IconName + "_" + iconType, ImageResource.Culture);

         if (resource == null)
         {
            return null;
         }

         // Returns null when the resource exists but is not an Icon.
         return resource.As<Icon>() == null ? null : resource.As<Icon>().ToBitmap();
      }
   }

   /// <summary>
   /// The implementation of <see cref="IEditorOpenCmdRelatedObjectInfo"/> of this Tfp.
   /// </summary>
   internal sealed class EditorOpenCmdRelatedObjectInfo : IEditorOpenCmdRelatedObjectInfo
   {
      private readonly string m_ParamName;
      private readonly int m_Position;
      private readonly string m_Label;

      /// <summary>
      /// Position and label come from GetRelatedObjects; the label may be null.
      /// </summary>
      public EditorOpenCmdRelatedObjectInfo(string paramName, int position, string label)
      {
         m_ParamName = paramName;
         m_Position = position;
         m_Label = label;
      }

      public string GetParamName()
      {
         return m_ParamName;
      }

      public int GetMenuItemPosition()
      {
         return m_Position;
      }

      public MultiLanguageString GetMenuItemLabel()
      {
         return (MultiLanguageString)m_Label;
      }

      public MultiLanguageString GetMenuItemHelpEntry()
      {
         // Menu items carry no help entry.
         return null;
      }
   }

   /// <summary>
   /// Implementation of <see cref="ILanguageEditorSupport"/> for Tfp.EasyMotionControl.
   /// </summary>
   class LanguageEditorSupport : ILanguageEditorSupport
   {
      private IPropertyPageSupport m_PropertyPageSupport;

      public void SetPropertyPageSupport(IPropertyPageSupport theEditor)
      {
         m_PropertyPageSupport = theEditor;
      }

      public IPropertyContainer GetPropertyContainer()
      {
         return new PropertyContainer();
      }

      public string GetObjectTypeNameForPropertyTab()
      {
         // Returns null when there is no instance DB.
         ICoreObject callee = m_PropertyPageSupport.EnvironmentInstDB;
         return callee != null ? callee.GetSubtype() : null;
      }

      public List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee)
      {
         var typeGuid = GetTypeGuid(callee);
         // If neither attribute set yields a GUID, no buttons are offered.
         if (!typeGuid.HasValue)
         {
            return new List<IEditorOpenCmdInfo>();
         }

         // One specific type GUID gets two related parameters, "Master" and "Slave"; every other
         // type gets "Axis". All three buttons share this array.
         var relatedParamNames = typeGuid.Equals(Guid.Parse("BDC937B8-0C87-4944-8A62-F7566DAA0930")) ? new[] { "Master", "Slave" } : new[] { "Axis" };

         // The positions 100, 200 and 300 order the buttons. The icon names serve as prefixes for
         // the bitmap resource lookups in CreateButtonBitmap.
         return new List<IEditorOpenCmdInfo>
         {
            new EditorOpenCmdInfo(100, "Configuration",
               new MultiLanguageString("ConfigurationShortCaption", typeof(EditorResource)),
               "EasyMotionControl.OpenEditorFromPNV.Configuration", m_PropertyPageSupport, relatedParamNames),
            new EditorOpenCmdInfo(200, "Commissioning",
               new MultiLanguageString("CommissioningShortCaption", typeof(EditorResource)),
               "EasyMotionControl.OpenEditorFromPNV.Commissioning", m_PropertyPageSupport, relatedParamNames),
            new EditorOpenCmdInfo(300, "Diagnostic",
                new MultiLanguageString("DiagnosticShortCaption", typeof(EditorResource)),
               "EasyMotionControl.OpenEditorFromPNV.Diagnostics", m_PropertyPageSupport, relatedParamNames)
         };
      }

      private static Guid? GetTypeGuid(ICoreObject callee)
      {
         // Prefers the library object id from IGenericInterfaceData. Without that set it falls
         // back to the type object id, and returns null if that set is also absent.
         var generalIntfData = callee.TryGetAttributeSet(typeof(IGenericInterfaceData), false) as IGenericInterfaceData;
         if (generalIntfData == null)
         {
            var tfAttr = callee.TryGetAttributeSet(typeof(ICoreTypeObjectAttributes), false) as ICoreTypeObjectAttributes;
            return tfAttr == null ? (Guid?)null : tfAttr.TypeObjectId;
         }

         return generalIntfData.LibraryObjId;
      }
   }
}
