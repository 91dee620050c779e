/*
 * Chooses which editor open commands are offered for this controller type. None are offered when
 * property page support is missing, or when the environment instance DB belongs to a memory card
 * or life list context; otherwise a configuration command and a commissioning command are offered.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.PIDClassic.FB.LanguageEditorSupport;
using Siemens.Automation.Multiuser;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS
{
    class LanguageEditorSupport : Siemens.Welrator.Tech.PIDClassic.FB.LanguageEditorSupport.LanguageEditorSupport
    {
        public LanguageEditorSupport(IWorkingContext workingContext)
            : base(workingContext)
        {
        }

        public override List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee)
        {
            // Without property page support there is no environment to inspect, so the caller gets
            // null rather than an empty list.
            if (m_IPropertyPageSupport == null)
            {
                return null;
            }

            // A null environment DB skips both context checks and falls through to offering the
            // two commands.
            if (m_IPropertyPageSupport.EnvironmentInstDB != null)
            {
                if (IecplUtilities.IsWelratorMemoryCardContext(m_IPropertyPageSupport.EnvironmentInstDB))
                {
                    return null;
                }
                else if (IecplUtilities.IsScopeLifeList(m_IPropertyPageSupport.EnvironmentInstDB))
                {
                    return null;
                }
            }

            // The configuration command string is the same one AddNewTOSupport returns, so both
            // paths issue the same command.
            return new List<IEditorOpenCmdInfo>()
            {
				new ConfigurationEditorOpenCmdInfo(m_WorkingContext, "OpenEditorFromPNV.ContS.Configuration"),
				new CommissioningOpenEditorCmdInfo(m_WorkingContext, "OpenEditorFromPNV.ContS.Commissioning"),
            };
        }
   	}
}
