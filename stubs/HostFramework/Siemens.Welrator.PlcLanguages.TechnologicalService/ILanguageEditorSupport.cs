// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface ILanguageEditorSupport
    {

        void SetPropertyPageSupport(IPropertyPageSupport theEditor);

        Siemens.Automation.Basics.DataBinding.IPropertyContainer GetPropertyContainer();

        List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(Siemens.Automation.ObjectFrame.ICoreObject callee);
    }
}
