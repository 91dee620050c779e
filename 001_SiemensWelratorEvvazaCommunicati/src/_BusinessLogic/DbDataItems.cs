using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.Evvaza.Communications._BusinessLogic
{
    /// <summary>
    /// The values of one connection DB by name, as its layout defines them. <see cref="GetItem"/> gives
    /// null for a name the layout does not hold.
    /// </summary>
    internal class DbDataItems
    {
        private readonly Dictionary<string, DataLayerItem> m_Items = new Dictionary<string, DataLayerItem>(StringComparer.OrdinalIgnoreCase);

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

        public IEnumerable<DataLayerItem> Items => m_Items.Values.Distinct();

        public DataLayerItem GetItem(string itemName)
        {
            DataLayerItem item;
            return itemName != null && m_Items.TryGetValue(itemName, out item) ? item : null;
        }

        public void AddItem(DataLayerItem item)
        {
            m_Items[item.ItemName] = item;
        }

        /// <summary>
        /// Lets the wizard's TSAP-based names (local_tsap_id, rem_tsap_id, active_est) reach the member of
        /// this layout that holds the same connection parameter.
        /// </summary>
        protected void AddAlias(string alias, string itemName)
        {
            m_Items[alias] = m_Items[itemName];
        }
    }
}
