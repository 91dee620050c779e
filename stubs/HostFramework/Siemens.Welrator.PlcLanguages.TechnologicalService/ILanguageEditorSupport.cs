// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface ILanguageEditorSupport
    {

        IPropertyContainer GetPropertyContainer();

        void SetPropertyPageSupport(IPropertyPageSupport propertyPageSupport);

        List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee);

        string GetObjectTypeNameForPropertyTab();
    }
}
