/*
 * Provides the TContS editor services. EditorStarter.GetService creates a new
 * LanguageEditorSupport or AddNewTOSupport for each request, both built on the shared working
 * context. The editor support offers configuration and commissioning open commands unless the
 * environment instance DB is in a memory card context or a life list scope. The add-new support
 * registers one TContS dialog entry, and its editor command is the same as the configuration
 * command.
 */
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System;
using Siemens.Welrator.Tech.PIDClassic.FB.LanguageEditorSupport;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Tech.PIDClassic.Resources;
using Siemens.Welrator.Tech.PIDClassic.FB.AddNewTOSupport;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS
{
	internal class LanguageEditorSupport : PIDClassic.FB.LanguageEditorSupport.LanguageEditorSupport
	{
		public LanguageEditorSupport(IWorkingContext workingContext) : base(workingContext) { }

		public override List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee)
		{
			// Without property page support, no commands are offered and the method returns null
			// rather than an empty list.
			if (m_IPropertyPageSupport == null)
			{
				return null;
			}
			// A null environment instance DB skips both scope checks, so both commands are still
			// returned.
			if (m_IPropertyPageSupport.EnvironmentInstDB != null)
			{
				if (IecplUtilities.IsWelratorMemoryCardContext(m_IPropertyPageSupport.EnvironmentInstDB))
				{
					return null;
				}
				if (IecplUtilities.IsScopeLifeList(m_IPropertyPageSupport.EnvironmentInstDB))
				{
					return null;
				}
			}
			return new List<IEditorOpenCmdInfo>
			{
				new ConfigurationEditorOpenCmdInfo(m_WorkingContext, "OpenEditorFromPNV.TContS.Configuration"),
				new CommissioningOpenEditorCmdInfo(m_WorkingContext, "OpenEditorFromPNV.TContS.Commissioning")
			};
		}

	}

	internal class AddNewTODialogSupport : IAddNewTODialogSupport
	{
		public string TOLongDescription
		{
			get
			{
				return PIDClassic.Resources.Common.AddNewTODescriptionTContS;
			}
		}

		public string TOType
		{
			get
			{
				return PIDClassic.Resources.Common.TCONT_S;
			}
		}

		public System.Drawing.Icon Icon
		{
			get
			{
				return PIDClassic.Resources.Common.ICO_TEC_PID;
			}
		}

		public LCSFilterResults LCSFilterResults
		{
			get
			{
				return LCSFilterResults.TOOL_SOFTWARE;
			}
		}

		public string TypeGuid
		{
			get
			{
				return "C9B33D2C-09C4-443C-BD91-D1837F30A2BC";
			}
		}
	}

	internal class AddNewTOSupport : PIDClassic.FB.AddNewTOSupport.AddNewTOSupport
	{
		public AddNewTOSupport(IWorkingContext workingContext) : base(workingContext) 
		{
			// Each new instance adds one dialog entry to the inherited SupportedInstanzDBs
			// collection.
			SupportedInstanzDBs.Add(new AddNewTODialogSupport());
		}

		protected override string GetOpenEditorCmd()
		{
			// This is the same command name as the configuration entry in LanguageEditorSupport,
			// so both refer to the same configuration command.
			return "OpenEditorFromPNV.TContS.Configuration";
		}
	}

	internal class EditorStarter : PIDClassic.FB.EditorStarter
	{
		public override object GetService(Type serviceType)
		{
			// Each call builds a new support object, and any service type not matched here gets
			// null.
			if (serviceType == typeof(Siemens.Welrator.PlcLanguages.TechnologicalService.ILanguageEditorSupport))
			{
				return new LanguageEditorSupport(WorkingContext);
			}
			if (serviceType == typeof(Siemens.Welrator.PlcLanguages.TechnologicalService.IAddNewTOSupport))
			{
				return new AddNewTOSupport(WorkingContext);
			}
			return null;
		}
	}
}
