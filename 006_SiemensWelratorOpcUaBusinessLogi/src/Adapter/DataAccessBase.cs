using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Model;
using IExpando = Siemens.Automation.ObjectFrame.CoreBrowsing.IExpando;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Adapter
{
    /// <summary>
    /// Implementation of data access base class.
    /// </summary>
    internal class DataAccessBase
    {
        /// <summary>
        /// Gets the ObjectFrame-Service for query of the core object.
        /// </summary>
        protected IObjectFrameNavigationService ObjectFrameNavigationService { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataAccessBase" /> class.
        /// </summary>
        /// <param name="objectFrameNavigationService">The object frame navigation service.</param>
        internal DataAccessBase(IObjectFrameNavigationService objectFrameNavigationService)
        {
            ObjectFrameNavigationService = objectFrameNavigationService;
        }

        /// <summary>
        /// Gets the expando attribute set.
        /// </summary>
        /// <param name="coreObjectId">The core object identifier.</param>
        /// <returns>Returns the expando attribute set.</returns>
        protected IGenericAttributeSet GetExpandoAttributeSet(string coreObjectId)
        {
            // Lookup and cast are not checked; if the object has no set of this type the result is
            // null, and callers must handle that.
            var coreObject = ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
            var result = coreObject.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet;
            return result;
        }
    }
}
