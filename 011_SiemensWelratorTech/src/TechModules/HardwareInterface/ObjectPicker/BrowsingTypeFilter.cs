namespace Siemens.Welrator.Tech.TechModules.HardwareInterface.ObjectPicker
{
	using System;
	using System.Linq;
	using Siemens.Automation.Basics.Browsing;

	/// <summary>
	/// Filters by type
	/// </summary>
	internal class BrowsingTypeFilter : IBrowsingFilter
	{
		/// <summary>
		/// string[] to compare types with
		/// </summary>
		private readonly string[] m_Types;

		/// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		/// <param name="types">
		/// gives the types to compare the browsables with
		/// </param>
		public BrowsingTypeFilter(params string[] types)
		{
			m_Types = types;
		}

		/// <summary>
		/// Filter criterium
		/// </summary>
		/// <param name="browsable">
		/// object to analyze
		/// </param>
		/// <returns>
		/// true if object can pass the filter.
		/// </returns>
		public bool MatchesFilter(IBrowsable browsable)
		{
			if (browsable == null)
			{
				throw new ArgumentNullException("browsable");
			}

			string browsableTypeName = browsable.GetBrowsableType().TypeName;
			// Uses a substring match, so a listed type such as "HSC" also matches every type name
			// that contains it. A null array throws.
			return m_Types.Any(browsableTypeName.Contains);
		}

		/// <summary>
		/// Browsing filters can be optimized by translating it in SQL. Not used by Technology.
		/// </summary>
		public object GetExpressionTree(IExpressionTreeGenerator treeGenerator)
		{
			return null;
		}

		/// <summary>
		/// Needed by interface: Returns a copy of this <see cref="BrowsingTypeFilter"/>
		/// </summary>
		public IBrowsingFilter Clone()
		{
			// The clone shares the same array as this filter.
			return new BrowsingTypeFilter(m_Types);
		}

		/// <summary>
		/// Guid was required by browser control by calling <see cref="IBrowsingFilter.GetExpressionTree"/>.
		/// Does not make impact to logic.
		/// </summary>
		/// <remarks>
		/// You will find browser filter and sorter id's in FilterManager. (Read more in e.g. TA data transport documentation).
		/// </remarks>
		public Guid FilterId { get; }
	}
}
