/*
 * Declares a setter for a configuration id and a generic lookup that returns a service of a
 * requested type for a given configuration id.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface IListNodeFactoryService
    {
        void SetConfigurationId(string id);
        /// <summary>
        /// The class constraint limits T to reference types, so a caller can compare the result
        /// with null.
        /// </summary>
        T GetService<T>(string configurationId) where T : class;
    }
}
