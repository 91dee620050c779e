/*
 * Describes one property for global search, resolving its display name and view path as resources
 * looked up against type T.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.TmBase.Utilities;
using Extensions = Siemens.Welrator.Tech.TmBase.Utilities.Extensions;

namespace Siemens.Welrator.Tech.TmBase.GlobalSearch
{
	internal class ParameterDisplayInfo<T> : IParameterDisplayInfo
	{
		private readonly string m_DisplayNameId;
		private readonly IEnumerable<string> m_ViewPathIds;

		public ParameterDisplayInfo(string name, string displayNameId, IEnumerable<string> viewPathIds)
		{
			m_DisplayNameId = displayNameId;
			m_ViewPathIds = viewPathIds;
			// The name gets a TO: prefix, so property Speed becomes TO:Speed.
			Name = "TO:" + name;
		}

		public string Name { get; private set; }
		
		public MultiLanguageString CreateMultiLanguageName()
		{
			if(m_DisplayNameId == null)
				return (MultiLanguageString)Name;
			return new MultiLanguageString(m_DisplayNameId, typeof(T));
		}

		public string GetViewPath()
		{
			// Each path id is resolved against T in the current UI culture, and the texts are
			// joined with backslashes, so texts A and B give A\B.
			return
				m_ViewPathIds
					.Select(id => new MultiLanguageString(id, typeof(T)).ToString(CultureInfo.CurrentUICulture))
					.Concatenate("\\");
		}
	}
}
