using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.UserInterface.Views
{
    /// <summary>
    /// Defines capabilities for handling the displayed data within the OPC UA Editor.
    /// </summary>
    internal interface IViewContentHandler
    {
        /// <summary>
        /// Sets the header text of a tab page (<see cref="ReaderWriterView"/>, <see cref="MethodView"/>, <see cref="ServerInterfaceView"/>)
        /// </summary>
        /// <param name="newText">The new text of the header</param>
        void SetHeaderText(string newText);

        /// <summary>
        /// Writes the new content from the editor data (<see cref="IDataNode"/>) into the grid.
        /// </summary>
        /// <param name="nodes">Data node content to be applied.</param>
        /// <param name="startIndex">Storage beginning index</param>
        void WriteNewContent(IEnumerable<IDataNode> nodes, int startIndex);

        /// <summary>
        /// Inserts the new content from the editor data (<see cref="IDataNode"/>) into the grid.
        /// </summary>
        /// <param name="nodes">Data node content to be applied.</param>
        /// <param name="startIndex">Storage beginning index</param>
        void InsertContent(IEnumerable<IDataNode> nodes, int startIndex);

        /// <summary>
        /// Clears previously shown content <see cref="IDataNode"/> in grid.
        /// </summary>
        void Clear();

        /// <summary>
        /// Rebuilds complete grid
        /// </summary>
        void RebuildGrid();
    }
}
