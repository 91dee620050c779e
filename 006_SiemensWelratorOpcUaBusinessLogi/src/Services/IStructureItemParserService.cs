/*
 * Declares lookups that start from a configuration object id and reach into a controller's program
 * data. These cover the controller target, tags and technology objects by name, structure items by
 * path, and folders for data blocks, tag tables, technology objects, program blocks, software
 * units and UDTs. Tag searches return a bool with the tag in an out parameter, while structure
 * item searches fill a ref parameter. Folder queries return IBrowsable, ICoreObject or a plain
 * object.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface IStructureItemParserService
    {
        /// <summary>
        /// Returns a bool and gives the controller target through the out parameter.
        /// </summary>
        bool TryFindControllerTarget(string configurationObjectId, out ICoreObject controllerTarget);

        /// <summary>
        /// Searching for technical objects, returns true if something is found
        /// </summary>
        bool TryFindTechnicalObjectByName(string configurationObjectId, string name, out IBLTag blTag);

        /// <summary>
        /// Performance optimized search for technical objects, returns true if something is found
        /// </summary>
        bool TryFindTagReferenceByName(string configurationObjectId, ICoreObject coreObject, out IBLTag blTag);

        /// <summary>
        /// The Obsolete attribute makes every call site produce a compiler warning. The replacement
        /// it names, TryFindTagReferenceByName, takes a core object instead of a name.
        /// </summary>
        [Obsolete("Obsolete as of V17, use TryFindTagReferenceByName instead")]
        bool SearchTagConstantByName(string configurationObjectId, string name, out IBLTag blTag);

        /// <summary>
        /// Finds a tag by name, starting from a configuration object id.
        /// </summary>
        bool SearchTagByName(string configurationObjectId, string name, out IBLTag blTag);

        /// <summary>
        /// Same search, but starting from a controller target that has already been found.
        /// </summary>
        bool SearchTagByName(ICoreObject controllerTarget, string name, out IBLTag blTag);

        /// <summary>
        /// Returns the controller targets in which tags can be searched for a configuration.
        /// </summary>
        IEnumerable<ICoreObject> FindControllerTargetsForTags(string configurationObjectId);

        /// <summary>
        /// Unlike the method of the same name in the validator service, this comparison gives no
        /// out error type.
        /// </summary>
        bool IsDataTypeFromNodeAndTagTheSame(IBLTag tag, IDataNode node);

        /// <summary>
        /// Because the result is a ref parameter, the caller must initialize it before the call and
        /// then reads the found item from the same variable.
        /// </summary>
        void TryFindStructureItemChildren(IStructureItem root, string item, ref IStructureItem result);

        /// <summary>
        /// Uses the same ref result convention as the children search.
        /// </summary>
        void TryFindStructuredItemByParsing(string configurationObjectId, string itemToFind, ref IStructureItem item);

        /// <summary>
        /// Like the parsing variant, but takes a path and shares the ref result convention.
        /// </summary>
        void TryFindStructuredItemByService(string configurationObjectId, string path, ref IStructureItem item);

        /// <summary>
        /// Overload that starts from a data node rather than from a structure item root.
        /// </summary>
        void TryFindStructureItemChildren(IDataNode node, string item, ref IStructureItem result);

        /// <summary>
        /// Finds data block
        /// </summary>
        /// <param name="configurationObjectId">Is the CoreObjectId of the configuration</param>
        object FindDataBlocks(string configurationObjectId);

        /// <summary>
        /// Returns a single data block core object, looked up by name.
        /// </summary>
        ICoreObject FindDataBlockByName(string configurationObjectId, string dbName);

        /// <summary>
        /// Finds tag tables
        /// </summary>
        /// <param name="configurationObjectId">Is the CoreObjectId of the configuration</param>
        object FindTagTables(string configurationObjectId);

        /// <summary>
        /// Finds technology objects
        /// </summary>
        /// <param name="configurationObjectId">Is the CoreObjectId of the configuration</param>
        object FindTechnologieObjects(string configurationObjectId);

        /// <summary>
        /// Returned as a plain object, so callers must cast it to the collection type they expect.
        /// </summary>
        object FindAllChildrenFromProgramBlockFolder(string configurationObjectId);

        /// <summary>
        /// Returned as a plain object, just like the program block children.
        /// </summary>
        object FindAllChildrenFromSoftwareUnitsFolder(string configurationObjectId);

        /// <summary>
        /// Returns the folder itself as an IBrowsable, while FindTechnologieObjects returns its
        /// contents as an object.
        /// </summary>
        IBrowsable FindTechnologieObjectsFolder(string configurationObjectId);

        /// <summary>
        /// Returns the tag table folder as an IBrowsable.
        /// </summary>
        IBrowsable FindTagTablesFolder(string configurationOjbectId);

        /// <summary>
        /// Returns the program block folder as an IBrowsable.
        /// </summary>
        IBrowsable FindProgramBlockFolder(string configurationObjectId);

        /// <summary>
        /// Returns the software units folder as an IBrowsable.
        /// </summary>
        IBrowsable FindSoftwareUnitsFolder(string configurationObjectId);

        /// <summary>
        /// Unlike the other folder finders, this returns an ICoreObject.
        /// </summary>
        ICoreObject FindUdtFolder(string configurationObjectId);

        /// <summary>
        /// Returns a concrete List of core objects, whereas the other child finders return a plain
        /// object.
        /// </summary>
        List<ICoreObject> FindAllChildrenFromUdtFolder(string configurationObjectId);
    }
}
