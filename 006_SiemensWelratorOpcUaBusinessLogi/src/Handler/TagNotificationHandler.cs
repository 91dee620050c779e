using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
	/// <summary>
	/// Handles the grid updates after changes done on the grid or something in the object frame.
	/// The grid is refreshed for recively changes on the corresponding core objects without
	/// loosing the expanded state.
	/// </summary>
	internal class TagNotificationHandler : CommonWelratorNotificationHandler
	{
		private const string s_ProgramUnitsFolder = "ProgramUnitsFolder";
		private const string s_TagFolder = "ControllerTagsFolder";

		public TagNotificationHandler(string configurationObjectId, System.IServiceProvider serviceProvider, IServiceFactory serviceFactory, IGridService gridService)
			: base(configurationObjectId, serviceFactory, serviceProvider, WelratorInterfaceNodeTypes.TagFolder, gridService)
		{
		}


		public override void OnModelChange(Dictionary<string, object> changeSet, bool fromUndoRedo)
		{
			// The reader is replaced on every notification, so every handler below sees only the
			// current change set.
			Changeset = new ChangesetReader(changeSet);
			UpdateModel();
		}

		/// <summary>
		/// Used as the filter while walking up to a root folder: an object without a parent is
		/// accepted, a program unit folder only when its parent is a controller, and any tag folder
		/// always.
		/// </summary>
		private static bool IsValidFolder(ICoreObject coreObject)
		{
			ICoreObject rootCandidate = coreObject?.GetParent();

			if (rootCandidate == null)
			{
				return true;
			}

			if (coreObject.IsProgramUnitFolder() && rootCandidate.IsController())
			{
				return true;
			}

			if (coreObject.IsTagFolder())
			{
				return true;
			}

			return false;
		}

		private void AddTagTable()
		{
			int index;
			// index is the position of the first added link in the change set, and becomes the
			// insertion position of the new row.
			ICoreObject tableObject = GetLinkedTagObject(out index);
			if (tableObject == null)
			{
				return;
			}

			ICoreObject rootTableFolder = FindRootFolder(tableObject);
			if (rootTableFolder == null)
			{
				return;
			}

			WelratorInterfaceNodeTypes foldersType = rootTableFolder.GetWelratorNodeType();
			IBrowsableRow browsableParentRow = FindCoreObjectsBrowsableParent(tableObject, foldersType);
			var welratorElementRowParent = browsableParentRow?.GetService<ISimaticInterfaceElementRow>();
			UaDataWelratorElementNode node = browsableParentRow?.GetService<Nodes.IDataNode>() as UaDataWelratorElementNode;
			IElementNode parentWelratorElement = node?.ElementNode;
			if (parentWelratorElement == null)
			{
				return;
			}

			SimaticElementNodeFactory nodeFactory = new SimaticElementNodeFactory(m_ConfigurationObjectId, m_ServiceFactory);
			UaDataWelratorElementNode newNode = nodeFactory.CreateSimaticElementNode(tableObject, parentWelratorElement, rootTableFolder);
			if (newNode == null)
			{
				return;
			}

			// The parent row is looked up only when the parent node exists, so a missing row
			// silently skips the insert but still registers the object and rebuilds.
			welratorElementRowParent?.InsertChild(index, node, newNode);
			// Registering the table makes later changes to it reach the datablock notification
			// service.
			m_ServiceFactory.GetService<IDatablockNotificationService>()?.AddObject(tableObject);

			RebuildGrid();
		}


		/// <summary>
		/// Search a browsable that belongs to the core object and is subelement of the folder.
		/// </summary>
		/// <param name="tagObject">Core object reference used in the searched browsable.</param>
		/// <param name="nodeType">Node type of the searched browsable folder.</param>
		/// <returns>Browsable subelement that has a core object reference or null if not found or object could be deleted.</returns>
		private IBrowsableRow FindBrowsableFolder(ICoreObject tagObject, WelratorInterfaceNodeTypes nodeType)
		{
			IBrowsableRow browsableFolder = FindCoreObjectsBrowsable(tagObject, nodeType);
			// Only the first expanded row under the matching folder is returned, so a folder with
			// several expanded children yields the first one only, and a collapsed or empty folder
			// yields null.
			var firstExpandedRows = browsableFolder?.GetService<ISimaticInterfaceElementRow>()?.CurrentExpandedRows();
			if (firstExpandedRows == null || firstExpandedRows.Count == 0)
			{
				return null;
			}
			return firstExpandedRows[0];
		}


		/// <summary>
		/// Search a browsable folder in grid that fit to the core objects type.
		/// </summary>
		/// <param name="tagObject">The tag core object where the type should be fit.</param>
		/// <param name="nodeType">Browsable folders node type.</param>
		/// <returns>The first found browsable.</returns>
		private ISimaticInterfaceElementRow FindWelratorFolder(ICoreObject tagObject, WelratorInterfaceNodeTypes nodeType)
		{
			IBrowsableRow browsable = FindBrowsableFolder(tagObject, nodeType);
			return browsable?.GetService<ISimaticInterfaceElementRow>();
		}


		/// <summary>
		/// Search a welrator folder where the sub browsable has a core object reference.
		/// </summary>
		/// <param name="tagObject">Core object reference used in the searched browsable.</param>
		/// <param name="nodeType">Node type of the searched browsable subelement.</param>
		/// <returns>The browsable that has a reference to the core object and the instances welrator folder.</returns>
		private ISimaticInterfaceElementRow FindWelratorFolderFromParent(ICoreObject tagObject, WelratorInterfaceNodeTypes nodeType)
		{
			IBrowsableRow browsableFolder = FindCoreObjectsBrowsableParent(tagObject, nodeType);
			var firstExpandedRows = browsableFolder?.GetService<ISimaticInterfaceElementRow>()?.CurrentExpandedRows();
			// Count can never be negative, so "<= 0" behaves the same as "== 0"; an empty or null
			// list yields null.
			if (firstExpandedRows == null || firstExpandedRows.Count <= 0)
			{
				return null;
			}
			return firstExpandedRows.First()?.GetService<ISimaticInterfaceElementRow>();
		}


		private void AddTag()
		{
			int index;
			ICoreObject tagObject = GetLinkedTagObject(out index);
			if (tagObject == null)
			{
				return;
			}

			ICoreObject rootTableFolder = FindRootFolder(tagObject);
			if (rootTableFolder == null)
			{
				return;
			}

			WelratorInterfaceNodeTypes foldersType = rootTableFolder.GetWelratorNodeType();
			IBrowsableRow browsableSubelement = FindCoreObjectsBrowsableParent(tagObject, foldersType);
			// The tag row is inserted into the first expanded child of the table's parent row, not
			// into the parent row itself.
			ISimaticInterfaceElementRow welratorFolder = FindWelratorFolderFromParent(tagObject, foldersType);
			if (welratorFolder == null)
			{
				return;
			}

			UaDataWelratorElementNode node = browsableSubelement?.GetService<Nodes.IDataNode>() as UaDataWelratorElementNode;
			IElementNode parentWelratorElement = node?.ElementNode;
			if (parentWelratorElement == null)
			{
				return;
			}

			SimaticElementNodeFactory nodeFactory = new SimaticElementNodeFactory(m_ConfigurationObjectId, m_ServiceFactory);
			UaDataWelratorElementNode newNode = nodeFactory.CreateSimaticElementNode(tagObject, parentWelratorElement, rootTableFolder);
			if (newNode == null)
			{
				return;
			}

			welratorFolder.InsertChild(index, node, newNode);
			m_ServiceFactory.GetService<IDatablockNotificationService>()?.AddObject(tagObject);
			RebuildGrid();
		}


		/// <summary>
		/// Delete a subelement and its child (tag) from the grid. It is used the first time after the deletion of the object frame object.
		/// </summary>
		private void DeleteTagTable()
		{
			int index = 0;
			// The removed object is only checked for null; the row is located through the changed
			// folder because the removed object has already left the model.
			ICoreObject objectToRemove = GetRemovedLinkedTagObject(out index);
			if (objectToRemove == null)
			{
				return;
			}

			// Changeset.Folder is the container that lost the link, so the root search starts from
			// there.
			ICoreObject rootTableFolder = FindRootFolderWithoutChecks(Changeset.Folder);
			if (rootTableFolder == null)
			{
				return;
			}

			WelratorInterfaceNodeTypes foldersType = rootTableFolder.GetWelratorNodeType();
			IBrowsableRow browsableFolder = FindCoreObjectsBrowsable(Changeset.Folder, foldersType);
			var tagFolder = browsableFolder?.GetService<ISimaticInterfaceElementRow>();
			if (tagFolder == null)
			{
				return;
			}

			var expandedRows = tagFolder.CurrentExpandedRows();
			// If no row without a core object id is found, null is passed on to RemoveChild.
			IBrowsableRow rowToRemove = FindRowToRemove(expandedRows);
			tagFolder.RemoveChild(rowToRemove);

			RebuildGrid();
		}


		/// <summary>
		/// Delete a subelement and its child (tag) from the grid. It is used the second,... time after the deletion of the object frame object.
		/// </summary>
		private void DeleteTag2()
		{
			ICoreObject rootFolder = FindRootFolderWithoutChecks(Changeset.Folder);
			if (rootFolder == null)
			{
				return;
			}

			WelratorInterfaceNodeTypes typeFolder = rootFolder.GetWelratorNodeType();
			// Tags are looked up through the changed core object, which is the tag table that
			// still exists.
			ISimaticInterfaceElementRow tableFolder = FindWelratorFolder(Changeset.CoreObject, typeFolder);
			if (tableFolder == null)
			{
				return;
			}

			var expandedRows = tableFolder.CurrentExpandedRows();
			IBrowsableRow rowToRemove = FindRowToRemove(expandedRows);
			tableFolder.RemoveChild(rowToRemove);

			RebuildGrid();
		}


		private void ChangeAttributeFromObject()
		{
			UpdateChangedCoreObjects();
			RebuildGrid();
		}


		private void UpdateModel()
		{
			UpdateTagTable();
		}

		/// <summary>
		/// Updates already visible rows for corebject changes.
		/// </summary>
		private void UpdateChangedCoreObjects()
		{
			List<ICoreObject> coreObjects = GetChangedTagObjects();
			// The null check does not cover an empty list; then tagObject is null and
			// FindRootFolder accepts the null object through IsValidFolder.
			if (coreObjects == null)
			{
				return;
			}

			ICoreObject tagObject = coreObjects.FirstOrDefault();
			ICoreObject rootTableFolder = FindRootFolder(tagObject);
			if (rootTableFolder == null)
			{
				return;
			}

			IBrowsableRow tagFolder = FindBrowsableFolder(tagObject, WelratorInterfaceNodeTypes.TagFolder);
			WelratorInterfaceNodeTypes typeFolder = rootTableFolder.GetWelratorNodeType();
			IBrowsableRow tagTableBrowsableFolder = FindCoreObjectsBrowsableParent(tagObject, typeFolder);

			// Only rows that are currently visible are updated; objects without a row are skipped.
			foreach (ICoreObject coreObject in coreObjects)
			{
				IBrowsableRow browsableTagRow = FindCoreObjectsBrowsable(coreObject, typeFolder);

				if (browsableTagRow != null)
				{
					UaDataWelratorElementNode node = browsableTagRow.GetService<Nodes.IDataNode>() as UaDataWelratorElementNode;
					node?.UpdateDataType();
				}
			}
			// Rebuilds from the tag folder only, so the expanded state elsewhere in the grid is
			// kept.
			RebuildGrid(tagFolder);
		}


		private void UpdateTagTable()
		{
			// Add and RemoveLastReference are only handled when the changed object is a tag folder
			// or a tag table; any other object of those kinds is ignored, while Change is handled
			// for every object.
			switch (Changeset.ModelChangeType)
			{
				case ModelChangeTypes.Add:
					if (IsTagTableFolder())
					{
						AddTagTable();
						return;
					}

					if (IsTagTable())
					{
						AddTag();
						return;
					}
					break;

				case ModelChangeTypes.RemoveLastReference:
					if (IsTagTableFolder())
					{
						DeleteTagTable();
						return;
					}
					if (IsTagTable())
					{
						DeleteTag2();
						return;
					}
					break;
				case ModelChangeTypes.Change:
					ChangeAttributeFromObject();
					break;
			}
		}

		/// <summary>
		/// Find the tag table folder in the configuration object
		/// </summary>
		/// <returns>The tag tables in the configuration object, or null if it is not found.</returns>
		private Siemens.Automation.Basics.Browsing.IBrowsable FindTagTablesFolder()
		{
			IStructureItemParserService structureItemParserService = m_ServiceFactory?.GetService<IStructureItemParserService>();
			if (structureItemParserService == null)
			{
				return null;
			}

			return structureItemParserService.FindTagTablesFolder(m_ConfigurationObjectId);
		}


		/// <summary>
		/// Find the browsable tag folder in the grid for a base tag table.
		/// </summary>
		/// <param name="tagTable">The tag table that the corresponding tag folder should be found.</param>
		/// <returns>A Browsable that represents the tag folder.</returns>
		private IBrowsableRow TagTableBrowsableFolder(ICoreObject tagTable)
		{
			// FindFolder is dereferenced without a null check, so the tag folder row must already
			// exist in the grid.
			ISimaticInterfaceElementRow tagFolders = FindFolder(WelratorInterfaceNodeTypes.TagFolder).GetService(typeof(ISimaticInterfaceElementRow)) as ISimaticInterfaceElementRow;
			if (tagFolders == null)
			{
				return null;
			}

			var tagTables = tagFolders.CurrentExpandedRows();
			var tagTableRow = FindTagTable(tagTables, tagTable)?.GetService(typeof(ISimaticInterfaceElementRow)) as ISimaticInterfaceElementRow;
			if (tagTableRow == null)
			{
				return null;
			}

			var tagSubFolders = tagTableRow.CurrentExpandedRows();
			return tagSubFolders.FirstOrDefault();
		}


		/// <summary>
		/// Gets the browsable tag folder in the grid for a base tag table.
		/// </summary>
		/// <param name="tagTable">The tag table that the corresponding tag folder should be found.</param>
		/// <returns>A Browsable folder of subitems that represents the tags below the tag table.</returns>
		private ISimaticInterfaceElementRow TagTableFolder(ICoreObject tagTable)
		{
			return TagTableBrowsableFolder(tagTable)?.GetService(typeof(ISimaticInterfaceElementRow)) as ISimaticInterfaceElementRow;
		}


		/// <summary>
		/// Gets the browsable tag folder in the grid for a base tag table.
		/// </summary>
		/// <param name="tagSubFolder">The tag folder that the corresponding tag folder should be found.</param>
		/// <returns>A Browsable folder of subitems that represents the tags below the tag folder.</returns>
		private ISimaticInterfaceElementRow TagTableFolder(IBrowsableRow tagSubFolder)
		{
			return tagSubFolder?.GetService(typeof(ISimaticInterfaceElementRow)) as ISimaticInterfaceElementRow;
		}


		/// <summary>
		/// Find the browsable in a tag table folder for the given table.
		/// </summary>
		/// <param name="tagTables">Tag tables to search.</param>
		/// <param name="tagTable">Searched tag table.</param>
		/// <returns>The browsable tag table in the given folder that corresponds to the base tag table given by the given core object.</returns>
		private IBrowsableRow FindTagTable(List<IBrowsableRow> tagTables, ICoreObject tagTable)
		{
			foreach (var table in tagTables)
			{
				// Tables are matched by name against the row's LocalData property; the first row
				// with an equal name wins.
				string localTable = table.GetPropertyAdapter("LocalData")?.PropertyValue.ToString();
				if (localTable != null && localTable.Equals(tagTable?.GetName()))
				{
					return table;
				}
			}

			return null;
		}

		/// <summary>
		/// Enthält Änderungen am Core-Object.
		/// </summary>
		private ChangesetReader Changeset { get; set; }


		/// <summary>
		/// Gets the removed linked object.
		/// </summary>
		/// <param name="index">Index des entfernten Objekts innerhalb der LinkChanges-Liste</param>
		private ICoreObject GetRemovedLinkedTagObject(out int index)
		{
			index = -1;
			// Only the first removed link is handled; further removals in the same change set are
			// ignored.
			ILinkChange linkChange = Changeset.RemovedLinkedObjects?.FirstOrDefault();
			if (linkChange == null)
			{
				return null;
			}


			index = GetIndexOfLinkedObject(linkChange, Changeset);
			return linkChange.LinkDestination;
		}


		private bool IsTagTableFolder()
		{
			return Changeset.CoreObject.IsTagFolder();
		}

		private bool IsTagTable()
		{
			return Changeset.CoreObject.IsTagTable();
		}


		/// <summary>
		/// Gets the changed linked objects.
		/// </summary>
		/// <returns>List of changed linked core objects</returns>
		private List<ICoreObject> GetChangedTagObjects()
		{
			return Changeset.ChangedCoreObjects.ToList();
		}

		/// <summary>
		/// Gets the added linked object.
		/// </summary>
		/// <param name="index">
		/// Index des hinzugefügten Objekts innerhalb der LinkChanges-Liste.
		/// </param>
		private ICoreObject GetLinkedTagObject(out int index)
		{
			index = -1;
			// Only the first added link is handled; further additions in the same change set are
			// ignored.
			ILinkChange linkChanges = Changeset.AddedLinkedObjects?.FirstOrDefault();
			if (linkChanges == null)
			{
				return null;
			}

			index = GetIndexOfLinkedObject(linkChanges, Changeset);
			return linkChanges.LinkDestination;
		}


		/// <summary>
		/// Finds the root folder of the tag table folder.
		/// </summary>
		/// <param name="coreObject">Object that is in a tag or tag table folder.</param>
		/// <returns>Tag or tag table folder.</returns>
		private static ICoreObject FindRootFolder(ICoreObject coreObject)
		{
			// The program units root is tried first, so an object below both kinds of root
			// resolves to the program units folder.
			ICoreObject root = SimaticElementsNodeService.FindCoreObjectsRoot(coreObject, s_ProgramUnitsFolder, IsValidFolder);
			if (root != null)
			{
				return root;
			}
			return SimaticElementsNodeService.FindCoreObjectsRoot(coreObject, s_TagFolder, IsValidFolder);
		}

		/// <summary>
		/// Finds the root folder of the tag table folder without checking the validitys of folders.
		/// </summary>
		/// <param name="coreObject">Object that is in a tag or tag table folder.</param>
		/// <returns>Tag or tag table folder.</returns>
		private static ICoreObject FindRootFolderWithoutChecks(ICoreObject coreObject)
		{
			// Same lookup order as FindRootFolder but without the IsValidFolder filter; deletions
			// use it because the removed object can no longer be checked against its parents.
			ICoreObject root = SimaticElementsNodeService.FindCoreObjectsRoot(coreObject, s_ProgramUnitsFolder);
			if (root != null)
			{
				return root;
			}
			return SimaticElementsNodeService.FindCoreObjectsRoot(coreObject, s_TagFolder);
		}

		/// <summary>
		/// Finds the row to remove in the expanded rows
		/// </summary>
		/// <param name="expandedRows">rows in which contains the row to remove.</param>
		/// <returns>the found row or null</returns>
		private IBrowsableRow FindRowToRemove(IEnumerable<IBrowsableRow> expandedRows)
		{
			// Returns the first row without a core object id, so several pending removals would
			// each take the first such row.
			foreach (var row in expandedRows)
			{
				// the core object is already removed, so its row has no core object id
				if (string.IsNullOrEmpty(row.GetCoreObjectId()))
				{
					return row;
				}
			}
			return null;
		}
	}
}
