using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    /// <summary>
    /// Class to provide the default drop-target.
    /// </summary>
    internal class ClientDefaultDropTarget
    {
        /// <summary>
        /// Method to return the default drop-target.
        /// </summary>
        /// <param name="serviceProvider">the service provider.</param>
        /// <param name="viewId">the view id.</param>
        /// <returns>The browsable which should serve as default drop-target if available; null otherwise.</returns>
        public static IBrowsable GetDefaultDropTarget(IServiceProvider serviceProvider, string viewId)
        {
            // Without a model change service there is no way to find the view, so no default
            // target is offered.
            if (serviceProvider?.GetService(typeof(IModelChangeService)) is not IModelChangeService modelChangeService)
            {
                return null;
            }
            IView view = modelChangeService.GetView(viewId);
            // The view only yields a drop target if it is itself a service provider offering a
            // browsable; otherwise the result is null.
            return (view as IServiceProvider)?.GetService(typeof(IBrowsable)) as IBrowsable;
        }
    }
}
