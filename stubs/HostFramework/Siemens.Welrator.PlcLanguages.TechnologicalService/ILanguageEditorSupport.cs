// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface ILanguageEditorSupport
    {
        void SetPropertyPageSupport(IPropertyPageSupport propertyPageSupport);
        IPropertyContainer GetPropertyContainer();
        List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee);
    }
}
