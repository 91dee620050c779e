/*
 * Provides the toolbar button data that lets a language editor open a related object through a
 * command. EditorOpenCmdInfo reports one related-object entry per button, named "_Instance_DB" and
 * placed at the subclass's button position. When invoked, it sends its configured command id to
 * the command processor with that object as the command object. Subclasses supply the position,
 * bitmaps and texts. LanguageEditorSupport keeps the property page support that the editor hands
 * in and resolves the property container through it, and subclasses list the button infos for a
 * callee.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Tech.PIDClassic.FB.LanguageEditorSupport
{
	/// <summary>
	/// Container class providing info about instance to be created/handled for connection when clicking on the respective button.
	/// </summary>
    internal class EditorOpenCmdRelatedObjectInfo : IEditorOpenCmdRelatedObjectInfo
	{
	    /// <summary>
	    /// Menu position of the button this entry belongs to, returned unchanged by
	    /// GetMenuItemPosition.
	    /// </summary>
	    private int m_Position;
        /// <summary>
        /// Returned as the parameter name, so the parameter name is whatever string the creator
        /// passes in.
        /// </summary>
        private string m_InstanceDB;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="position">Position index of button.</param>
        public EditorOpenCmdRelatedObjectInfo(int position, string instanceDB)
		{
            m_Position = position;
            m_InstanceDB = instanceDB;
		}
		
		/// <summary>
		/// <see cref="IEditorOpenCmdRelatedObjectInfo.GetParamName"/>
		/// </summary>
		public string GetParamName()
		{
            return m_InstanceDB;
		}

		/// <summary>
		/// <see cref="IEditorOpenCmdRelatedObjectInfo.GetMenuItemPosition"/>
		/// </summary>
		public int GetMenuItemPosition()
		{
			return m_Position;
		}

		/// <summary>
		/// <see cref="IEditorOpenCmdRelatedObjectInfo.GetMenuItemLabel"/>
		/// </summary>
		public MultiLanguageString GetMenuItemLabel()
		{
			// No label is supplied, so the caller receives null.
			return null;
		}

		/// <summary>
		/// <see cref="IEditorOpenCmdRelatedObjectInfo.GetMenuItemHelpEntry"/>
		/// </summary>
		public MultiLanguageString GetMenuItemHelpEntry()
		{
			return null;
		}
	}

    /// <summary>
    /// Provides information about command to be invoked when clicking on open cmd button.
    /// </summary>
    internal abstract class EditorOpenCmdInfo : IEditorOpenCmdInfo
    {
        /// <summary>
        /// Used on each invoke or check to load the command processor, so the processor is not
        /// cached here.
        /// </summary>
        private IWorkingContext m_WorkingContext;
        /// <summary>
        /// Command id sent to the command processor when the button is pressed; fixed at
        /// construction.
        /// </summary>
        private string m_ButtonCmd;

        protected EditorOpenCmdInfo(IWorkingContext workingContext, String buttonCmd)
        {
            m_WorkingContext = workingContext;
            m_ButtonCmd = buttonCmd;
        }

        /// <summary>
        /// <see cref="IEditorOpenCmdInfo.GetRelatedObjects"/>
        /// </summary>
        List<IEditorOpenCmdRelatedObjectInfo> IEditorOpenCmdInfo.GetRelatedObjects()
        {
            // Always exactly one entry, whose position comes from the subclass's GetButtonPosition
            // and whose parameter name is "_Instance_DB".
            var ret = new List<IEditorOpenCmdRelatedObjectInfo>();
            var iEditorOpenCmdRelatedObjectInfo = new EditorOpenCmdRelatedObjectInfo(GetButtonPosition(), "_Instance_DB");
            ret.Add(iEditorOpenCmdRelatedObjectInfo);
            return ret;
        }

       
       
        /// <summary>
		/// <see cref="IEditorOpenCmdInfo.InvokeButtonCommand"/>
		/// </summary>
        CommandResult IEditorOpenCmdInfo.InvokeButtonCommand(ICoreObject currentRelatedObject)
        {
            // This uses the same filter as CanInvokeButtonCommand: null objects, multi-instances
            // and code blocks are not opened.
            if (currentRelatedObject == null || currentRelatedObject.IsCoreMultiInstance() || currentRelatedObject.IsCoreCodeBlock())
            {
                return new CommandResult(CommandReturnCodes.Cancel);
            }

            var commandProcessor = (ICommandProcessor)m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor");
            if (commandProcessor == null)
            {
                return new CommandResult(CommandReturnCodes.Cancel);
            }

            var commandObjects = new List<ICoreObject> { currentRelatedObject };
            // The related object is the only command object, so the receiving command sees it at
            // index 0.
            var cmd = commandProcessor.CreateCommand(m_ButtonCmd, commandObjects);
            commandProcessor.Execute(cmd);

            // Done is returned once Execute has been called, without reading any result from the
            // executed command.
            return new CommandResult(CommandReturnCodes.Done);
        }

        /// <summary>
        /// <see cref="IEditorOpenCmdInfo.CanInvokeButtonCommand"/>
        /// </summary>
        bool IEditorOpenCmdInfo.CanInvokeButtonCommand(string parameterName, ICoreObject currentRelatedObject)
        {
            // Enabled only when the object passes the same filter as InvokeButtonCommand and the
            // command processor can be loaded. The parameter name does not affect the result.
            var ret = false;
            if (currentRelatedObject != null && !currentRelatedObject.IsCoreMultiInstance() && !currentRelatedObject.IsCoreCodeBlock())
            {
                var cmd = (ICommandProcessor)m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor");
                ret = cmd != null;
            }
            return ret;
        }

        /// <summary>
        /// <see cref="IEditorOpenCmdInfo.GetButtonPosition"/>
        /// </summary>
        public abstract int GetButtonPosition();

        /// <summary>
        /// <see cref="IEditorOpenCmdInfo.GetButtonEnabledBitmap"/>
        /// </summary>
        public abstract Bitmap GetButtonEnabledBitmap();

        /// <summary>
        /// <see cref="IEditorOpenCmdInfo.GetButtonHoveredBitmap"/>
        /// </summary>
        public abstract Bitmap GetButtonHoveredBitmap();

        /// <summary>
        /// <see cref="IEditorOpenCmdInfo.GetButtonPressedBitmap"/>
        /// </summary>
        public abstract Bitmap GetButtonPressedBitmap();

        /// <summary>
        /// <see cref="IEditorOpenCmdInfo.GetButtonDisabledBitmap"/>
        /// </summary>
        public abstract Bitmap GetButtonDisabledBitmap();

        /// <summary>
        /// <see cref="IEditorOpenCmdInfo.GetButtonAccessibleName"/>
        /// </summary>
        public abstract string GetButtonAccessibleName();

        /// <summary>
        /// <see cref="IEditorOpenCmdInfo.GetButtonTooltipText"/>
        /// </summary>
        public abstract MultiLanguageString GetButtonTooltipText();

        /// <summary>
        /// <see cref="IEditorOpenCmdInfo.GetButtonTooltipCascadedText"/>
        /// </summary>
        public abstract MultiLanguageString GetButtonTooltipCascadedText();

        /// <summary>
        /// <see cref="IEditorOpenCmdInfo.GetButtonLabelText"/>
        /// </summary>
        public abstract MultiLanguageString GetButtonLabelText();
    }

    /// <summary>
    /// Container class providing info about creation of instance for connection when clicking on instance button.
    /// </summary>
    internal abstract class LanguageEditorSupport : ILanguageEditorSupport
    {
        /// <summary>
        /// Set by SetPropertyPageSupport. Until then it is null and GetPropertyContainer returns
        /// null.
        /// </summary>
        protected IPropertyPageSupport m_IPropertyPageSupport;
        protected IWorkingContext m_WorkingContext;

        protected LanguageEditorSupport( IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
        }

        /// <summary>
		/// <see cref="ILanguageEditorSupport.SetPropertyPageSupport"/>
		/// </summary>
		public virtual void SetPropertyPageSupport(IPropertyPageSupport theEditor)
		{
			m_IPropertyPageSupport = theEditor;
		}
		
		/// <summary>
		/// <see cref="ILanguageEditorSupport.GetPropertyContainer"/>
		/// </summary>
		public virtual IPropertyContainer GetPropertyContainer()
		{
            // The property container is resolved through the editor's environment target, which
            // acts as a service provider.
            if (m_IPropertyPageSupport == null)
            {
                return null;
            }
		    // This is a direct cast, so a non-null target that is not a service provider throws
		    // instead of returning null.
		    var serviceProvider= (IServiceProvider)m_IPropertyPageSupport.EnvironmentTarget;
            if (serviceProvider == null)
		    {
		        return null;
		    }
            return (IPropertyContainer)serviceProvider.GetService(typeof(IPropertyContainer));
		}

        public virtual string GetObjectTypeNameForPropertyTab()
		{
		    // The runtime type's full name is used, so each subclass reports its own name without
		    // overriding this method.
		    return GetType().FullName;
		}

        /// <summary>
        /// Subclasses return the button infos to show for the given callee object.
        /// </summary>
        public abstract List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee);
	}
}
