namespace Siemens.Welrator.OpcUa.BusinessLogic
{
	using Siemens.Automation.ObjectFrame;
	using Siemens.Automation.ObjectFrame.Notification;
	using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
	using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
	using System.Collections.Generic;
	using System.Linq;
	using ChangedEventArgs = Siemens.Welrator.PlcLanguages.Public.BlockInterface.ChangedEventArgs;

	/// <summary>
	/// Class to read the ChangesetDictionary
	/// </summary>
	internal class ChangesetReader
	{
		#region Constructor, Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="changeSet">the dictionary to read</param>
		public ChangesetReader([JetBrains.Annotations.NotNull] IDictionary<string, object> changeSet)
		{
			// The reader keeps a reference to the caller's dictionary, so later changes to it are
			// seen by every property read after this point.
			m_ChangeSet = changeSet;
		}
		#endregion // Constructor, Destructor

		/// <summary>
		/// Get changes of tag tables
		/// </summary>
		public ICoreObject TagTable
			=> m_ChangeSet.ContainsKey(NotificationSet.TagTable)
			? m_ChangeSet[NotificationSet.TagTable] as ICoreObject
			: null;

		/// <summary>
		/// Gets the changes of folder
		/// </summary>
		public ICoreObject Folder
			=> m_ChangeSet.ContainsKey(NotificationSet.Folder)
			? m_ChangeSet[NotificationSet.Folder] as ICoreObject
			: null;

		/// <summary>
		/// Checks if the read operation is done
		/// </summary>
		/// <returns>True is the readoperation is done else false</returns>
		public bool IsReadOperation
			=> m_ChangeSet.ContainsKey(NotificationSet.ReadOperation)
			&& (bool)m_ChangeSet[NotificationSet.ReadOperation];

		/// <summary>
		/// Gets the removed changed links from the CoreObject
		/// </summary>
		public IEnumerable<ILinkChange> RemovedLinkedObjects
		{
			get
			{
				// Without a changed core object there is nothing to look up, so null is returned
				// rather than an empty list.
				if (CoreObject == null)
				{
					return null;
				}
				// Null here means the model changes hold no entry for this object, which is kept
				// apart from an entry with no removed links.
				var links = GetChangedLinks(CoreObject.Id);
				if (links == null)
				{
					return null;
				}
				// Only links flagged as removed are kept; added and changed links are left out.
				var removedLinks = new List<ILinkChange>();
				foreach (var link in links)
				{
					if (link.IsRemoved)
					{
						removedLinks.Add(link);
					}
				}
				return removedLinks;
			}
		}

		/// <summary>
		/// Gets the changed coreobjects
		/// </summary>
		public IEnumerable<ICoreObject> ChangedCoreObjects => GetChangedCoreObjects();

		/// <summary>
		/// Gets the changed linked objects
		/// </summary>
		public IEnumerable<ILinkChange> ChangedLinkedObjects
		{
			get
			{
				if (CoreObject == null)
				{
					return null;
				}
				// Once a tag table is present, links are gathered from the tag children rather
				// than from the core object itself.
				if (TagTable != null)
				{
					return GetChangedLinksFromTagTable();
				}
				var links = GetChangedLinks(CoreObject.Id);
				if (links == null)
				{
					return null;
				}
				// Every link is copied, whatever its added or removed flag, so this list includes
				// the entries that the added and removed properties also return.
				var changedLinks = new List<ILinkChange>();
				foreach (var link in links)
				{
					changedLinks.Add(link);
				}
				return changedLinks;
			}
		}

		public IEnumerable<ILinkChange> AddedLinkedObjects
		{
			get
			{
				if (CoreObject == null)
				{
					return null;
				}
				// Null links here means the object has no change entry, so callers get null rather
				// than an empty list.
				var links = GetChangedLinks(CoreObject.Id);
				if (links == null)
				{
					return null;
				}
				var addedLinks = new List<ILinkChange>();
				foreach (var link in links)
				{
					if (link.IsAdded)
					{
						addedLinks.Add(link);
					}
				}
				return addedLinks;
			}
		}

		public IEnumerable<ICoreObject> GetChangedCoreObjects()
		{
			var changedCoreObject = CoreObject;
			if (changedCoreObject == null)
			{
				return null;
			}
			var changedObjects = new List<ICoreObject>();
			var links = GetChangedLinks(changedCoreObject.Id);
			var attributes = GetChangedAttributes(changedCoreObject.Id);
			// The object counts as changed once it has a change entry of either kind, even if that
			// entry lists no links or attributes.
			if (links != null || attributes != null)
			{
				changedObjects.Add(changedCoreObject);
			}
			// Tag children follow the core object itself; the child lookup cannot return null at
			// this point because the core object was already checked.
			changedObjects.AddRange(GetChangedCoreObjectsFromChildren());
			return changedObjects;
		}

		public IEnumerable<ICoreObject> GetChangedCoreObjectsFromChildren()
		{
			var corobject = CoreObject;
			if (corobject == null)
			{
				return null;
			}
			var changedTags = new List<ICoreObject>();
			// Only direct children are visited, so tags nested deeper are not found.
			var children = corobject.GetChildren().OfType<ICoreObject>();
			foreach (var child in children)
			{
				if (child.IsTag())
				{
					var links = GetChangedLinks(child.Id);
					var attributes = GetChangedAttributes(child.Id);
					// A tag is listed when either lookup returns a change entry, so a tag with no
					// change entry is left out.
					if (links != null || attributes != null)
					{
						changedTags.Add(child);
					}
				}
			}
			return changedTags;
		}

		public IEnumerable<ILinkChange> GetChangedLinksFromTagTable()
		{
			var corobject = CoreObject;
			if (corobject == null)
			{
				return null;
			}
			var changedLinks = new List<ILinkChange>();
			var children = corobject.GetChildren().OfType<ICoreObject>();
			foreach (var child in children)
			{
				if (child.IsTag())
				{
					var links = GetChangedLinks(child.Id);
					if (links != null)
					{
						// Links of all tags are merged into one list in child order; duplicates
						// are kept.
						changedLinks.AddRange(links);
					}
				}
			}
			return changedLinks;
		}

		/// <summary>
		/// Gets the changed attributes of a given object id
		/// </summary>
		/// <param name="id">the id of the coreObject</param>
		/// <returns>list of changed attributes</returns>
		public List<IAttributeChange> GetChangedAttributes(ObjectId id)
		{
			var changes = GetObjectChanges(id);
			if (changes == null)
			{
				return null;
			}
			// The attribute changes are copied into a new list, so later changes to the change set
			// do not affect the result.
			return changes.GetChangedAttributes().ToList();
		}

		/// <summary>
		/// Gets the changedlinks of a given object id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public IEnumerable<ILinkChange> GetChangedLinks(ObjectId id)
		{
			var changes = GetObjectChanges(id);
			// Null when no model changes are present or the object has no change entry.
			return changes?.GetChangedLinks();
		}

		/// <summary>
		/// Gets the objectchanges of a given objectid
		/// </summary>
		/// <param name="objectId">object id</param>
		/// <returns>the object changes</returns>
		public IObjectChanges GetObjectChanges(ObjectId objectId)
		{
			return ModelChanges?.GetObjectChanges(objectId);
		}

		/// <summary>
		/// Gets the folder type
		/// </summary>
		public string FolderType => m_ChangeSet.ContainsKey(NotificationSet.FolderType) ? m_ChangeSet[NotificationSet.FolderType] as string : null;

		/// <summary>
		/// Get a CoreObject list from the ChangesetDictionary
		/// </summary>
		public List<ICoreObject> DataBlocks => m_ChangeSet.ContainsKey(NotificationSet.DataBlocks) ? m_ChangeSet[NotificationSet.DataBlocks] as List<ICoreObject> : null;

		/// <summary>
		/// Gets the change event from the ChangesetDictionary
		/// </summary>
		public ChangedEventArgs ChangedEventArgs => m_ChangeSet.ContainsKey(NotificationSet.AttributeChangeEvent) ? m_ChangeSet[NotificationSet.AttributeChangeEvent] as ChangedEventArgs : null;

		/// <summary>
		/// Gets the add event from the ChangesetDictionary
		/// </summary>
		public AddedEventArgs AddedEventArgs => m_ChangeSet.ContainsKey(NotificationSet.AttributeChangeEvent) ? m_ChangeSet[NotificationSet.AttributeChangeEvent] as AddedEventArgs : null;

		/// <summary>
		/// Gets the delete event from the ChangesetDictionary
		/// </summary>
		public DeletedEventArgs DeletedEventArgs => m_ChangeSet.ContainsKey(NotificationSet.AttributeChangeEvent) ? m_ChangeSet[NotificationSet.AttributeChangeEvent] as DeletedEventArgs : null;

		/// <summary>
		/// Checks whether a soft delete was done
		/// </summary>
		public bool HasAttributeDeleted
		{
			get
			{
				if (m_ChangeSet.ContainsKey(NotificationSet.Action))
				{
					// A non-string action reads as null and so counts as no deletion.
					var value = m_ChangeSet[NotificationSet.Action] as string;
					if (string.IsNullOrEmpty(value))
					{
						return false;
					}
					if (value.Equals(NotificationSet.AttributeOfDatablock))
					{
						if (!m_ChangeSet.ContainsKey(NotificationSet.AttributeDeleted))
						{
							return false;
						}
						// The flag is set when the value stored under the key equals the key
						// string itself, not a boolean.
						if (m_ChangeSet[NotificationSet.AttributeDeleted].Equals(NotificationSet.AttributeDeleted))
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Checks whether a soft add was done
		/// </summary>
		public bool HasAttributeAdded
		{
			get
			{
				if (m_ChangeSet.ContainsKey(NotificationSet.Action))
				{
					var value = m_ChangeSet[NotificationSet.Action] as string;
					if (string.IsNullOrEmpty(value))
					{
						return false;
					}
					if (value.Equals(NotificationSet.AttributeOfDatablock))
					{
						if (!m_ChangeSet.ContainsKey(NotificationSet.AttributeAdded))
						{
							return false;
						}
						// The same rule as for deletion: the stored value must equal the key
						// string.
						if (m_ChangeSet[NotificationSet.AttributeAdded].Equals(NotificationSet.AttributeAdded))
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Checks whether a soft change was done
		/// </summary>
		public bool HasAttributeChanged
		{
			get
			{
				if (m_ChangeSet.ContainsKey(NotificationSet.Action))
				{
					var value = m_ChangeSet[NotificationSet.Action] as string;
					if (string.IsNullOrEmpty(value))
					{
						return false;
					}
					if (value.Equals(NotificationSet.AttributeOfDatablock))
					{
						if (!m_ChangeSet.ContainsKey(NotificationSet.AttributeChanged))
						{
							return false;
						}
						// The same rule as for deletion: the stored value must equal the key
						// string.
						if (m_ChangeSet[NotificationSet.AttributeChanged].Equals(NotificationSet.AttributeChanged))
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Gets an element of the Simatic data interface from the ChangesetDictionary
		/// </summary>
		public IMember Member
		=> m_ChangeSet.ContainsKey(NotificationSet.TechnologieObject)
		? m_ChangeSet[NotificationSet.TechnologieObject] as IMember
		: null;

		/// <summary>
		/// Gets an CoreObject, that is a technology object from the ChangesetDictionary
		/// </summary>
		public ICoreObject TechnologyObject
		=> m_ChangeSet.ContainsKey(NotificationSet.TechnologieObject)
		? m_ChangeSet[NotificationSet.TechnologieObject] as ICoreObject
		: null;

		/// <summary>
		/// Gets a list of CoreObjects, that is a technology object from the ChangesetDictionary
		/// </summary>
		public List<ICoreObject> TechnologyCoreObjects
		{
			get
			{
				if (!m_ChangeSet.ContainsKey(NotificationSet.TechnologieObjects))
				{
					return null;
				}
				var objects = m_ChangeSet[NotificationSet.TechnologieObjects] as List<ICoreObject>;
				if (objects == null)
				{
					return null;
				}
				// An empty list is reported as null, so callers only need to test for null.
				if (objects.Count == 0)
				{
					return null;
				}

				return objects;
			}
		}

		/// <summary>
		/// Gets configuration object ids from the changeset
		/// </summary>
		public List<string> ConfigurationObjectIds
		{
			get
			{
				// When no ids are stored, they are built from the link destinations of the
				// changed, added and removed links, in that order. Changed links include the added
				// and removed ones, so those ids appear twice.
				if (!m_ChangeSet.ContainsKey(NotificationSet.ConfigurationObjectIds))
				{
					var objectIds = new List<string>();
					var changedObjects = ChangedLinkedObjects;
					if (changedObjects != null)
					{
						objectIds.AddRange(changedObjects.Select(changedObject => changedObject.LinkDestination.Id.ToString()));
					}
					var addedObjects = AddedLinkedObjects;
					if (addedObjects != null)
					{
						objectIds.AddRange(addedObjects.Select(addedObject => addedObject.LinkDestination.Id.ToString()));
					}
					var removedObjects = RemovedLinkedObjects;
					if (removedObjects != null)
					{
						objectIds.AddRange(removedObjects.Select(removedObject => removedObject.LinkDestination.Id.ToString()));
					}
					// This branch can return an empty list, unlike the stored-ids branch below,
					// which returns null for an empty list.
					return objectIds;
				}
				var ids = m_ChangeSet[NotificationSet.ConfigurationObjectIds] as List<string>;
				if (ids == null)
				{
					return null;
				}
				if (ids.Count == 0)
				{
					return null;
				}

				return m_ChangeSet[NotificationSet.ConfigurationObjectIds] as List<string>;
			}
		}

		/// <summary>
		/// Gets the changed structureditems
		/// </summary>
		public List<Siemens.Automation.DomainServices.StructureProvider.IStructureItem> StructuredItems
		{
			get
			{
				if (!m_ChangeSet.ContainsKey(NotificationSet.StructuredItems))
				{
					return null;
				}
				var items = m_ChangeSet[NotificationSet.StructuredItems] as List<Siemens.Automation.DomainServices.StructureProvider.IStructureItem>;
				if (items == null)
				{
					return null;
				}
				// An empty list is treated the same as a missing one.
				if (items.Count == 0)
				{
					return null;
				}

				return items;
			}
		}

		/// <summary>
		/// Gets the changed ModelChangeType
		/// </summary>
		public ModelChangeTypes ModelChangeType
			=> m_ChangeSet.ContainsKey(NotificationSet.ModelChangeTypes)
			? (ModelChangeTypes)m_ChangeSet[NotificationSet.ModelChangeTypes]
			: default(ModelChangeTypes);

		/// <summary>
		/// Gets the changemodels
		/// </summary>
		public IModelChanges ModelChanges
		=> m_ChangeSet.ContainsKey(NotificationSet.ModelChanges)
		? m_ChangeSet[NotificationSet.ModelChanges] as IModelChanges
		: null;

		/// <summary>
		/// Gets the changed coreobject
		/// </summary>
		public ICoreObject CoreObject
		=> m_ChangeSet.ContainsKey(NotificationSet.CoreObject)
		? m_ChangeSet[NotificationSet.CoreObject] as ICoreObject
		: null;

		/// <summary>
		/// Gets the changed datablock
		/// </summary>
		public ICoreObject DataBlock
		=> m_ChangeSet.ContainsKey(NotificationSet.DataBlock)
		? m_ChangeSet[NotificationSet.DataBlock] as ICoreObject
		: null;
		#region Action

		/// <summary>
		/// Checks whether the Action 'UndoRedo' is present
		/// </summary>
		public bool IsActionUndoRedo
			=> (Action.Equals(NotificationSet.ActionUndoRedo));

		/// <summary>
		/// Checks whether the Action 'AddObject' is present
		/// </summary>
		public bool IsActionAddObject
			=> (Action.Equals(NotificationSet.ActionAddObject));

		/// <summary>
		/// Checks whether the Action 'DeleteObject' is present
		/// </summary>
		public bool IsActionDeleteObject
			=> (Action.Equals(NotificationSet.ActionDeleteObject));

		/// <summary>
		/// Checks whether the Action 'AddOrChangeAttribute' is present
		/// </summary>
		public bool IsActionAddOrChangeAttribute
			=> (Action.Equals(NotificationSet.ActionAddOrChangeAttribute));
		#endregion // Action

		#region WhatToChange

		/// <summary>
		/// Check whether the 'DataBlock' is given as 'WhatToChange'
		/// </summary>
		public bool ChangeDataBlock
			=> (WhatToChange.Equals(NotificationSet.DataBlock));

		/// <summary>
		/// Check whether the 'AttributeOfDatablock' is given as 'WhatToChange'
		/// </summary>
		public bool ChangeAttributeOfDatablock
			=> (WhatToChange.Equals(NotificationSet.AttributeOfDatablock));

		/// <summary>
		/// Gets the given parameter of the 'WhatToChange'
		/// </summary>
		public string WhatToChange
			=> m_ChangeSet.ContainsKey(NotificationSet.WhatToChange) ?
			m_ChangeSet[NotificationSet.WhatToChange] as string : string.Empty;
		#endregion // WhatToChange

		/// <summary>
		/// Gets the given parameter of the 'Action'
		/// </summary>
		public string Action
			=> m_ChangeSet.ContainsKey(NotificationSet.Action) ?
			m_ChangeSet[NotificationSet.Action] as string : string.Empty;

		#region Variables

		private readonly IDictionary<string, object> m_ChangeSet;

		#endregion // Variables
	}
}
