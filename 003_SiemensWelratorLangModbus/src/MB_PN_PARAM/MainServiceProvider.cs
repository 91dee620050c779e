/*
 * Provides the compiler feedback IDs for this technological object and creates its domain objects.
 * It also supplies the texts and icon used when adding a new object. GetService exposes the class
 * itself for three of the interfaces it implements.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System;
using System.Drawing;
using Siemens.Welrator.Tech.Framework.SPL;

namespace Siemens.Welrator.Lang.Modbus.MB_PN_PARAM
{
    using Locale = Siemens.Welrator.Lang.Modbus.Resource;
    /// <summary>
    /// Main Service Provider / Class
    /// Add everything needed for the Technological object factory
    /// </summary>
    internal class MainServiceProvider
        : AbstractIECPLBlockCompiler
        , IBusinessLogicObjectFactory
        , IServiceProvider
        , IAddNewTOSupport
    {
        #region Overrides from CompilerDLC

        /// <summary>
        /// The same three IDs are returned by TechnologyObjectCompiler, so compile feedback is
        /// reported the same way by both classes.
        /// </summary>
        protected override string FeedbackServiceId
        {
            get
            {
                return "ModbusTCP";
            }
        }

        protected override string ErrorMessageId
        {
            get
            {
                return "FEEDBACK_ID_TFP_COMPILE_ERROR";
            }
        }

        protected override string WarningMessageId
        {
            get
            {
                return "FEEDBACK_ID_TFP_COMPILE_WARNING";
            }
        }

        #endregion

        #region IBusinessLogicObjectFactory Member

        /// <summary>
        ///This method create the domain class
        /// </summary>
        /// <param name="coreObject">Backend object handle for communication</param>
        /// <param name="serviceCookie">Id for communication</param>
        /// <returns>Domain class, the data container for the object</returns>
        public Siemens.Automation.ObjectFrame.BusinessLogic.IBusinessLogicObject CreateBusinessLogicObject(Siemens.Automation.ObjectFrame.ICoreObject coreObject, int serviceCookie)
        {
            // Each call wraps the given core object in a new ModbusDomainClass; serviceCookie is
            // not used.
            return new ModbusDomainClass(coreObject);
        }

        #endregion

        #region IServiceProvider member

        /// <summary>
        /// Requests for IAddNewTOSupport, IServiceProvider or IBusinessLogicObjectFactory return
        /// this instance.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IAddNewTOSupport))
            {
                return this;
            }
            else if (serviceType == typeof(IServiceProvider))
            {
                return this;
            }
            else if (serviceType == typeof(IBusinessLogicObjectFactory))
            {
                return this;
            }

            // Every other service type, including the compiler base type, yields null.
            return null;
        }

        #endregion

        #region IAddNewTOSupport member

        /// <summary>
        /// These getters ignore selectedItem and always return the same resource values.
        /// </summary>
        public string GetTOLongDescription(IFilterElement selectedItem)
        {
            return Siemens.Welrator.Lang.Modbus.Resource.AddNewLongDescriptionMB_PN_PARAM;
        }

        public string GetTOType(IFilterElement selectedItem)
        {
            return Locale.AddNewToTypeMB_PN_PARAM;
        }

        public Icon GetTOTypeIcon(IFilterElement selectedItem)
        {
            return Locale.ICO_ModbusSmall;
        }

        public LCSFilterResults IsTOFeatureAvailable(ICoreObject targetController, IFilterElement selectedItem)
        {
            return default(LCSFilterResults);
        }

        public void OpenEditor(NameObjectCollection arguments)
        {
        }

        #endregion
    }
}
