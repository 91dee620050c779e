/*
 * Specialises the common interface node list handler with an empty base name, uses the given
 * configuration object id as its core object id, and overrides DropAllowed to return false.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    internal class WelratorElementsListHandler: CommonInterfaceNodeListHandler
    {
        public WelratorElementsListHandler(string configurationObjectId): base("")
        {
            this.CoreObjectId = configurationObjectId;
        }

        protected override bool DropAllowed()
        {
            return false;
        }
    }
}
