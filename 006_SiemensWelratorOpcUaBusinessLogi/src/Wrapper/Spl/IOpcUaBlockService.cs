using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
	/// <summary>
	/// This interface provides all relevant methods to manipulate all necessary data blocks and their references
	/// </summary>
	internal interface IOpcUaBlockService
	{
		/// <summary>
		/// Create the new OPC UA configuration data block.
		/// </summary>
		/// <param name="configurationCoreObject">The configuration object the block should be created for.</param>
		/// <returns>The created data block.</returns>
		ICoreObject CreateNewOpcUaConfigurationDataBlock(ICoreObject configurationCoreObject);

		/// <summary>
		/// Create a new OPC UA configuration structure for the given OPC UA configuration data block and link it.
		/// </summary>
		/// <param name="configurationCoreObject">The configuration data block.</param>
		/// <returns>The created OPC UA configuration structure.</returns>
		ICoreObject CreateNewOpcUaStorageDataBlock(ICoreObject configurationCoreObject);

        /// <summary>
        /// Add the opc client list to the configurator data block
        /// (new data fields for ExchangeTable and read/write data were automatically added, when opc client list was added - confguration structure needs to be increased)
        /// </summary>
        /// <param name="opcClientList">Opc client list list</param>
        void AddClientListToConfigurationDataBlock(ICoreObject opcClientList);

        /// <summary>
        /// Create a new Udt for a OpcClient list.
        /// </summary>
        /// <param name="listHandler">The list handler.</param>
        /// <returns>The Udt id as guid.</returns>
        Guid CreateNewInterfaceListUdt(IInterfaceListHandler listHandler);

        /// <summary>
        /// Counterpart of CreateNewInterfaceListUdt for the whole set of lists handled by one lists
        /// handler rather than a single list; the new type's id is returned as a guid.
        /// </summary>
        Guid CreateNewInterfaceListsUdt(IClientInterfaceListsHandler listsHandler);

        /// <summary>
        /// Update the references if the given client interface object is renamed.
        /// </summary>
        /// <param name="clientInterface">the client interface</param>
        /// <param name="oldName">the old name of the client interface</param>
        void ClientInterfaceRenamed(ICoreObject clientInterface, String oldName);

        /// <summary>
        /// Receives the working context and the delete action as well, so the implementation can
        /// take into account the context in which the deletion happens.
        /// </summary>
        void ClientInterfaceDeleted(ICoreObject clientInterface, IWorkingContext context, Siemens.Automation.ObjectFrame.Meta.Action deleteContextAction);

        /// <summary>
        /// Restores the given client interface.
        /// </summary>
        /// <param name="factory">The core object factory.</param>
        /// <param name="clientInterface">The client interface.</param>
        /// <param name="configurationDb">The configuration DB.</param>
        /// <param name="associatedDb">The associated DB.</param>
        /// <returns>True if the setting for locked data blocks changed.</returns>
        bool ClientInterfaceRestore(ICoreObjectFactory factory, ICoreObject clientInterface, ICoreObject configurationDb, ICoreObject associatedDb);

        /// <summary>
        /// Copies the client interface accordingly to the given scope.
        /// </summary>
        /// <param name="sourceObject">The source object.</param>
        /// <param name="targetObject">The target object.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="plcBlockService">The block service.</param>
        void ClientInterfaceCopy(ICoreObject sourceObject, ICoreObject targetObject, Scope scope, IBlockService plcBlockService);

        /// <summary>
        /// Copies the data block accordingly to the given scope.
        /// </summary>
        /// <param name="sourceObject">The source object.</param>
        /// <param name="targetObject">The target object.</param>
        /// <param name="scope">The scope.</param>
        void DataBlockCopy(ICoreObject sourceObject, ICoreObject targetObject, Scope scope);

        /// <summary>
        /// Reads the properties of the given data block.
        /// </summary>
        /// <param name="db">The data block.</param>
        /// <returns>A Dictionary with property name and value.</returns>
        Dictionary<string, string> ReadDbProperties(ICoreObject db);

        /// <summary>
        /// Marks given configuration data block as dirty
        /// </summary>
        /// <param name="clientConfiguration">configuration data block</param>
        void SetConfigurationDataBlockAsDirty(ICoreObject clientConfiguration);

        /// <summary>
        /// Removes the references kept for the given client interface configuration object.
        /// </summary>
        void RemoveAllReferencesForClientInterfaceConfiguration(ICoreObject configurationCoreObject);

        /// <summary>
        /// Returns a success flag while the compile errors are handed back through the out list and
        /// feedback goes through the message path factory. Force defaults to false, so callers must
        /// ask for it explicitly.
        /// </summary>
        bool UpdateConfigurationDataBlock(IClientConfigurationDataHandler configDataHandler, IMessagePathFactory feedbackContext, out List<CompileError> errors, bool force = false);

        /// <summary>
        /// Applies the given user-defined types to the links of the target object.
        /// </summary>
        void UpdateUdtLinks(ICoreObject targetObject, List<ICoreObject> udts);
    }
}
