/*
 * Lists the editor commands offered for this object type: one for configuration and one for
 * commissioning, both bound to the working context. No list is returned when property page support
 * is missing, or when its environment instance DB is in a memory card context or scope life list.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Tech.PIDClassic.FB.LanguageEditorSupport;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC
{
    internal class LanguageEditorSupport : Tech.PIDClassic.FB.LanguageEditorSupport.LanguageEditorSupport
    {
        public LanguageEditorSupport(IWorkingContext workingContext)
            : base(workingContext)
        { }

        public override List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee)
        {
            if (this.m_IPropertyPageSupport == null)
            {
                return null;
            }
            // When there is no environment DB, both context checks are skipped and both commands
            // are still offered.
            if (this.m_IPropertyPageSupport.EnvironmentInstDB != null)
            {
                if (IecplUtilities.IsWelratorMemoryCardContext(this.m_IPropertyPageSupport.EnvironmentInstDB))
                {
                    return null;
                }
                if (IecplUtilities.IsScopeLifeList(this.m_IPropertyPageSupport.EnvironmentInstDB))
                {
                    return null;
                }
            }
            // A new list is built on each call, so a caller can change it without affecting later
            // results.
            return new List<IEditorOpenCmdInfo>() {
                new ConfigurationEditorOpenCmdInfo(m_WorkingContext, "OpenEditorFromPNV.ContC.Configuration" ),
                new CommissioningOpenEditorCmdInfo(m_WorkingContext, "OpenEditorFromPNV.ContC.Commissioning")
            };
        }
    }
}
