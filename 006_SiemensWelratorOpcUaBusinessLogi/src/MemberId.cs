using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
	using Siemens.Automation.DomainServices.StructureProvider;
	using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

	/// <summary>
	/// Member Id
	/// </summary>
	internal class MemberId
	{
		/// <summary>
		/// Evaluate
		/// </summary>
		/// <param name="member"></param>
		/// <returns></returns>
		public static uint Evaluate(IMember member) 
			=> member?.Id ?? uint.MaxValue;

		/// <summary>
		/// Evaluates the member id from the configuration object id and the local path
		/// </summary>
		/// <param name="configurationObjectId"></param>
		/// <param name="localPath"></param>
		/// <param name="service"></param>
		/// <returns></returns>
		public static uint Evaluate(string configurationObjectId, string localPath, IStructureItemParserService service)
		{
			// uint.MaxValue is the "no id" result for every failure, so no real member id can use
			// that value.
			if (service == null)
			{
				return uint.MaxValue;
			}
			if (string.IsNullOrEmpty(configurationObjectId))
			{
				return uint.MaxValue;
			}
			if (string.IsNullOrEmpty(localPath))
			{
				return uint.MaxValue;
			}
			IStructureItem item = null;
			// The return value is ignored; item stays null when nothing is found, which gives
			// uint.MaxValue.
			service.TryFindStructuredItemByService(configurationObjectId, localPath, ref item);
			var member = item?.GetService<IMember>();
			if (member == null)
			{
				return uint.MaxValue;
			}
			return member.Id;
		}
	}
}
