using System;
using System.Collections.Generic;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Handles the SIMATIC interface list and its grid.
    /// </summary>
    internal interface ISimaticListNodeService
    {
        /// <summary>
        /// Sets the culture info of the project for the interface list handler
        /// </summary>
        /// <param name="uaDataNode"></param>
        void SetCultureInfo(UaDataServerNode uaDataNode);

        /// <summary>
        /// Get the interface list handler
        /// </summary>
        IInterfaceListHandler GetInterfaceHandler();

        /// <summary>
        /// Reads the interface list and returns the SIMATIC interface list handler
        /// </summary>
        IInterfaceListHandler ReadSimaticInterfaceList();

        #region Import Client Interface nodes

        /// <summary>
        /// Imports a file and reports the nodes through createNewNode; the returned error
        /// information describes any failure; cancelable lets the user stop the import.
        /// </summary>
        UaNodeSet.ErrorInformation ImportInterface(String fileName, Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode, ICancelable cancelable);

        #endregion

        #region Read Client Interfaces

        /// <summary>
        /// Read client interface nodes plus corresponding opc model file
        /// </summary>
        void ReadInterfaceList(Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode);

        #endregion

        #region Refresh Client Interfaces

        /// <summary>
        /// Refresh client interface nodes plus corresponding opc model file
        /// </summary>
        void RefreshInterfaceList(Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode);

        #endregion

        #region Undo/Redo

        /// <summary>
        /// emptyGrid clears the grid before createNewNode fills it again.
        /// </summary>
        void UndoRedo(Action emptyGrid, Action<IEnumerable<IDataNode>, Action, Func<UaNodeSet, UaInstance, IDataNode>> createNewNode);

        #endregion

        /// <summary>
        /// Call before Delete to find out whether the row may be removed.
        /// </summary>
        bool CanDelete(IBrowsableRow row);

        /// <summary>
        /// Removes the row from the SIMATIC list.
        /// </summary>
        void Delete(IBrowsableRow row);
    }
}
