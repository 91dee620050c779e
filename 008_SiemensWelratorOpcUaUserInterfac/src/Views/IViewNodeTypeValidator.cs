using System.Collections;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.UserInterface.Views
{
    /// <summary>
    /// Interface for implementation of validation for the source and target nodes of paste operations.
    /// </summary>
    interface IViewNodeTypeValidator
    {
        /// <summary>
        /// Check if the nodes of a list node paste command are valid.
        /// </summary>
        /// <param name="command">The command</param>
        /// <returns>Returns true if valid, false otherwise</returns>
        bool IsValidListNodeForPasteOperation(ICommand command);

        /// <summary>
        /// Check if the nodes of a tree node paste command are valid.
        /// </summary>
        /// <param name="command">The command</param>
        /// <returns>Returns true if valid, false otherwise</returns>
        bool IsValidTreeNodeForPasteOperation(ICommand command);

        /// <summary>
        /// Checks if the node types of a copy command are valid
        /// </summary>
        /// <param name="command">The command</param>
        /// <returns>Returns true if valid, false otherwise</returns>
        bool ValidSelectedNodeForCopyOperation(ICommand command);

        /// <summary>
        /// Check if the node types of the given list represent valid tree nodes.
        /// </summary>
        /// <param name="commandObjects">The node list</param>
        /// <returns>Returns true if valid, false otherwise</returns>
        bool IsValidTreeNode(IList commandObjects);

        /// <summary>
        /// Check for valid types of the nodes of the list is valid in global configuration view
        /// </summary>
        /// <returns>Returns true if valid, false otherwise</returns>
        bool IsTreeView();

        /// <summary>
        /// Check for valid types of the nodes of the list is valid in interface  view
        /// </summary>
        /// <returns>Returns true if valid, false otherwise</returns>
        bool IsInterfaceView();

        /// <summary>
        /// Check for valid types of the nodes of the list is valid in editor central view
        /// </summary>
        /// <returns>Returns true if valid, false otherwise</returns>
        bool IsCenterView();

        /// <summary>
        /// Check for valid types of the nodes of the list is valid in read/ write or method list view
        /// </summary>
        /// <returns>Returns true if valid, false otherwise</returns>
        bool IsReadWriteOrMethodList();
    }
}
