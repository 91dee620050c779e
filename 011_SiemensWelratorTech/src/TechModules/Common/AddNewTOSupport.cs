/*
 * Supplies the data shown when adding a technological object of one of two library types, and
 * opens the configuration editor for a created object. Each getter goes through GetUIData, which
 * matches the selected item's TypeGUID against the fixed s_SupportedTypes table and passes on that
 * row's type name, description text or icon. OpenEditor instead uses the working context given to
 * the constructor to load the command processor and run the open-configuration command.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.TechModules.Resources;

using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

#endregion

namespace Siemens.Welrator.Tech.TechModules.Common
{
  internal      class AddNewTOSupport : IAddNewTOSupport
	{
		#region Fields

		private readonly IWorkingContext m_ViewWorkingContext;

		/// <summary>
		/// Table of the supported types; a TypeGUID not listed here makes every getter below throw,
		/// because GetUIData uses First.
		/// </summary>
		private static readonly IEnumerable<LibTypeUiData> s_SupportedTypes = new[]
                                                                {
                                                                  new LibTypeUiData
                                                                  { Type = "High_Speed_Counter", Guid = new Guid("82E9AFA2-F515-4D6A-A493-77C167E67D51"), DescriptionId = "Text_HSC1500_TO_Description", Icon = CommonResource.ICO_TEC_HighSpeedCounter },
                                                                  new LibTypeUiData
                                                                  { Type = "SSI_Absolute_Encoder", Guid = new Guid("BE3CBD08-D6CC-4C3A-8159-F44249C90AA3"), DescriptionId = "Text_SSIENC_TO_Description", Icon = CommonResource.ICO_TEC_ExtEncoder},
                                                                };

		#endregion

		#region Construction and destruction

		public AddNewTOSupport(IWorkingContext viewWorkingContext)
		{
			m_ViewWorkingContext = viewWorkingContext;
		}

		#endregion

		#region Methods

		public string GetTOLongDescription(IFilterElement selectedItem)
		{
			// The description id is resolved against CommonResource, so each DescriptionId in the
			// table must name a text there.
			return new MultiLanguageString(GetUIData(selectedItem).DescriptionId, typeof (CommonResource)).ToString();
		}

		public string GetTOType(IFilterElement selectedItem)
		{
			return GetUIData(selectedItem).Type;
		}

		public Icon GetTOTypeIcon(IFilterElement selectedItem)
		{
			return GetUIData(selectedItem).Icon;
		}

    public LCSFilterResults IsTOFeatureAvailable(ICoreObject targetController, IFilterElement selectedItem)
		{
			// Returns Available for every controller and item; neither argument is read.
			return LCSFilterResults.Available;
		}

		public void OpenEditor(NameObjectCollection arguments)
		{
			if (arguments == null)
				throw new ArgumentNullException("arguments");
			// The object must come under the key TechnologicalObject and be an ICoreObject,
			// otherwise the cast below throws InvalidCastException.
			if (arguments["TechnologicalObject"] == null)
				throw new ArgumentException(string.Format("Argument '{0}' missing!", "TechnologicalObject"), "arguments");

			ICoreObject to = (ICoreObject) arguments["TechnologicalObject"];

			var commandProcessor = (ICommandProcessor) m_ViewWorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor");
			// The command carries the object as its only argument.
			var command = commandProcessor.CreateCommand(Constants.Commands.OpenConfiguration, new[] { to });

			commandProcessor.Execute(command);
		}

		private static LibTypeUiData GetUIData(IFilterElement selectedItem)
		{
			return s_SupportedTypes.First(el => el.Guid.Equals(selectedItem.TypeGUID));
		}

		#endregion

		#region Structures

		private struct LibTypeUiData
		{
			public string Type;
			public Guid Guid;
			public string DescriptionId;
			public Icon Icon;
		}

		#endregion
	}
}
