/*
 * Exposes one ModelChangeService through IServiceProvider. The service is created in PostAttach
 * before the base attach logic runs, so GetService returns null for IModelChangeService until the
 * object is attached. It returns itself for its own type and null for any other type.
 */
using System;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class ModelChangeServiceDlc : DlcBase,
                                        IServiceProvider
    {
        public const string DlcId = "Siemens.Welrator.OpcUa.UserInterface.Services.ModelChangeServiceDlc";
        private IModelChangeService m_ModelChangeService;

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(ModelChangeServiceDlc))
            {
                return this;
            }
            if (serviceType == typeof(IModelChangeService))
            {
                return m_ModelChangeService;
            }
            return null;
        }

        protected override void PostAttach()
        {
            m_ModelChangeService = new ModelChangeService();
            base.PostAttach();
        }
    }
}
