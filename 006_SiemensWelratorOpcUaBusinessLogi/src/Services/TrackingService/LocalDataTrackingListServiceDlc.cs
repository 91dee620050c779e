/*
 * Creates the local data tracking list service once the DLC is attached, building it on the shared
 * OPC UA service, and hands it out through GetService.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.TrackingService
{
	using Siemens.Welrator.OpcUa.BusinessLogic.Base;
	using System;

	internal class LocalDataTrackingListServiceDlc : DlcBase, IServiceProvider
	{
		#region Private member
		private LocalDataTrackingListService m_LocalDataTrackingListService;
		#endregion

		/// <summary>
		/// If the DLC manager or the OPC UA service cannot be obtained, the method returns early,
		/// leaves the field null and skips base.PostAttach.
		/// </summary>
		protected override void PostAttach()
		{
			var dlcMgr = WorkingContext.DlcManager;
			if (dlcMgr == null)
			{
				return;
			}

			var serviceProvider = dlcMgr.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
			var opcUaServices = serviceProvider?.GetService(typeof(IOpcUaService)) as IOpcUaService;
			if (opcUaServices == null)
			{
				return;
			}
			m_LocalDataTrackingListService = new LocalDataTrackingListService(opcUaServices);

			base.PostAttach();
		}

		/// <summary>
		/// Returns null for every other type, and also for the tracking list type when PostAttach
		/// exited early.
		/// </summary>
		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(ILocalDataTrackingListService))
			{
				return m_LocalDataTrackingListService;
			}
			return null;
		}
	}
}
