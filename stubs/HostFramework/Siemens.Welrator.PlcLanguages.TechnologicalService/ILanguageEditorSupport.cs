// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface ILanguageEditorSupport
    {
        void SetPropertyPageSupport(IPropertyPageSupport propertyPageSupport);
        IPropertyContainer GetPropertyContainer();
        string GetObjectTypeNameForPropertyTab();
        List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee);
    }
}
