using System;
using System.Collections.Generic;
using System.Linq;
using OpcUa.Itf.Interfaces.ClientExtension;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base
{
  /// <summary>
  /// The DLC through which every part of the OPC UA business logic reaches the OPC UA service of its
  /// working context: it creates the service factory and the service on attach and hands out the
  /// service, the factory, the data handler for the download data records and the factory's services.
  /// </summary>
  internal class OpcUaServiceDlc : DlcBase, IServiceProvider, IOpcUaService
  {
    private ServiceFactory m_ServiceFactory;
    private OpcUaService m_OpcUaService;
    private HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa.IDataHandler m_DataRecords;

    private OpcUaServiceDlc()
    {
    }

    /// <summary>the product extensions registered for OPC UA clients (none in this build)</summary>
    internal static List<IOpcUaProductExtensions> ProductExtensions { get; } = new List<IOpcUaProductExtensions>();

    protected override void PostAttach()
    {
      base.PostAttach();
      m_ServiceFactory = new ServiceFactory(WorkingContext.DlcManager);
      m_ServiceFactory.AddService<IEnumerable<IOpcUaProductExtensions>>(ProductExtensions.ToList());
      m_OpcUaService = new OpcUaService(m_ServiceFactory, WorkingContext);
    }

    protected override void PreDetach()
    {
      m_DataRecords = null;
      m_OpcUaService = null;
      m_ServiceFactory = null;
      base.PreDetach();
    }

    #region IOpcUaService (some callers take the DLC itself for the service)

    public IServiceFactory ServiceFactory => m_ServiceFactory;

    public DataHandler.IDataHandler Subscribe(ISubscriber subscriber, string configurationCoreObjectId) => m_OpcUaService?.Subscribe(subscriber, configurationCoreObjectId);

    public DataHandler.IDataHandler FindDataHandler(string configurationCoreObjectId) => m_OpcUaService?.FindDataHandler(configurationCoreObjectId);

    public DataHandler.IDataHandler GetDataHandler(string configurationCoreObjectId) => m_OpcUaService?.GetDataHandler(configurationCoreObjectId);

    public void Unsubscribe(ISubscriber subscriber, string configurationCoreObjectId) => m_OpcUaService?.Unsubscribe(subscriber, configurationCoreObjectId);

    #endregion

    /// <summary>
    /// IOpcUaService: the service; IServiceFactory: the factory; the host's data handler: the
    /// generator of the server-interface data records; anything else: what the factory provides.
    /// </summary>
    public object GetService(Type serviceType)
    {
      if (m_OpcUaService == null || serviceType == null)
      {
        return null;
      }
      if (serviceType == typeof(IOpcUaService) || serviceType == typeof(OpcUaService))
      {
        return m_OpcUaService;
      }
      if (serviceType == typeof(IServiceFactory) || serviceType == typeof(ServiceFactory))
      {
        return m_ServiceFactory;
      }
      if (serviceType == typeof(HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa.IDataHandler))
      {
        return m_DataRecords ?? (m_DataRecords = new Services.ServerInterfaceGenerateDataRecords(m_OpcUaService, ProductExtensions));
      }
      return m_ServiceFactory.GetService(serviceType);
    }
  }
}
