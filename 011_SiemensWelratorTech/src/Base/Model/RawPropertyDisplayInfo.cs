using Siemens.Welrator.Tech.TechModules.Resources;

namespace Siemens.Welrator.Tech.Base.Model
{
	/// <summary>
	/// Technology object property raw property display information class.
	/// </summary>
	/// <remarks>This class does not need to handle localization.
	/// </remarks>
	internal class RawPropertyDisplayInfo : IRawPropertyDisplayInfo
	{
		/// <summary>
		/// Every instance reports this same help file, whatever its Name or HelpId.
		/// </summary>
		private const string s_HelpFileName = "CTTOHSC";

		public string Name { get; set; }

		public string DisplayNameId { get; set; }

		public int HelpId { get; set; }

		public string HelpFileName
		{
			get { return s_HelpFileName; }
		}
	}
}
