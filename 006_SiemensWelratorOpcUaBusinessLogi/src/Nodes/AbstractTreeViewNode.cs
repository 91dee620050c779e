using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Base for every client interface tree node; it holds the name and configuration id and
    /// performs renames against the core objects.
    /// </summary>
    internal abstract class AbstractTreeViewNode : ClientInterfaceTreeViewNodeListHandler, IDataNode
    {
        /// <summary>
        /// Static and shared by all nodes: set just before a rename transaction so the undo text
        /// can name the list type.
        /// </summary>
        private static string m_ListType;

        public bool AllowsSettingLocalData { get; } = true;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="nodeName">Name of the node</param>
        /// <param name="configurationObjectId">Id of the node</param>
        protected AbstractTreeViewNode(string nodeName, string configurationObjectId) : base(configurationObjectId)
		{
            Name = nodeName;
            ConfigurationObjectId = configurationObjectId;
        }

		/// <summary>
		/// Must be set before any rename or core lookup; ObjectFrameNavigationService reads it
		/// without a null check.
		/// </summary>
		public IServiceFactory ServiceProvider { protected get; set; }

		/// <summary>
		/// Provides the object frame navigation service.
		/// </summary>
		protected IObjectFrameNavigationService ObjectFrameNavigationService => ServiceProvider.GetService<IObjectFrameNavigationService>();

        /// <summary>
        /// Provides configuration object id 
        /// </summary>
        public string ConfigurationObjectId { get; }

        /// <summary>
        /// Stores the new node name in core
        /// </summary>
        /// <param name="newName">node name</param>
        /// <param name="renamedUdts"> invokable block for udts to be renamed if valid</param>
        protected void StoreCoreNodeName(string newName,Action<String> renamedUdts)
        {
            // A node whose current name is null or empty is never renamed, whatever the new name.
            if (string.IsNullOrEmpty(Name))
            {
                return;
            }

            var oldName = string.Empty;

            // The local name and the handler name change before the transaction, so they are not
            // part of the undone work.
            Name = newName;
            
            // oldName stays empty unless a handler is found for this core object id.
            var listHandlerService = ServiceProvider.GetService<IClientInterfaceListHandlerService>();

            if (listHandlerService.TryGetListByCoreObjectId(CoreObjectId, out IInterfaceListHandler handler))
            {
                oldName = handler.Name;
                handler.Name = newName;
            }

            var listCoreObject = ObjectFrameNavigationService?.LookupCoreObject(CoreObjectId);
            var parentCoreObject = listCoreObject?.GetParent();

            // Without a parent core object there is no transaction: the local and handler names
            // are already changed but the core name and linked data types are not.
            if (parentCoreObject == null)
            {
                return;
            }

            // The core rename and the data type update run together inside the transaction, so one
            // undo reverts both.
            Action setName = () =>
            {
                listCoreObject.SetName(Name);
                renamedUdts(oldName);
            };

            // Without a registered handler for this core object the list type is left empty.
            m_ListType = handler != null ? listHandlerService.GetClientInterfaceListTypeById(handler.Id) : string.Empty;

            // Input validation is turned off for this transaction.
            var parameters = new NameObjectCollection
            {
                {"RequiresInputValidation", "false"}
            };

            // Undo is recorded on the containing object, the parent's parent.
            parentCoreObject.InTransaction(setName, TargetUndoBehavior.ContainingObject, null, parameters, UndoRedoText, new[] { parentCoreObject.GetParent() });
        }

        /// <summary>
        /// Stores the new node name in core without undo/redo/transaction
        /// </summary>
        /// <param name="newName">node name</param>
        protected void StoreNameOnly(string newName)
        {
            // A node whose current name is null or empty is never renamed.
            if (string.IsNullOrEmpty(Name))
            {
                return;
            }

            Name = newName;
        }

        /// <summary>
        /// Checks when 'node' is corresponding node
        /// </summary>
        /// <param name="node">Node object</param>
        /// <returns>'true' – corrsponding node 
        ///          'false' –not corresponding node</returns>
        public abstract bool HasCorrectSigniture(object node);

        /// <summary>
        /// Checks if the node with the same name exists in the list
        /// </summary>
        /// <param name="name"> Node name </param>
        /// <param name="handler"> List of existing nodes </param>
        /// <returns>'true' – yes, node with same name exists in the list
        ///          'false' –no node with same name exists in the list </returns>
        public abstract bool CheckIfNodeWithSameNameExists(string name, IInterfaceListHandler handler); 

        /// <summary>
        /// Reads core node/folder name
        /// </summary>
        /// <returns> node or folder core name</returns>
        protected string ReadCoreNodeName()
        {
			// Falls back to the local Name when the service is missing or the core object is not
			// found.
			var coreObject = ObjectFrameNavigationService?.LookupCoreObject(CoreObjectId);

			if (coreObject != null)
				return coreObject.GetName();

			return Name;
        }

        /// <summary>
        /// Only answers for its own node types and returns null for anything else; derived classes
        /// add their own.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(AbstractTreeViewNode))
            {
                return this;
            }
            if (serviceType == typeof(IDataNode))
            {
                return this;
            }
            return null;
        }

        public virtual string[] AttributeStrings()
        {
            return null;
        }

        public virtual string GetPropertyValue(string name)
        {
            return Name;
        }

        public virtual void SetPropertyValue(string name, Object value)
        {
        }

        public virtual void SetPropteryValueWithoutCommand(string name, Object value)
        {
        }
	
        public virtual bool HasChildren
        {
            get { return true; }
        }

        public virtual IEnumerable<IDataNode> EvaluateChildren()
        {
            return null;
        }

        public virtual IInterfaceListHandler CreateListHandler()
        {
            return null;
        }

        public virtual T GetService<T>() where T : class
        {
            return GetService(typeof(T)) as T;
        }
    
        public virtual Object Parent { get; set;  }
		
        public virtual string CorrespondingConfigurationObjectId { get; set; }
        
        public virtual bool IsFolder { get; protected set; }

        public virtual bool IsVariable { get; protected set; }
        
        public virtual bool IsProperty { get; protected set; }

        public virtual bool IsObject { get; protected set; }

        public virtual bool IsMethod { get; protected set; }

        public virtual bool IsArgument { get; protected set; }

        public virtual bool IsInputArgument { get; set; }

        public virtual bool IsOutputArgument { get; set; }

        public virtual string NodeId { get; set;  }

        public virtual IBrowsable Host { get; set; }

        public bool IsExpanded { get; set; }
        
        protected override bool DropAllowed()
        {
            return false;
        }

        /// <summary>
        /// Reads the shared m_ListType, so the text reflects the list type of the latest rename.
        /// </summary>
        private static MultiLanguageString UndoRedoText(ICommand cmd)
        {
            return new MultiLanguageString(nameof(Resources.BusinessLogic.Undo_NodeListRename), typeof(Resources.BusinessLogic), m_ListType);
        }
    }
}
