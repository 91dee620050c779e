/*
 * Answers service requests for this object type. For each request it creates a new language-editor
 * support or add-new support object with the starter's working context, and it returns null for
 * any other type.
 */
using System;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC
{
	internal class EditorStarter : Siemens.Welrator.Tech.PIDClassic.FB.EditorStarter
	{
		public override object GetService(Type serviceType) 
		{
			if (serviceType == typeof(Siemens.Welrator.PlcLanguages.TechnologicalService.ILanguageEditorSupport)) 
			{
				return new LanguageEditorSupport(this.WorkingContext);
			}

            if (serviceType == typeof(Siemens.Welrator.PlcLanguages.TechnologicalService.IAddNewTOSupport))
			{
				return new AddNewTOSupport(this.WorkingContext);
			}

			return null;
		}
	}
}
