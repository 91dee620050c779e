using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.Tech.PIDClassic.FB.AddNewTOSupport
{
    /// <summary>
    /// Interface to the FB model
    /// </summary>
    internal interface IAddNewTODialogSupport
    {
        /// <summary>
        /// The long descriptions in the properties for the AddNewTO dialog.
        /// </summary>
        /// <value>The long description.</value>
        string TOLongDescription { get; }

        /// <summary>
        /// Gets the TOType of the generic STL representation for the concrete FB.
        /// </summary>
        /// <value>
        /// The TOType of the STL representation.
        /// </value>
        string TOType { get; }

        /// <summary>
        /// Gets the icon for the toolbox.
        /// </summary>
        /// <value>The icon for the toolbox.</value>
        Icon Icon { get; }

        /// <summary>
        /// Gets the library source filter results.
        /// </summary>
        /// <value>
        /// The library source filter results.
        /// </value>
        LCSFilterResults LCSFilterResults { get; }

        /// <summary>
        /// Gets the GUID of the FB.
        /// </summary>
        /// <value>
        /// The GUID of the FB.
        /// </value>
        string TypeGuid { get; }
    }
}
