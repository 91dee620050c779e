// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IPathNavigator
    {
        /// <summary>Builds the navigation path (breadcrumb) of the object.</summary>
        void Create(Siemens.Automation.Basics.Browsing.IBrowsable target);
    }
}
