/*
 * Describes one editor-open button for the language editor: its position, four state bitmaps, and
 * a caption followed by the related parameter's name. The button relates either to a named
 * parameter or, when no name is given, to the instance DB of the editor environment.
 * GetRelatedObjects offers the cached related object only while IsValid holds. InvokeButtonCommand
 * runs the command whose id was passed in, through the command processor of the view working
 * context, with a technology object as its target.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.TmBase.Spl;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.Step7.LangEditorSupport
{

    internal sealed class EditorOpenCmdInfo : IEditorOpenCmdInfo
    {
        private readonly IWorkingContext m_ViewWorkingContext;
        private readonly int m_Position;
        /// <summary>
        /// Must hold all four DivCtrlIcon keys read by the bitmap getters; a missing key makes the
        /// indexer throw KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<PropertyValueKeys, System.Drawing.Bitmap> m_Icons;
        private readonly MultiLanguageString m_ButtonLabelText; 
        private IEditorOpenCmdRelatedObjectInfo m_RelatedObject;
        private readonly string m_CommandId;
        private readonly IPropertyPageSupport m_EditorSupport;

        /// <summary>
        /// Null means the button belongs to the instance DB rather than to a parameter.
        /// </summary>
        private readonly string m_RelatedParamName;

        public EditorOpenCmdInfo(IWorkingContext viewWorkingContext, 
                                 int position, 
                                 IDictionary<PropertyValueKeys, System.Drawing.Bitmap> iconsByKey,
                                 MultiLanguageString editorOpenCmdCaptionResID, 
                                 string implementingDlcID, 
                                 IPropertyPageSupport langEditorFrame, 
                                 string relatedParamName)
        {
            m_Position = position;
            m_CommandId = implementingDlcID;
            m_EditorSupport = langEditorFrame;
            m_RelatedParamName = relatedParamName;
            
            m_Icons = iconsByKey;
            m_ButtonLabelText = editorOpenCmdCaptionResID;
            m_ViewWorkingContext = viewWorkingContext;
        }

        public string GetButtonAccessibleName()
        {
            return RelatedProcess;
        }

        /// <summary>
        /// This is the third dot-separated segment of the command id, so "A.B.C.D" gives "C"; an id
        /// with fewer than three segments throws IndexOutOfRangeException.
        /// </summary>
        private string RelatedProcess => m_CommandId.Split('.')[2];

        public int GetButtonPosition()
        {
            return m_Position;
        }

        public System.Drawing.Bitmap GetButtonDisabledBitmap()
        {
            return m_Icons[PropertyValueKeys.DivCtrlIcon_Disabled];
        }

        public System.Drawing.Bitmap GetButtonEnabledBitmap()
        {
            return m_Icons[PropertyValueKeys.DivCtrlIcon_Enabled];
        }

        public System.Drawing.Bitmap GetButtonHoveredBitmap()
        {
            return m_Icons[PropertyValueKeys.DivCtrlIcon_Hot];
        }

        public System.Drawing.Bitmap GetButtonPressedBitmap()
        {
            return m_Icons[PropertyValueKeys.DivCtrlIcon_Pressed];
        }

        public MultiLanguageString GetButtonLabelText()
        {
            string relatedName = string.Empty;
            if (m_RelatedParamName != null)
            {
                // Keeps the displayed identifier up to its first dot, so "Axis.Pos" gives "Axis";
                // an unknown ident yields null, which string.Format writes as empty.
                relatedName = m_EditorSupport.GetIdent(m_RelatedParamName)?.Display().Split('.')[0];
            }
            // Caption and name are separated by a space and a tab; with no name the label ends in
            // the tab.
            return string.Format("{0} \t{1}", m_ButtonLabelText, relatedName);
        }

        public MultiLanguageString GetButtonTooltipText()
        {
            return GetButtonLabelText(); // wie LAD/FUP/...
        }

        public MultiLanguageString GetButtonTooltipCascadedText()
        {
            return string.Empty;
        }

        public List<IEditorOpenCmdRelatedObjectInfo> GetRelatedObjects()
        {
            List<IEditorOpenCmdRelatedObjectInfo> buttonRelatedObjects = new List<IEditorOpenCmdRelatedObjectInfo>();
            if (IsValid())
            {
                buttonRelatedObjects.Add(RelatedObject);
            }
            return buttonRelatedObjects;
        }

        private bool IsValid()
        {
            if (m_RelatedParamName == null)
            {                
                // Instance-DB case
                ICoreObject instDb = m_EditorSupport.EnvironmentInstDB;
                // Instance-DB case: valid only when the environment has an instance DB that is not
                // a multi-instance.
                return instDb != null && !TfBlock.IsMultiinstance(instDb);
            }
            var ident = m_EditorSupport.GetIdent(m_RelatedParamName);
            // Parameter case: the ident must exist, be local, and have no message cell attached
            // for that parameter.
            return ident != null
                   && ident.IdentState == Lang.IdentManager.DOLExternal.Ident.IdentStates.EXIST
                   && ident.Scope == OperandScope.LOCAL
                   && m_EditorSupport.GetMessageCell(m_RelatedParamName) == null;
        }

        // related DB data
        private IEditorOpenCmdRelatedObjectInfo RelatedObject => m_RelatedObject ??
                                                                 (m_RelatedObject =
                                                                     new EditorOpenCmdRelatedObjectInfo(
                                                                         m_RelatedParamName ?? "_Instance_DB"));

        public bool CanInvokeButtonCommand(string parameterName, ICoreObject currentRelatedObject)
        {
            // The parameter name is ignored; any non-null technology object can be the command's
            // target.
            return currentRelatedObject != null && currentRelatedObject.IsTO();
        }

        public CommandResult InvokeButtonCommand(ICoreObject currentRelatedObject)
        {
            // Runs the command only for a technology object whose context is an IDlc and only when
            // the command processor loads; Success is returned in every case, including when
            // nothing was executed.
            if (currentRelatedObject != null
                && CanInvokeButtonCommand(null, currentRelatedObject)
                && currentRelatedObject.Context is IDlc)
            {
                var processor = m_ViewWorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
                if (processor != null)
                {
                    // The command id given at construction selects the command, with the related
                    // object as its only argument.
                    var command = processor.CreateCommand(m_CommandId, new[] { currentRelatedObject });
                    processor.Execute(command);
                }
            }

            return new CommandResult(CommandReturnCodes.Success);

        }
    }
}
