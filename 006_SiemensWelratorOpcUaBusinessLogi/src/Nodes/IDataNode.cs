/*
 * Describes a node shown in the OPC UA views. It exposes named property values, children evaluated
 * on demand, a parent, a node id, a host browsable and the id of the configuration object it
 * belongs to. Kind flags say whether the node is a folder, variable, object, property, method or
 * argument. Only the input and output argument flags are settable.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    interface IDataNode : System.IServiceProvider
    {
        string[] AttributeStrings();

        string GetPropertyValue(string name);

        void SetPropertyValue(string name, object value);

        /// <summary>
        /// A second setter for named property values, alongside SetPropertyValue.
        /// </summary>
        void SetPropteryValueWithoutCommand(string name, object value);

        bool HasChildren { get; }

        IEnumerable<IDataNode> EvaluateChildren();

        IInterfaceListHandler CreateListHandler();

        object Parent { get; set; }
 
        /// <summary>
        /// A generic lookup restricted to reference types, next to the Type-based GetService
        /// inherited from IServiceProvider.
        /// </summary>
        T GetService<T>() where T : class;

        string CorrespondingConfigurationObjectId { get; set; }

        bool IsFolder { get; }

        bool IsVariable { get; }

        bool IsObject { get; }

        bool IsProperty { get; }

        bool IsMethod { get; }

        bool IsArgument { get; }

        bool IsInputArgument { get; set; }

        bool IsOutputArgument { get; set; }

        string NodeId { get; set; }

        bool IsExpanded { get; set; }

        bool AllowsSettingLocalData { get; }

        IBrowsable Host { get; set; }
    }
}
