using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataElements;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.DataProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Tags = Siemens.Welrator.OpcUa.BusinessLogic.OpcUa_AttributeTags.ConfigurationBySteps;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.Controller
{
    /// <summary>
    /// View domain logic of the inspector pages of a client configuration or a client instruction:
    /// it keeps the configuration object id or the instruction's data handler the view set last and
    /// hands out the property container of the pages.
    /// </summary>
    internal class OpcUaClientViewControllerDlc : DlcBase, IViewDomainLogic, IOpcUaPvcPropertyPageSupportController, IServiceProvider
    {
        private IPropertyPageSupportDataHandler m_PropertyPageSupportDataHandler;

        private string m_ConfigurationCoreObjectId;

        private IView m_View;

        public static string DlcId { get; } = "Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.Controller.OpcUaClientViewControllerDlc";

        void IViewDomainLogic.SetView(IView view)
        {
            m_View = view;
        }

        void IViewDomainLogic.SetPayload(object payload)
        {
        }

        /// <summary>
        /// An instruction is selected: its pages read through the handler, no configuration is set.
        /// </summary>
        public void SetPropertyPageSupportDataHandler(IPropertyPageSupportDataHandler propertyPageSupportDataHandler)
        {
            m_PropertyPageSupportDataHandler = propertyPageSupportDataHandler;
            m_ConfigurationCoreObjectId = null;
        }

        /// <summary>
        /// A client configuration is selected: its pages read its connection properties.
        /// </summary>
        public void SetConfigurationCoreObjectId(string configurationCoreObjectId)
        {
            m_ConfigurationCoreObjectId = configurationCoreObjectId;
            m_PropertyPageSupportDataHandler = null;
        }

        /// <summary>
        /// A new container on every call: the client properties of the configuration set last, or the
        /// client interface, data access and operands of the instruction set last, their edits
        /// running as commands; null when neither is set.
        /// </summary>
        public IPropertyContainer GetPropertyContainer()
        {
            var opcUaService = (WorkingContext?.DlcManager?.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)?.GetService(typeof(IOpcUaService)) as IOpcUaService;
            if (!string.IsNullOrEmpty(m_ConfigurationCoreObjectId))
            {
                var dataHandler = opcUaService?.GetDataHandler(m_ConfigurationCoreObjectId) as IClientConfigurationDataHandler;
                return dataHandler?.GetClientPropertiesPropertyContainer(opcUaService.ServiceFactory.GetService<ICommandHelper>());
            }
            if (m_PropertyPageSupportDataHandler != null && opcUaService != null)
            {
                return GetInstructionPropertyContainer(opcUaService);
            }
            return null;
        }

        /// <summary>
        /// The pages of an instruction call: the client interface it works with (one of the client
        /// interfaces of its controller; choosing one fills the call's connection operands), its
        /// list when it works on one (choosing one fills the list operands) and one adapter per
        /// operand of the configuration steps, read and written on the call.
        /// </summary>
        private IPropertyContainer GetInstructionPropertyContainer(IOpcUaService opcUaService)
        {
            var handler = m_PropertyPageSupportDataHandler;
            var commandHelper = opcUaService.ServiceFactory.GetService<ICommandHelper>();
            var configurations = new ClientConfigurationsDataProvider(opcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>());
            string targetId = handler.EnvironmentTarget()?.Id.ToString();
            var container = new PropertyContainer();

            container.AddPropertyAdapter(new CommandBasedPropertyAdapter<IConfigurationDataElement>(Tags.ClientInterface,
                adapter =>
                {
                    string dataBlockName = handler.GetConfigurationDbNameFromInstructionOperand();
                    return string.IsNullOrEmpty(dataBlockName) ? null : configurations.GetConfigurations(targetId).FirstOrDefault(c => c.ConfigurationDataBlockName == dataBlockName);
                },
                (adapter, value) =>
                {
                    if (value != null)
                    {
                        handler.SetSelectedClientInterface(value);
                        handler.UpdateInstructionOperands();
                    }
                },
                commandHelper, typeof(Resources.BusinessLogic), new ChoiceTypeConverter(() => configurations.GetConfigurations(targetId).ToArray())));

            if (handler is INodeListPropertyPageSupportDataHandler listHandler)
            {
                string listTag = handler is UaReadListDataHandler ? Tags.ReadList
                    : handler is UaWriteListDataHandler ? Tags.WriteList
                    : handler is UaNodeGetHandleListDataHandler || handler is UaNodeReleaseHandleListDataHandler ? Tags.ReadWriteList
                    : Tags.MethodList;
                container.AddPropertyAdapter(new CommandBasedPropertyAdapter<string>(listTag,
                    adapter => listHandler.GetNodeListNameFromReferenceOperand(),
                    (adapter, value) => listHandler.SetInstructionOperandsForSelectedNodeList(value, null),
                    commandHelper, typeof(Resources.BusinessLogic)));
            }

            var choices = new[] { Tags.ClientInterface, Tags.ReadList, Tags.WriteList, Tags.ReadWriteList, Tags.MethodList, Tags.Method };
            foreach (string tag in typeof(Tags).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => (string)f.GetValue(null)).Except(choices))
            {
                string operand = tag.Replace("tag_", string.Empty);
                container.AddPropertyAdapter(new OperandPropertyAdapter<string>(tag,
                    adapter => handler.GetInstructionOperand(operand),
                    (adapter, value) => handler.SetInstructionOperand(operand, value),
                    commandHelper, typeof(Resources.BusinessLogic), pageSupport: handler.GetPropertyPageSupport()));
            }
            return container;
        }

        /// <summary>Offers the elements a delegate gives as the values to choose from, shown by their names.</summary>
        private class ChoiceTypeConverter : TypeConverter
        {
            private readonly Func<ICollection> m_Values;

            public ChoiceTypeConverter(Func<ICollection> values)
            {
                m_Values = values;
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) => new StandardValuesCollection(m_Values());

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(string) && value is IDataElement element)
                {
                    return element.Name;
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == typeof(IWorkingContext))
            {
                return WorkingContext;
            }
            if (serviceType == typeof(IView))
            {
                return m_View;
            }
            return null;
        }
    }
}
