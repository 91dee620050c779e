using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.UserInterface.Views
{
    /// <summary>
    /// Defines capabilities for tree-related root finding operations.
    /// </summary>
    internal interface ITreeRootFinder
    {
        /// <summary>
        /// Finds the corresponding tree root.
        /// </summary>
        /// <param name="what">The string representation of the desired root.</param>
        /// <returns>Returns the desired tree root.</returns>
        object FindRoot(string what);
    }
}
