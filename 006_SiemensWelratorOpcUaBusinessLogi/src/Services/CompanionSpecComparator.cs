/*
 * Checks a list of core objects by reading each one's server configuration, and collects those
 * whose configuration cannot be read or yields no root nodes. ShouldBeRemoved loops over the
 * objects; ReadConfiguration judges one object; TryReadConfiguration does the actual read through
 * a ServerConfigurationReader built for that object's Id string.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;
using ErrorInformation = Siemens.Welrator.OpcUa.Base.Types.UaNodeSet.ErrorInformation;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal class CompanionSpecComparator
    {
        private readonly IOpcUaService m_OpcUaService;

        public CompanionSpecComparator(IOpcUaService opcUaService)
        {
            m_OpcUaService = opcUaService;
        }

        /// <summary>
        /// Returns true when at least one object failed. errorInfo is overwritten on each
        /// iteration, so it reflects only the last object read: for [A fails with an error, B
        /// valid], the list holds A but errorInfo ends as null.
        /// </summary>
        public bool ShouldBeRemoved(List<ICoreObject> source, out List<ICoreObject> objectsToBeRemoved,
            out ErrorInformation errorInfo)
        {
            errorInfo = null;
            var configurationsToBeReloaded = new List<ICoreObject>();

            foreach (var obj in source)
            {
                var isValid = ReadConfiguration(obj, out errorInfo);

                if (!isValid)
                {
                    configurationsToBeReloaded.Add(obj);
                }
            }

            objectsToBeRemoved = configurationsToBeReloaded;
            return configurationsToBeReloaded.Count > 0;
        }

        /// <summary>
        /// An object is valid only when the read succeeds and the parsed node set has at least one
        /// root. On a failed read, the node set's error information is passed out if it has any.
        /// </summary>
        private bool ReadConfiguration(ICoreObject obj, out ErrorInformation errorInfo)
        {
            errorInfo = null;
            var configurationId = obj.Id.ToString();

            if (!TryReadConfiguration(configurationId, out var parser))
            {
                var uaNodeSet = parser?.UaNodeSet;
                if (uaNodeSet != null && uaNodeSet.HasErrorInfo)
                {
                    errorInfo = uaNodeSet.ErrorInfo;
                }

                return false;
            }

            var nodeSet = parser?.UaNodeSet;

            return nodeSet?.Roots != null && nodeSet.Roots.Count() > 0;
        }

        private bool TryReadConfiguration(string configurationId, out IUaXmlParser opcParser)
        {
            var reader = new ServerConfigurationReader(m_OpcUaService, configurationId);

            return reader.ReadConfiguration(out opcParser);
        }
    }
}
