// Part of the stand-in for the host framework.
using System.Collections;
using System;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Localization;
using Siemens.Automation.ObjectFrame;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// The blocks of a controller of the in-memory project: a data block has the block class DB and
    /// its number in the Number attribute.
    /// </summary>
    public class BlockService : StandInDlc, IBlockService, IBlockEventsLegacy, IBlockLookupLegacy, IBlockFactoryLegacy
    {
        /// <summary>The block of the controller (or folder) with this name; a data block for the class DB, any block for Unspecific.</summary>
        public ICoreObject FindBlockByName(object parent, object blockClass, object name)
        {
            var owner = parent as CoreObject;
            string text = name as string;
            if (owner == null || string.IsNullOrEmpty(text))
            {
                return null;
            }
            bool dataBlocksOnly = blockClass is BlockClass kind && kind == BlockClass.DB;
            bool dataTypes = blockClass is BlockClass typeKind && typeKind == BlockClass.Udt;
            return owner.Descendants().FirstOrDefault(o => (dataTypes ? o.IsTypeOf("DataType") : o.IsTypeOf("DataBlock") || (!dataBlocksOnly && o.IsTypeOf("Block")))
                && string.Equals(o.Name, text, StringComparison.OrdinalIgnoreCase));
        }

        public ICoreObject[] FindBlockByAddress(ICoreObject target, BlockClass blockClass, int number)
        {
            var owner = target as CoreObject;
            if (owner == null || blockClass != BlockClass.DB)
            {
                return new ICoreObject[0];
            }
            string text = number.ToString(CultureInfo.InvariantCulture);
            return owner.Descendants().Where(o => o.IsTypeOf("DataBlock") && string.Equals(o.GetAttribute("Number") as string, text, StringComparison.Ordinal)).ToArray<ICoreObject>();
        }

        private readonly Dictionary<ICoreObject, BlockDeletedEventHandler> m_Deleted = new Dictionary<ICoreObject, BlockDeletedEventHandler>();
        private readonly Dictionary<ICoreObject, BlockModifiedEventHandler> m_Modified = new Dictionary<ICoreObject, BlockModifiedEventHandler>();

        /// <summary>Calls the handler when a block of the controller is deleted.</summary>
        public void AddBlockDeletedHandler(ICoreObject target, BlockClass blockClass, BlockDeletedEventHandler handler)
        {
            m_Deleted.TryGetValue(target, out BlockDeletedEventHandler handlers);
            m_Deleted[target] = handlers + handler;
            foreach (CoreObject block in (target as CoreObject)?.Descendants().Where(o => o.IsTypeOf("DataBlock")) ?? Enumerable.Empty<CoreObject>())
            {
                block.ObjectDeletedEvent -= OnObjectDeleted;
                block.ObjectDeletedEvent += OnObjectDeleted;
            }
        }

        public void AddBlockModifiedHandler(ICoreObject target, BlockClass blockClass, BlockModifiedEventHandler handler, string[] attributeFilter)
        {
            m_Modified.TryGetValue(target, out BlockModifiedEventHandler handlers);
            m_Modified[target] = handlers + handler;
        }

        public void RemoveBlockDeletedHandler(ICoreObject target, BlockClass blockClass, BlockDeletedEventHandler handler)
        {
            if (m_Deleted.TryGetValue(target, out BlockDeletedEventHandler handlers))
            {
                m_Deleted[target] = handlers - handler;
            }
        }

        public void RemoveBlockModifiedHandler(ICoreObject target, BlockClass blockClass, BlockModifiedEventHandler handler)
        {
            if (m_Modified.TryGetValue(target, out BlockModifiedEventHandler handlers))
            {
                m_Modified[target] = handlers - handler;
            }
        }

        private void OnObjectDeleted(object sender, CoreObjectEventArgs e)
        {
            ICoreObject target = e.CoreObject?.GetTarget();
            if (target != null && m_Deleted.TryGetValue(target, out BlockDeletedEventHandler handlers))
            {
                handlers?.Invoke(this, new CoreObjectCollectionEventArgs());
            }
        }

        public dynamic CreateUserDataType(params object[] args) => args.Length >= 2 ? CreateUserDataType(args[0], args[1], args.Length > 2 ? args[2] as NameObjectCollection : null) : default;

        public dynamic FindBlockByName(params object[] args) => default;

        public dynamic AddBlockModifiedHandler(object p0, object p1, object p2, object p3) => default;

        public dynamic GetBlocksByTypeAndLanguage(params object[] args) => default;

        public dynamic AddBlockDeletedHandler(object p0, object p1, object p2) => default;

        public dynamic GetUniqueName(params object[] args) => args.Length == 2 ? GetUniqueName(args[0], args[1]) : args.Length == 3 ? GetUniqueTypeName(args[0], args[1]) : default;

        public dynamic RemoveBlockDeletedHandler(object p0, object p1, object p2) => default;

        public dynamic RemoveBlockModifiedHandler(object p0, object p1, object p2) => default;

        public IEnumerable GetBlocksByTypeAndSubtype(ICoreObject plc, BlockClass blockClass, string subtype) => default;

        /// <summary>The name itself when no block of the folder's controller holds it, else the name with the first free "_n" appended.</summary>
        public dynamic GetUniqueName(object folder, object name)
        {
            string text = name as string;
            CoreObject owner = ((folder as ICoreObject)?.GetTarget() ?? folder) as CoreObject;
            if (owner == null || string.IsNullOrEmpty(text))
            {
                return text;
            }
            var taken = new HashSet<string>(owner.Descendants().Where(o => o.IsTypeOf("DataBlock") || o.IsTypeOf("Block")).Select(o => o.Name), StringComparer.OrdinalIgnoreCase);
            string unique = text;
            for (int i = 1; taken.Contains(unique); i++)
            {
                unique = text + "_" + i.ToString(CultureInfo.InvariantCulture);
            }
            return unique;
        }

        /// <summary>The lowest data block number from the first one on that no data block of the controller has.</summary>
        public dynamic GetNextFreeBlockNumber(object target, object blockClass, object first)
        {
            CoreObject owner = ((target as ICoreObject)?.GetTarget() ?? target) as CoreObject;
            int number = Math.Max(1, System.Convert.ToInt32(first ?? 1, CultureInfo.InvariantCulture));
            while (owner != null && FindBlockByAddress(owner, BlockClass.DB, number).Length > 0)
            {
                number++;
            }
            return number;
        }

        /// <summary>A new data block of the name in the folder; a number below 1 takes the next free one.</summary>
        public dynamic CreateDatablock(object folder, object name, object number, object instanceOf, object language, object options)
        {
            var parent = folder as CoreObject;
            if (parent == null || string.IsNullOrEmpty(name as string))
            {
                return null;
            }
            int blockNumber = System.Convert.ToInt32(number ?? -1, CultureInfo.InvariantCulture);
            if (blockNumber < 1)
            {
                blockNumber = GetNextFreeBlockNumber(parent, BlockClass.DB, 1);
            }
            var block = CoreProject.NewObject("DataBlock", (string)name);
            block.SetAttribute("Number", blockNumber.ToString(CultureInfo.InvariantCulture));
            block.SetAttribute("ProgrammingLanguage", language?.ToString());
            parent.AddChild(block);
            return new BusinessLogicBlock(block);
        }

        public dynamic CreateDatablock(params object[] args) => args.Length == 6 ? CreateDatablock(args[0], args[1], args[2], args[3], args[4], args[5]) : default;

        /// <summary>A new user data type (an object of the type DataType) of the name in the folder; the part adds its members through the type's member view.</summary>
        public IUserDataType CreateUserDataType(object folder, object name, NameObjectCollection attributes)
        {
            var parent = folder as CoreObject;
            if (parent == null || string.IsNullOrEmpty(name as string))
            {
                return null;
            }
            var dataType = new CoreObject("DataType", (string)name);
            if (attributes != null && attributes.TryGetValue("Comment", out object comment))
            {
                dataType.SetAttribute("Comment", comment);
            }
            parent.AddChild(dataType);
            return new UserDataType(dataType);
        }

        /// <summary>The name itself when no data type of the folder's controller holds it, else the name with the first free "_n" appended.</summary>
        public string GetUniqueTypeName(object folder, object name)
        {
            string text = name as string;
            CoreObject owner = ((folder as ICoreObject)?.GetTarget() ?? folder) as CoreObject;
            if (owner == null || string.IsNullOrEmpty(text))
            {
                return text;
            }
            var taken = new HashSet<string>(owner.Descendants().Where(o => o.IsTypeOf("DataType")).Select(o => o.Name), StringComparer.OrdinalIgnoreCase);
            string unique = text;
            for (int i = 1; taken.Contains(unique); i++)
            {
                unique = text + "_" + i.ToString(CultureInfo.InvariantCulture);
            }
            return unique;
        }
    }
}
