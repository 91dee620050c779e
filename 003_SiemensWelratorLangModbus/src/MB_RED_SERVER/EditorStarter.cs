using System;
using System.Windows.Forms;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
	/// <summary>
	/// The attribute registers this starter for the technological-feature object type named by the
	/// constant.
	/// </summary>
	[CLSCompliant(false)]
	[CustomEditorStarter(new string[] { OBCoreModelConstants.TechnologicalFeatureFullName})]
	public class EditorStarter : Siemens.Welrator.Tech.Framework.Editor.EditorStarter
	{
		#region protected methods

		/// <summary>
		/// Check whether the editor could be opened on defined conditions(Precondition).
		/// </summary>
		/// <param name="command">Command</param>
		/// <returns>Returns <c>true</c> if editor could be opened; otherwise <c>false</c>.</returns>
		protected override bool CanOpen(ICommand command)
		{
			// Requirements are checked first, because the precondition checks assume the products
			// are installed and the controller is supported.
			if (!CheckingRequirements(command))
				return false;

			if (!CheckingPreconditions(command))
				return false;

			// The base check runs only after both local checks pass.
			return base.CanOpen(command);
		}
		#endregion protected methods

		#region private methods

		/// <summary>
		/// Check whether the editor should be open.
		/// </summary>
		/// <param name="command">Command</param>
		/// <returns>Returns <c>true</c> if the editor should be opened; otherwise <c>false</c>.</returns>
		private bool CheckingPreconditions(ICommand command)
		{
			ICoreObject coreObject = GetCoreObjectFromCmd(command);

			// check if preconditions are available
			if (coreObject == null)
				return false;

			// Check if lifelist or memory card object
			if (IecplUtilities.IsScopeLifeList(coreObject))
			{
				// Live-list and memory-card scopes are refused before any command-ID check,
				// whatever editor was requested.
				FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_LIFELIST_EDITOR_NOT_AVAILABLE", DisplayStrategy.InApplicationArea, this.WorkingContext);
				return false;
			}
			if (IecplUtilities.IsScopeCardReader(coreObject))
			{
				FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_MEMORY_CARD_EDITOR_NOT_AVAILABLE", DisplayStrategy.InApplicationArea, this.WorkingContext);
				return false;
			}

			// A command ID that contains none of the three keywords leaves this false, so the
			// editor does not open. When several keywords match, the last one checked decides.
			bool retvalue = false;

			// check for commissioning editor
			if (command.CommandID.Contains("Commissioning"))
			{
				retvalue = CommissioningPreconditions(coreObject);
			}

			// check for configuration editor
			if (command.CommandID.Contains("Configuration"))
			{
				retvalue = true;
			}

			// check for compare editor
			if (command.CommandID.Contains("Compare"))
			{
				retvalue = true;
			}

			return retvalue;
		}

		private bool CommissioningPreconditions(Siemens.Automation.ObjectFrame.ICoreObject coreObject)
		{
			bool editorAvailable = true;

			// The type is read before the online test, but it is used only on the online path.
			int objectTypeId = coreObject.GetObjectType().Id.Id;

			// further preconditions only for online objects
			if (!Util.IsControllerTargetOnline(coreObject, this.WorkingContext))
				return editorAvailable;
			// An offline controller always allows commissioning. Online, only an online
			// technological data block needs a matching offline object whose compare state is
			// acceptable.
			if (objectTypeId == OnlineTechnologicalDataBlockData.TypeId.Id)
			{
				// further preconditions only for online compare editor
				editorAvailable = false;
				ICoreObject offlineObject = null;
				offlineObject = Util.OnlineServiceFromContextBoundObject(coreObject)?.FindOfflineObject(coreObject);
				if (offlineObject != null)
				{
					editorAvailable = this.CheckOnlineCompareState(offlineObject);
				}
			}
			return editorAvailable;
		}

		/// <summary>
		/// Check whether the editor could be opened on defined conditions(RequiredProducts).
		/// </summary>
		/// <param name="command">Command</param>
		/// <returns>Returns <c>true</c> if editor could be opened; otherwise <c>false</c>.</returns>
		private bool CheckingRequirements(ICommand command)
		{
			ICoreObject coreObject = GetCoreObjectFromCmd(command);
			// The name is read before the null test on coreObject, so the call runs even when no
			// technological object was found.
			string BlockName = Util.GetToDbName(coreObject);

			// check if requirements are available
			if (coreObject == null || !Util.AreRequiredProductsInstalled(coreObject) || !TargetSupportsConfigObjectType(coreObject))
			{
				FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_REQUIRED_PRODUCTS_ARE_NOT_INSTALLED", DisplayStrategy.InApplicationArea, this.WorkingContext);
				return false;
			}

			if (!this.TargetSupportsBlockType(coreObject))
			{
				this.WriteFeedbackMessage(BlockName, "MSG_NO_START_FOR_CURR_PLC");
				return false;
			}

			// Do not start for optimized blocks on a classic PLC
			IBlock block = IecplUtilities.GetBusinessLogicBlock(coreObject) as IBlock;
			// An optimized block found on a classic PLC stops the editor, with a Blocklogic feedback
			// message. If the feedback service cannot be loaded, the result is still false but no
			// message is shown.
			if (block != null && block.GetBlockAttribute(Siemens.Welrator.PLInterface.BlockAttribute.IsOptimized) && IecplUtilities.IsClassicPLC(coreObject))
			{
				IFeedbackService fb = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService") as IFeedbackService;
				if (fb != null)
					fb.DefaultContext.Log("FeedbackBlocklogic", "BL_OPTIMIZED_BLOCK_NOT_SUPPORTED", DisplayStrategy.InApplicationArea);
				return false;
			}

			return true;
		}

		private bool CheckOnlineCompareState(Siemens.Automation.ObjectFrame.ICoreObject coreObject)
		{
			bool results = true;

			if (coreObject == null)
			{
				results = false;
				return results;
			}
			IPropertyContainer cont = coreObject.GetCoreService(typeof(IPropertyContainer)) as IPropertyContainer;
			if (cont != null)
			{
				IPropertyAdapter propertyAdapter = cont[typeof(IOnlineObjectData).FullName + ".OwnCompareState"] as IPropertyAdapter;
				// A missing property counts as Undefined, which refuses the editor without a
				// message.
				OnlineCompareState ownCompareState = (propertyAdapter != null) ? (OnlineCompareState)propertyAdapter.PropertyValue : OnlineCompareState.Undefined;

				if (ownCompareState == OnlineCompareState.Different)
				{
					results = false;
					FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_ONLINE_EDITOR_NOT_AVAILABLE", DisplayStrategy.InApplicationArea, this.WorkingContext);
				}

				if (ownCompareState == OnlineCompareState.Conflicting)
				{
					results = false;
					FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_ONFFLINE_EDITOR_NOT_AVAILABLE", DisplayStrategy.InApplicationArea, this.WorkingContext);
				}
				if (ownCompareState == OnlineCompareState.Undefined)
				{
					results = false;
				}
			}
			return results;
		}

		/// <summary>
		/// Returns <c>true</c> to confirm that an online connection to the controller exists, <c>false</c> for offline connection.
		/// </summary>
		/// <returns><c>true</c> for online connection to controller, <c>false</c> for offline connection.</returns>
		private bool IsOnline
		{
			get
			{
				IOnlineService onlineService = WorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.OnlineService") as IOnlineService;
				return ((onlineService != null) && (onlineService.IsOnline));
			}
		}


		private bool TargetSupportsBlockType(Siemens.Automation.ObjectFrame.ICoreObject block)
		{
			Siemens.Welrator.PlcLanguages.BlockLogic.IPLCLibraryService plcLibSvc = (block.Context as IDlc).WorkingContext.DlcManager.Load("BlockLogic.PLCLibraryService") as IPLCLibraryService;
			ICoreAttributes coreAttributes = block.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
			ICoreTypeObjectAttributes coreTypeObjectAttributes = block.GetAttributeSet(typeof(ICoreTypeObjectAttributes)) as ICoreTypeObjectAttributes;

			// The editor opens only if the library service knows this type object ID for the
			// object's target.
			bool includeTarget = (null != plcLibSvc.FindPlcType(coreTypeObjectAttributes.TypeObjectId, coreAttributes.Target));
			return includeTarget;
		}

		private bool TargetSupportsConfigObjectType(Siemens.Automation.ObjectFrame.ICoreObject coreObject)
		{
			bool contains = false;
			if (coreObject != null)
			{
				ICoreObject boItem = Util.GetControllerTarget(coreObject);
				Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigBase leanobjectattrubutes = (Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigBase)(this.WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as Siemens.Welrator.HwConfiguration.Basics.Basics.IEvvazaBasicsFacade).GetLeanConfigObject(boItem);
				// The editor is refused if bit 0x4000 of the operational mode is set. For example,
				// a mode of 0x4001 blocks it, while 0x0001 allows it.
				if (((int)leanobjectattrubutes.OperationalMode & 0x4000) == 0)
				{
					contains = true;
				}
			}

			return contains;
		}

		/// <summary>
		/// Gets the core object from command.
		/// </summary>
		/// <param name="cmd">Command</param>
		/// <returns>The technological object of the command, or <c>null</c>.</returns>
		private ICoreObject GetCoreObjectFromCmd(ICommand cmd)
		{
			ICoreObject coreObject = null;
			ICoreObject tfpObject = null;
			// Only the first command object is considered. It must be a technological feature that
			// has not been deleted, otherwise the result is null.
			if (cmd != null && cmd.CommandObjects.Count > 0)
			{
				coreObject = cmd.CommandObjects[0] as ICoreObject;
				if (coreObject != null)
				{
					if (coreObject.GetObjectType().IsTypeOf(TechnologicalFeatureData.FullName) &&
						!coreObject.IsDeleted)
					{
						tfpObject = coreObject;
					}
				}
			}
			return tfpObject;
		}

		/// <summary>
		/// Writes the feedback message.
		/// </summary>
		/// <param name="editorName">Name of the editor.</param>
		/// <param name="errorMessage">The error message.</param>
		private void WriteFeedbackMessage(string editorName, string errorMessage)
		{
			// The editor name is wrapped as a multilingual string and passed as the single
			// argument of the message.
			string bla = new Siemens.Automation.Basics.MultiLanguageString(editorName).ToString();
			object[] args = new object[] { bla };
			MessageCellParameters cellParameter = new MessageCellParameters(null, args);
			FeedbackService.WriteFeedbackMessage(errorMessage, DisplayStrategy.InApplicationArea, this.WorkingContext, cellParameter);
		}

		#endregion private methods
	}
}
