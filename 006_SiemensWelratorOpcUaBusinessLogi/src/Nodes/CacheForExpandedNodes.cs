/*
 * Keeps a duplicate-free list of node ids for expanded nodes. Adding an id already present, or
 * removing an absent one, has no effect.
 */
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
	class CacheForExpandedNodes
	{
		public void Add(string id)
		{
			if (Contains(id))
			{
				return;
			}

			m_Cashe.Add(id);
		}

		public void Remove(string id)
		{
			if (!Contains(id))
			{
				return;
			}

			m_Cashe.Remove(id);
		}

		public bool Contains(string id)
		{
			return m_Cashe.Contains(id);
		}

		private readonly List<string> m_Cashe = new List<string>();
	}
}
