using System;
using System.Collections.Generic;

namespace Siemens.Welrator.Evvaza.Communications._BusinessLogic
{
    /// <summary>
    /// The values of one connection DB by name, as its layout defines them. <see cref="GetItem"/> gives
    /// null for a name the layout does not hold.
    /// </summary>
    internal class DbDataItems
    {
        private readonly Dictionary<string, DataLayerItem> m_Items = new Dictionary<string, DataLayerItem>(StringComparer.Ordinal);

        protected DbDataItems(WizardDbType dbType, bool isTypeSafeDb, params string[] itemNames)
        {
            DbType = dbType;
            IsTypeSafeDb = isTypeSafeDb;
            foreach (string itemName in itemNames)
            {
                AddItem(new DataLayerItem { ItemName = itemName });
            }
        }

        public WizardDbType DbType { get; }

        /// <summary>True for the DB types of the type-safe instructions (TCON_IP_v4, TCON_IP_RFC, TCON_Configured).</summary>
        public bool IsTypeSafeDb { get; }

        public IEnumerable<DataLayerItem> Items => m_Items.Values;

        public DataLayerItem GetItem(string itemName)
        {
            DataLayerItem item;
            return itemName != null && m_Items.TryGetValue(itemName, out item) ? item : null;
        }

        public void AddItem(DataLayerItem item)
        {
            m_Items[item.ItemName] = item;
        }
    }
}
