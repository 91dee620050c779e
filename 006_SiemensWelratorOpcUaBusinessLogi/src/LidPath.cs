using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
	using Siemens.Automation.DomainServices.StructureProvider;
	using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Implements the evaluation of the LidPath for blockinterface members
	/// </summary>
	internal class LidPath
	{
		#region Public methods

		/// <summary>
		/// Evaluates the LidPath for the given member using the LidPath extension
		/// </summary>
		/// <param name="member">the member</param>
		/// <returns>array of integer</returns>
		public static uint [] Evaluate(IMember member) 
			=> member?.LidPath;

		/// <summary>
		/// Evaluates the LidPath of the given member based on the local Path
		/// </summary>
		/// <param name="configurationObjectId"></param>
		/// <param name="localPath"></param>
		/// <param name="service"></param>
		/// <returns></returns>
		public static uint [] Evaluate(string configurationObjectId, string localPath, IStructureItemParserService service)
		{
			if (service == null)
			{
				return null;
			}
			if (string.IsNullOrEmpty(configurationObjectId))
			{
				return null;
			}
			if (string.IsNullOrEmpty(localPath))
			{
				return null;
			}
			IStructureItem item = null;
			// The return value is ignored; a failed lookup leaves item null, and the method then
			// returns null.
			service.TryFindStructuredItemByService(configurationObjectId, localPath, ref item);
			var member = item?.GetService<IMember>();
			if (member == null)
			{
				return null;
			}

			// The member's array is returned as it is, not copied, so callers should not change
			// it.
			return member.LidPath;
		}

		/// <summary>
		/// Compares two lids
		/// </summary>
		/// <param name="lp1">the first</param>
		/// <param name="lp2">the last</param>
		/// <returns>true is the lids are equal else false</returns>
		public static bool Equal(IReadOnlyList<int> lp1, IReadOnlyList<int> lp2)
		{
			// Null never equals anything here, not even another null.
			if (lp1 == null)
			{
				return false;
			}
			if (lp2 == null)
			{
				return false;
			}
			// Lists of different length are unequal; two empty lists are equal.
			if (lp1.Count != lp2.Count)
			{
				return false;
			}
			var counter = lp1.Count;
			for (var i = 0; i < counter; i++)
			{
				if (lp1[i] != lp2[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Compares two lids
		/// </summary>
		/// <param name="lp1">the first</param>
		/// <param name="lp2">the last</param>
		/// <returns>true is the lids are equal else false</returns>
		public static bool Equal(IReadOnlyList<uint> lp1, IReadOnlyList<uint> lp2)
		{
			// Same rules as the int overload: null never matches, and two empty lists match.
			if (lp1 == null)
			{
				return false;
			}
			if (lp2 == null)
			{
				return false;
			}
			if (lp1.Count != lp2.Count)
			{
				return false;
			}
			var counter = lp1.Count;
			for (var i = 0; i < counter; i++)
			{
				if (lp1[i] != lp2[i])
				{
					return false;
				}
			}
			return true;
		}
		#endregion
	}
}
