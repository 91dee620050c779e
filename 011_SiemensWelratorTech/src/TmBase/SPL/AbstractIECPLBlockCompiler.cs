using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Goto;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TmBase.Utilities;
using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Tech.TmBase.SPL
{
	/// <summary>
	/// Base class for a IEC SPL DB compiler.
	/// </summary>
	public abstract class AbstractIECPLBlockCompiler : AbstractDlc, IIECPLBlockCompiler
	{
		#region Fields
		private IBlock m_Block;
		private IIECPLBlockCompiler m_StandardCompiler;
		private ICoreObject m_CoreObject;
		private ICommandProcessor m_CommandProcessor;
		private ITechnologicalService m_TechnologicalService;
		private string m_HeaderVersion;
		#endregion

		#region Properties
		protected IBlock Block => m_Block;

		/// <summary>
		/// Loaded on first access and cached until Detach clears it.
		/// </summary>
		protected ICommandProcessor CommandProcessor => m_CommandProcessor ?? (m_CommandProcessor = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor);
		private IIECPLBlockCompiler StandardCompiler
		{
			get
			{
				if (m_StandardCompiler == null)
				{
					// The standard compiler is chosen by the block's target context: "PlusCode"
					// uses the Plus data block compiler, any other context the Classic one. It
					// stays cached until Detach.
					m_StandardCompiler = WorkingContext.DlcManager.Load(m_Block.TargetContext is "PlusCode" ? "IECPL.Plus.DataBlockCompiler" : "IECPL.Classic.DataBlockCompiler") as IIECPLBlockCompiler;
				}
				return m_StandardCompiler;
			}
		}
		protected ITechnologicalService TechnologicalService
		{
			get { return m_TechnologicalService ?? (m_TechnologicalService = WorkingContext.DlcManager.Load("Siemens.Welrator.PlcLanguages.TechnologicalService.TechnologicalService") as ITechnologicalService); }
		}
		#endregion

		#region IIECPLBlockCompiler Members
		/// <summary>
		/// This method is called by SPL framework on project opening for each block instance.
		/// The method can check if the block can be compiled for a provided block. For example
		/// if an exception feature is not available. In this case the DB with this exception feature
		/// is not compilable.
		/// </summary>
		/// <param name="block">Block, to be checked</param>
		/// <returns>true if block is compilable, false otherwise</returns>
		public virtual bool CheckTarget(IBlock block)
		{
			return true;
		}

		/// <summary>
		/// This method is called by SPL framework on project opening for each block instance.
		/// The method can update compiler settings for a provided block. For example
		/// if an runtime group number must be changed.
		/// </summary>
		/// <param name="block">Block, to be updated</param>
		/// <returns>true on success, false otherwise</returns>
		public virtual bool UpdateCompilerSettings(IBlock block)
		{
			return true;
		}

		/// <summary>
		/// Called once after the compiler has been created.
		/// </summary>
		/// <param name="block">The IECPL block being compiled</param>
		/// <returns>false if an error has occurred, true if successful.</returns>
		public virtual bool Attach(IBlock block)
		{
			if (block == null)
				throw new ArgumentNullException("block");

			m_Block = block;
			m_CoreObject = ((IBusinessLogicObject)block).CoreObject;
			// The block and core object are stored before the standard compiler is loaded, since
			// its choice reads m_Block.TargetContext.
			return StandardCompiler.Attach(block);
		}

		/// <summary>
		/// Called once before the compiler will be destroyed.
		/// </summary>
		public virtual void Detach()
		{
			// The standard compiler is detached while m_Block is still set, because a lazy reload
			// would need it.
			StandardCompiler.Detach();
			m_CoreObject = null;
			m_StandardCompiler = null;
			m_CommandProcessor = null;
			m_Block = null;
		}

		/// <summary>
		/// Compiles the specified block from an IECPL source. This function does not generate dependencies. They
		/// are generated after all blocks are compiled in a compiler group.
		/// </summary>
		/// <returns>true on success, false on failure (e.g. syntax errors)</returns>
		public virtual bool Compile()
		{
			// The header version is kept so PostCompile can tell whether compiling changed it.
			m_HeaderVersion = ((IIECPLObject)Block).Header.Version;
			return StandardCompiler.Compile();
		}

		/// <summary>
		/// Because the system block compiler will notify the dependent blocks of a change, there might be new
		/// dependencies created, which need to be processed. This method will be called after all blocks in the
		/// compiler group have been compiled and dependencies updated.
		/// </summary>
		/// <returns>true on success, false on error.</returns>
		public virtual bool PostCompile()
		{
			string newHeaderVersion = ((IIECPLObject)m_Block).Header.Version;
			// The comparison ignores case, so a change in letter case alone does not count as a
			// version change.
			if (!newHeaderVersion.Equals(m_HeaderVersion, StringComparison.InvariantCultureIgnoreCase))
			{
				// Notify derived classes that the block version has changed
				OnVersionChanged(m_HeaderVersion, newHeaderVersion);
			}
			return StandardCompiler.PostCompile();
		}

		/// <summary>
		/// Called when the block version has changed during compilation.
		/// </summary>
		/// <param name="oldVersion">The version before compilation</param>
		/// <param name="newVersion">The version after compilation</param>
		protected virtual void OnVersionChanged(string oldVersion, string newVersion)
		{
		}

		/// <summary>
		/// Verify if the block can be compiled. Called once per block in each compiler group.
		/// </summary>
		/// <returns>true on success, false on error.</returns>
		public virtual bool PreCompile()
		{
			return StandardCompiler.PreCompile();
		}

		/// <summary>
		/// Refresh the change dates of the block calls for technology DBs and FCs
		/// </summary>
		/// <returns>true on success, false on error.</returns>
		public virtual bool UpdateDependencies(bool updateCalls)
		{
			return StandardCompiler.UpdateDependencies(updateCalls);
		}
		#endregion

		#region virtual properties
		/// <summary>
		/// command ID that opens an associated DB_TO configuration editor
		/// </summary>
		protected virtual string OpenConfigEditorCommandId
		{
			get { return TechnologicalService.GetPortalViewCommandId(m_CoreObject); }
		}
		#endregion

		#region Error checking

		/// <summary>
		/// The ID of the feedback service
		/// </summary>
		private static string FeedbackServiceId
		{
			get { return @"TechModulesFeedbackService"; }
		}

		/// <summary>
		/// The ID of the error message text
		/// </summary>
		private static string ErrorMessageId
		{
			get { return "FEEDBACK_ID_TFP_COMPILE_ERROR"; }
		}

		/// <summary>
		/// The ID of the warning message text
		/// </summary>
		private static string WarningMessageId
		{
			get { return "FEEDBACK_ID_TFP_COMPILE_WARNING"; }
		}

		/// <summary>
		/// Checks if the technology object is OK for generating the associated DB.
		/// Checks if the <see cref="ITechObject"/> has set all required
		/// <see cref="IPropertyAdapter"/> to valid values. Writes a warning in the
		/// output window if this is not the case.
		/// </summary>
		/// <param name="compileProperties">
		/// the <see cref="IPropertyAdapter"/> container of the technology object to compile
		/// </param>
		/// <returns>Flag, if the checking of the technology object is OK</returns>
		protected bool Compile(IPropertyContainer compileProperties)
		{
			// Uses the container directly when it lists its adapters; otherwise each adapter is
			// looked up by property name.
			var adapters = compileProperties as IEnumerable<IPropertyAdapter> ??
						   compileProperties.Properties.Select(name => compileProperties[name]);
			bool success = true;
			IEnumerable<IPropertyAdapter> propertyAdapters = adapters.Where(p => p.Browsable);

			foreach (IPropertyAdapter adapter in propertyAdapters)
			{
				// A new info object per property keeps one property's error state out of the next
				// one's check.
				IErrorInfo result = new TfRolloutInfo();

				// do some checks on properties
				IPropertyValidateValue validate = adapter.AccessService<IPropertyValidateValue>();
				if (validate != null)
				{
					var context = new PETypeDescriptorContext(compileProperties, adapter);
					validate.ValidateValue(adapter.PropertyValue, context, CultureInfo.CurrentUICulture, result);
				}
				#region switch

				// Warnings are logged but keep the result true; any error makes the whole check
				// false, yet the remaining properties are still checked and logged.
				switch (result.ErrorState)
				{
					default:
						// OK, ignore this property
						break;
					case ErrorState.Warning:
						LogGotoMessage(WarningMessageId, adapter, result);
						break;
					case ErrorState.Error:
						success = false;
						LogGotoMessage(ErrorMessageId, adapter, result);
						break;
				}
				#endregion
			}

			return success;
		}

		/// <summary>
		/// Logs the specified message in the output window.
		/// </summary>
		/// <param name="messageId">The error message id.</param>
		protected void LogMessage(string messageId)
		{
			Block.FeedbackContext.Log(FeedbackServiceId, messageId, DisplayStrategy.Output, null);
		}

		/// <summary>
		/// Logs the specified error message in the output window and associates the <see cref="LocationNavigator"/> created from the portal view tech object commands.
		/// </summary>
		/// <param name="messageId">The error message id.</param>
		/// <param name="propertyAdapter">The associated property adapter.</param>
		/// <param name="errorInfo">The error info from the portal view tech object.</param>
		private void LogGotoMessage(string messageId, IPropertyAdapter propertyAdapter, IErrorInfo errorInfo)
		{
			// Prefers the rollout message and falls back to the generic error description.
			MultiLanguageString errorString = (errorInfo as TfRolloutInfo)?.ErrorMessage ?? errorInfo.ErrorDescription;

			if (propertyAdapter == null)
				throw new ArgumentNullException("propertyAdapter");

			object isGotoNavigatorProvider = propertyAdapter.AccessService<ILocationNavigator>();
			LocationNavigator provider = isGotoNavigatorProvider as LocationNavigator;
			// Without a matching navigator from the adapter, a command is built to open the config
			// editor at this property through its "GotoPropertyName" argument.
			if (provider == null)
			{
				ICommand cmd = CommandProcessor.CreateCommand(OpenConfigEditorCommandId, new object[] { m_CoreObject });
				cmd.Arguments.Add("GotoPropertyName", propertyAdapter.PropertyName);
				provider = new LocationNavigator(propertyAdapter.GetLocalizableName(), cmd);
			}

			Block.FeedbackContext.Log(FeedbackServiceId, messageId, DisplayStrategy.Output, new MessageCellParameters(provider, errorString));
		}
		#endregion

		/// <summary>
		/// Location navigator with its own location text, which executes a goto command.
		/// </summary>
		private sealed class LocationNavigator : ILocationNavigator, IComparable
		{
			private readonly MultiLanguageString m_LocationText;
			private readonly ILocationNavigator m_LocationNavigator;

			public LocationNavigator(MultiLanguageString locationText, ICommand gotoCmd)
			{
				m_LocationText = locationText;
				m_LocationNavigator = new CommandLocationNavigator(gotoCmd);
			}

			public int CompareTo(object obj)
			{
				return ((IComparable)m_LocationNavigator).CompareTo(obj);
			}

			public void Goto(IWorkingContext wc, IMessageCell info)
			{
				m_LocationNavigator.Goto(wc, info);
			}

			public bool CanGoto(IWorkingContext wc)
			{
				return m_LocationNavigator.CanGoto(wc);
			}

			public MultiLanguageString LocationText
			{
				get { return m_LocationText; }
			}

			public event EventHandler Changed
			{
				add { m_LocationNavigator.Changed += value; }
				remove { m_LocationNavigator.Changed -= value; }
			}
		}
	}
}
