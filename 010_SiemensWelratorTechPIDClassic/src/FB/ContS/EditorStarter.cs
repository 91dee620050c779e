/*
 * Answers service requests for this controller type by creating a new language editor support or
 * add-new support object, bound to the inherited working context, on each call. Any other service
 * type returns null instead of deferring to the base.
 */
using System;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.Tech.Framework.BusinessLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS
{
	class EditorStarter: Siemens.Welrator.Tech.PIDClassic.FB.EditorStarter
    {

		public override object GetService(Type serviceType)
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
