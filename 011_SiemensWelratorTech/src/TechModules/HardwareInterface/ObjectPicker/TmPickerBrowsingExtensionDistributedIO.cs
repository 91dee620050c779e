namespace Siemens.Welrator.Tech.TechModules.HardwareInterface.ObjectPicker
{
	using System.Linq;
	using Siemens.Automation.Basics.Browsing;
	using Siemens.Automation.CommonServices;
	using Siemens.Welrator.Tech.TmBase;
	using Siemens.Welrator.Tech.TmBase.Common;

	/// <summary>
	/// Browsing extension for ISTATION and TM_Encoder picker dialogs.
	/// This browser extension delivers all children (entries) of a specified target station parent (main project navigator root)
	/// </summary>
	internal class TmPickerBrowsingExtensionDistributedIO : AbstractDlc, IGenericBrowserBrowsingExtension
	{
		/// <summary>
		/// Gets additional children. This function is called in root level. First get all children and compare children collection with the additional collection. 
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
		/// Related objects.
		/// <para>
		/// null, if the relation name is not supported. Normally, this is detected without looking at parent.
		/// </para>
		/// </returns>
		public IBrowsableCollection GetAdditionalChildren(IBrowsable parent, string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, IBrowsableCollection targetCollection)
		{
			// Each call loads and initialises a new browser in the full project-navigator view.
			IGenericBrowser browser = (IGenericBrowser)WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.GenericBrowser");
			browser.InitBrowser("ProjectNavigator");
			browser.DefineViewScope("ProjectNavigatorFullMode");

			// Only children that are IDomainContext are kept, each replaced by its model
			// representation. The parameters relationNames, filter, sorter and targetCollection
			// are not used.
			IBrowsable[] children = (from domainContext in browser.GetChildren(parent, default(BrowsableCollectionBehavior)).OfType<IDomainContext>()
									 select domainContext.ModelRepresentation).ToArray();

			return new BrowsableCollection(children);
		}

		/// <summary>
		/// This function directly calls 'GetAdditionalChildren' we don't have predefined relation to the parent
		/// </summary>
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
