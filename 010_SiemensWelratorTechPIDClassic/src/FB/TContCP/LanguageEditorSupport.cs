/*
 * Supplies the editor open commands for a TContCP instance, configuration first and then
 * commissioning. The list is withheld and null is returned when the property-page support is
 * absent, or when its environment instance DB is a memory-card context or a scope life list, so no
 * editors are offered there.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.PIDClassic.FB.LanguageEditorSupport;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP
{
    internal class LanguageEditorSupport : Siemens.Welrator.Tech.PIDClassic.FB.LanguageEditorSupport.LanguageEditorSupport
    {
        public LanguageEditorSupport(IWorkingContext workingContext)
            : base(workingContext)
        {
        }

        /// <summary>
        /// Gets a list of open commands for various editors
        /// </summary>
        /// <param name="callee">interconnected object</param>
        public override List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(Siemens.Automation.ObjectFrame.ICoreObject callee)
        {
            if (m_IPropertyPageSupport == null)
            {
                return null;
            }

            // A null EnvironmentInstDB skips both context checks and falls through to the full
            // list.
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

            // A new list is built on each call, and in the excluded cases callers get null rather
            // than an empty list.
            return new List<IEditorOpenCmdInfo>()
            {
                new ConfigurationEditorOpenCmdInfo(m_WorkingContext, "OpenEditorFromPNV.TContCP.Configuration"),
                new CommissioningOpenEditorCmdInfo(m_WorkingContext, "OpenEditorFromPNV.TContCP.Commissioning")
            };
        }
    }
}
