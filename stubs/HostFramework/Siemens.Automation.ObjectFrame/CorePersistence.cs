// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The persistence of the in-memory project: the context of its objects, serving the notification service.</summary>
    public class CorePersistence : StandInDlc, IServiceProvider, ICorePersistence
    {
        public virtual NotificationService NotificationService { get; } = new NotificationService();

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(INotificationService) || serviceType.IsInstanceOfType(NotificationService))
            {
                return NotificationService;
            }
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        private readonly Dictionary<ICoreObject, object> m_BusinessLogics = new Dictionary<ICoreObject, object>();

    /// <summary>
    /// The business logic of a technology object, made once by the factory that the technological
    /// service names for it; null for an object no factory serves.
    /// </summary>
    public object GetBusinessLogic(ICoreObject coreObject)
    {
        object businessLogic;
        if (m_BusinessLogics.TryGetValue(coreObject, out businessLogic))
        {
            return businessLogic;
        }
        var technologicalService = WorkingContext?.DlcManager.Load("Siemens.Welrator.PlcLanguages.TechnologicalService.TechnologicalService") as Siemens.Welrator.PlcLanguages.TechnologicalService.ITechnologicalService;
        string serviceId = technologicalService?.GetServiceId(coreObject);
        var factory = serviceId == null ? null : WorkingContext.DlcManager.Load(serviceId) as Siemens.Automation.ObjectFrame.BusinessLogic.IBusinessLogicObjectFactory;
        businessLogic = factory?.CreateBusinessLogicObject(coreObject, 0);
        m_BusinessLogics[coreObject] = businessLogic;
        return businessLogic;
    }

        public bool IsReadOnly => false;

        /// <summary>The context of the project opened in the working context.</summary>
        public virtual ICoreContext ProjectContext => CoreProject.Of(WorkingContext)?.Context;

        public virtual IQueryExpression CreateQuery(string queryText) => ProjectContext?.CreateQuery(queryText);

        public CoreTransaction BeginTransaction() => default;
    }
}
