/*
 * Returns TContCP-specific support objects by requested service type: a new LanguageEditorSupport
 * or AddNewTOSupport built on the inherited WorkingContext on each call, and null for any other
 * type.
 */
using System;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP
{
    internal class EditorStarter : Siemens.Welrator.Tech.PIDClassic.FB.EditorStarter
    {
        override public object GetService(Type serviceType)
        {
            if (serviceType == typeof(ILanguageEditorSupport))
            {
                return new LanguageEditorSupport(WorkingContext);
            }
            if (serviceType == typeof(IAddNewTOSupport))
            {
                return new AddNewTOSupport(WorkingContext);
            }
            return null;
        }
    }
}
