/*
 * Serves the MB_CP_PARAM technology object to the framework in three roles. As a block compiler it
 * names the feedback service and the compile message IDs. As a business logic factory it wraps
 * core objects in ModbusDomainClass. As the add-new support it supplies localized descriptions and
 * an icon. GetService returns this same instance for each of the three interfaces it recognizes.
 */
using System;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using System.Drawing;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.SPL;


namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
  using Locale = Siemens.Welrator.Lang.Modbus.Resource;
  /// <summary>
  /// Basic module implementation for generating a complete new TO
  /// This contains methods for adding new TO.
  /// </summary>
  internal class MainServiceProvider : AbstractIECPLBlockCompiler, IBusinessLogicObjectFactory, IServiceProvider, IAddNewTOSupport
    {
        /// <summary>
        /// Same feedback service ID and message IDs as TechnologyObjectCompiler, so compile
        /// messages from both classes look the same.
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

        #region IBusinessLogicObjectFactory

        /// <summary>
        /// Creates the business logic object.
        /// </summary>
        /// <param name="coreObject">Object that contains our data.</param>
        /// <param name="serviceCookie">Not used.</param>
        /// <returns>
        /// the implementation of requested business logic object interface
        /// </returns>
        public IBusinessLogicObject CreateBusinessLogicObject(ICoreObject coreObject, int serviceCookie)
        {
            // Each call creates a new ModbusDomainClass around the given object. The service
            // cookie is ignored.
            return new ModbusDomainClass(coreObject);
        }

        #endregion

        #region IServiceProvider

        /// <summary>
        /// Returns this same instance for IAddNewTOSupport, IServiceProvider and
        /// IBusinessLogicObjectFactory, and null for any other type.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IAddNewTOSupport))
            {
                return this;
            }
            if (serviceType == typeof(IServiceProvider))
            {
                return this;
            }
            if (serviceType == typeof(IBusinessLogicObjectFactory))
            {
                return this;
            }

            return null;
        }

        #endregion

        #region IAddNewTOSupport Members

        /// <summary>
        /// The selected item is ignored, so every selection gets the same localized text.
        /// </summary>
        public string GetTOLongDescription(IFilterElement selectedItem)
        {
            return Locale.AddNewLongDescriptionMB_CP_PARAM;
        }

        public string GetTOType(IFilterElement selectedItem)
        {
            return Locale.AddNewToTypeMB_CP_PARAM;
        }

        public Icon GetTOTypeIcon(IFilterElement selectedItem)
        {
            return Locale.ICO_ModbusSmall;
        }

        /// <summary>
        /// Gives LCSFilterResults.None for every controller and selection.
        /// </summary>
        public LCSFilterResults IsTOFeatureAvailable(ICoreObject targetController, IFilterElement selectedItem)
        {
            return LCSFilterResults.None;
        }

        /// <summary>
        /// Opening the editor for a newly added object needs no work here.
        /// </summary>
        public void OpenEditor(Automation.Basics.NameObjectCollection arguments)
        {
            // Nothing to do
        }

        #endregion
    }
}
