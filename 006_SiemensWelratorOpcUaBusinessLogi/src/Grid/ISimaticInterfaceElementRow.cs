using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Grid
{
    interface ISimaticInterfaceElementRow
    {
        /// <summary>
        /// Sets the property RemoveUnusedExpressions to true and then calls MappedBrowsableList.DisposeCollection()
        /// </summary>
        void DisposeCollection();

        /// <summary>
        /// Adds a browsable to the children of this instance.
        /// </summary>
        bool AddChild(IBrowsable browsable);

        /// <summary>
        /// Inserts a new child into the current children of this instance
        /// </summary>
        /// <param name="startIndex">The start to insert the new children</param>
        /// <param name="rootNode">The parent node on which a node has been added</param>
        /// <param name="node">The new inserted node</param>
        void InsertChild(int startIndex, IDataNode rootNode, IDataNode node);

        /// <summary>
        /// Removes a browsable from the children of this instance.
        /// </summary>
        void RemoveChild(IBrowsable browsable);

        /// <summary>
        /// Tries to find a row in SimaticInterfaceElementRow collection
        /// </summary>
        /// <param name="item">The item to find</param>
        object FindRow(object item);

        /// <summary>
        /// Retrieves a list off all expanded rows (including the node itself)
        /// </summary>
        List<IBrowsableRow> CurrentExpandedRows();

        /// <summary>
        /// Checks if a browsable row is in expanded state
        /// </summary>
        bool IsRowExpanded();

        /// <summary>
        /// Gets the number of rows which are in the container or sub containers
        /// </summary>
        int NbRowsOfExpandedRows();
    }
}
