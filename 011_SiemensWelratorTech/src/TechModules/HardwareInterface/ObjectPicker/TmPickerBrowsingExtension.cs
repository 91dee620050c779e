namespace Siemens.Welrator.Tech.TechModules.HardwareInterface.ObjectPicker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Siemens.Automation.Basics.Browsing;
	using Siemens.Automation.CommonServices;
	using Siemens.Welrator.HwConfiguration.Basics.Basics;
	using Siemens.Welrator.HwConfiguration.Model;
	using Siemens.Welrator.Tech.TmBase;
	using Siemens.Welrator.Tech.TmBase.Common;
	using Siemens.Welrator.Tech.TmBase.Utilities;

	/// <summary>
	/// Browsing extension for ISTATION and TM_Encoder picker dialogs.
	/// This browser extension delivers all children (entries) of a specified target station parent (main project navigator root)
	/// </summary>
	internal class TmPickerBrowsingExtension : AbstractDlc, IGenericBrowserBrowsingExtension
	{
		/// <summary>
		/// Returns an instance of browsable collection which contains all children of the submodule <paramref name="parent"/> and does not 
		/// contain modules of the type defined in the array <paramref name="relationNames"/>, handled by the this class and not allowed by technology.
		/// </summary>
		/// <param name="parent">
		/// Parent element to get relations from.
		/// </param>
		/// <param name="relationNames">
		/// List of relations to expand.
		/// </param>
		/// <param name="filter">
		/// Filter can be used to prefilter result list.
		/// </param>
		/// <param name="sorter">
		/// Sorts the result collection.
		/// </param>
		/// <param name="targetCollection">
		/// The optional target collection to feed. If not given, a new instance will be created.
		/// </param>
		/// <returns>
		/// Returns a browsable collection which does not allow the submodules mentioned in the array <paramref name="relationNames"/>.
		/// <para>
		/// null, if the relation name is not supported. Normally, this is detected without looking at parent.
		/// </para>
		/// </returns>
		public IBrowsableCollection GetAdditionalChildren(IBrowsable parent, string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, IBrowsableCollection targetCollection)
		{
			// Only relationNames[0] is read. An empty array throws IndexOutOfRangeException.
			if (relationNames == null)
			{
				throw new ArgumentNullException("relationNames");
			}

			IConfigBase configObject;
			if (!EvvazaHelper.TryGetConfigBase(parent, out configObject))
			{
				// Returns null for a parent without a config object, which is the same signal as
				// an unsupported relation.
				return null;
			}

			// A null filter lets every linked object through. Each result is wrapped so it can be
			// sorted and show its IO channel type.
			List<Submodule> submodules = (from b in configObject.BaseActions.LinkAccess.GetLinkedObjects(relationNames[0]).Cast<IBrowsable>()
										  where filter == null || filter.MatchesFilter(b)
										  select new Submodule(b)).ToList();
			// Sorts by position number using Submodule.CompareTo. The sorter argument is not used.
			submodules.Sort();

			return new BrowsableCollection(submodules);
		}

		/// <summary>
		/// Delegates call to <see cref="GetAdditionalChildren"/>
		/// </summary>
		/// <param name="parent">
		/// Parent element to get relations from.
		/// </param>
		/// <param name="relationNames">
		/// List of relations to expand.
		/// </param>
		/// <param name="filter">
		/// Filter can be used to prefilter result list.
		/// </param>
		/// <param name="sorter">
		/// Sorts the result collection.
		/// </param>
		/// <param name="collectionBehavior">
		/// The behavior of the collection, especially concerning resizing behavior.
		/// <para/>
		/// See <see cref="BrowsableCollectionBehavior"/>.
		/// </param>
		/// <returns>
		/// Related objects.
		/// <para>
		/// null, if the relation name is not supported. Normally, this is detected without looking at parent.
		/// </para>
		/// </returns>
		public IBrowsableCollection GetChildren(IBrowsable parent, string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, BrowsableCollectionBehavior collectionBehavior)
		{
			return GetAdditionalChildren(parent, relationNames, filter, sorter, null);
		}

		/// <summary>
		/// This hook extension does not support queries like "GetNeighbouringObjects" also known as <see cref="IBrowsingFilter"/>.
		/// </summary>
		public bool SupportsMultiRelationQuery
		{
			get
			{
				return false;
			}
		}
	}
}
