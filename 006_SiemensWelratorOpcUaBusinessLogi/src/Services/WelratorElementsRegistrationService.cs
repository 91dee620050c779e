/*
 * Hands the objects of one configuration to the datablock notification service. It covers the
 * program blocks folder, the technology objects folder, the tag tables folder and the software
 * units folder. Each step gets the service again, sets its ConfigurationObjectId and adds the root
 * folder before any children. Children are kept only when their subtype string is in a fixed list.
 * Block subfolders and units are walked recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal class WelratorElementsRegistrationService
    {
        //  Constants
        //-----------------------------------------------------------------------
        private const string s_DB = "DB";
        /// <summary>
        /// Subtype strings are matched with case-sensitive string.Equals, so they must match the
        /// values GetSubType returns exactly.
        /// </summary>
        private const string s_DB_TO_OPCUA = "DB.TO.OpcUa.Data";
        private const string s_ProgramBlockFolder = "ProgramBlocksFolder";
        private const string s_ProgramBlockSubFolder = "ProgramBlocksFolder.Subfolder";
        private const string s_ControllerTagFolder = "ControllerTagsFolder";
        private const string s_ProgramUnit = "ProgramUnit";

        //  Public Methods
        //-----------------------------------------------------------------------
        public WelratorElementsRegistrationService(IServiceFactory serviceFactory, string configurationObjectId)
        {
            m_ServiceFactory = serviceFactory;
            // The parser is resolved once, here. It is null when the factory is null or has no
            // parser service.
            this.Parser = m_ServiceFactory?.GetService<IStructureItemParserService>();
            m_ConfigurationObjectId = configurationObjectId;
        }

        /// <summary>
        /// Each step returns early on its own when the service or its folder is missing, so one
        /// absent folder does not stop the later steps.
        /// </summary>
        public void Register()
        {
            RegisterProgramBlockFolderAndDatablocks();
            RegisterTechnologieObjectFolderAndObjects();
            this.RegisterTagTablesAndTags();
            RegisterSoftwareUnits();
        }



        //  Private Methods
        //-----------------------------------------------------------------------
        private void RegisterSoftwareUnits()
        {
            var service = m_ServiceFactory?.GetService<IDatablockNotificationService>();
            if (service == null)
                // Means no Datablocks are defined --> nothing to do
                return;

            var folderBrowsable = this.Parser?.FindSoftwareUnitsFolder(m_ConfigurationObjectId);
            var folder = folderBrowsable?.GetService<ICoreObject>();
            if (folder == null)
                return;

            // The configuration id is set before AddObject, so the added objects are linked to
            // this configuration.
            service.ConfigurationObjectId = m_ConfigurationObjectId;
            service.AddObject(folder);


            // Find datdablocks of relevance
            dynamic price = this.Parser?.FindAllChildrenFromSoftwareUnitsFolder(m_ConfigurationObjectId);

            // Only a List<ICoreObject> gets through; null or any other collection type ends the
            // step after only the root folder has been added.
            if (!(price is List<ICoreObject> objs))
                return;

            foreach (var child in objs)
            {
                var subType = child.GetSubType();

                // A child of subtype ProgramUnit is added and then walked. A child of subtype DB
                // is added but not walked.
                if (IsValidSoftwareUnitSubType(child.GetSubType()))
                {
                    service.AddObject(child);

                    if (subType.Equals(s_ProgramUnit))
                        FindSoftwareUnitsInSubfolders(child, ref service);
                }
            }
        }


        private static void FindSoftwareUnitsInSubfolders(ICoreObject subFolder, ref IDatablockNotificationService service)
        {
            // The children are copied into a list before the loop. A null subfolder or a null
            // child set ends the walk silently.
            var subObjs = subFolder?.GetChildren()?.OfType<ICoreObject>().ToList();

            if (subObjs == null)
                return;

            foreach (var subChild in subObjs)
            {
                var subType = subChild.GetSubType();

                if (IsValidSoftwareUnitSubType(subChild.GetSubType()))
                {
                    service.AddObject(subChild);

                    // Both block folder kinds are walked with the datablock rules, so inside them
                    // only DBs and block subfolders are kept.
                    if (subType.Equals(s_ProgramBlockFolder))
                        FindDatablocksInSubfolders(subChild, ref service);

                    if (subType.Equals(s_ProgramBlockSubFolder))
                        FindDatablocksInSubfolders(subChild, ref service);

                    // The tag folder itself is already added above; its contents go to the static
                    // overload.
                    if (subType.Equals(s_ControllerTagFolder))
                        RegisterTagTablesAndTags(subChild, ref service);
                }
            }
        }



        /// <summary>
        /// Six subtypes are accepted. A nested ProgramUnit is added but not descended into, because
        /// FindSoftwareUnitsInSubfolders recurses only for block and tag folders.
        /// </summary>
        private static bool IsValidSoftwareUnitSubType(string subType)
        {
            if (string.IsNullOrEmpty(subType))
                return false;

            return (subType.Equals(s_DB) ||
                    subType.Equals(s_DB_TO_OPCUA) ||
                    subType.Equals(s_ProgramBlockSubFolder) ||
                    subType.Equals(s_ProgramBlockFolder) ||
                    subType.Equals(s_ControllerTagFolder) ||
                    subType.Equals(s_ProgramUnit));
        }

        private void RegisterProgramBlockFolderAndDatablocks()
        {
            var service = m_ServiceFactory?.GetService<IDatablockNotificationService>();
            if (service == null)
                // Means no Datablocks are defined --> nothing to do
                return;

            var folderBrowsable = this.Parser?.FindProgramBlockFolder(m_ConfigurationObjectId);
            var folder = folderBrowsable?.GetService<ICoreObject>();
            if (folder == null)
                return;

            service.ConfigurationObjectId = m_ConfigurationObjectId;
            service.AddObject(folder);


            // Find datdablocks of relevance
            dynamic price = this.Parser?.FindAllChildrenFromProgramBlockFolder (m_ConfigurationObjectId);

            // Same rule as for units: any result that is not a List<ICoreObject> leaves only the
            // folder registered.
            if (!(price is List<ICoreObject> objs))
                return;

            foreach (var child in objs)
            {
                var subType = child.GetSubType();

                if (IsValidProgramBlocksSubType(child.GetSubType()))
                {
                    service.AddObject(child);

                    if (subType.Equals(s_ProgramBlockSubFolder))
                        FindDatablocksInSubfolders(child, ref service);
                }
            }


        }




        /// <summary>
        /// Recursion depth follows the nesting of block subfolders. A child with a subtype that is
        /// not listed is skipped together with everything under it.
        /// </summary>
        private static void FindDatablocksInSubfolders(ICoreObject subFolder, ref IDatablockNotificationService service)
        {
            var subObjs = subFolder?.GetChildren()?.OfType<ICoreObject>().ToList();

            if (subObjs == null)
                return;

            foreach (var subChild in subObjs)
            {
                var subType = subChild.GetSubType();

                if (IsValidProgramBlocksSubType(subChild.GetSubType()))
                {
                    service.AddObject(subChild);

                    if (subType.Equals(s_ProgramBlockSubFolder))
                        FindDatablocksInSubfolders(subChild, ref service);
                }
            }
        }

        /// <summary>
        /// Narrower than the software unit list: only DBs, OPC UA DBs and block subfolders.
        /// </summary>
        private static bool IsValidProgramBlocksSubType(string subType)
        {
            if (string.IsNullOrEmpty(subType))
                return false;

            return (subType.Equals(s_DB)||
                    subType.Equals(s_DB_TO_OPCUA) ||
                    subType.Equals(s_ProgramBlockSubFolder));
        }

        /// <summary>
        /// Unlike the other steps, this one calls m_ServiceFactory without a null check, so it
        /// needs a non-null factory.
        /// </summary>
        public void RegisterTechnologieObjectFolderAndObjects()
        {
            var service = m_ServiceFactory.GetService<IDatablockNotificationService>();
            if (service == null)
                return;

            var folderBrowsable = this.Parser?.FindTechnologieObjectsFolder(m_ConfigurationObjectId);
            var folder = folderBrowsable?.GetService<ICoreObject>();
            if (folder == null)
                return;

            service.ConfigurationObjectId = m_ConfigurationObjectId;
            service.AddObject(folder);

            dynamic price = this.Parser?.FindTechnologieObjects(m_ConfigurationObjectId);

            // IEnumerable<object> matches any sequence of reference types through covariance. The
            // loop then keeps only the items that are ICoreObject.
            if (!(price is IEnumerable<object> tos))
                return;

            foreach (var to in tos.ToList().OfType<ICoreObject>())
                service.AddObject(to);

        }

        private static void RegisterTagTablesAndTags(ICoreObject folder, ref IDatablockNotificationService service)
        {
        }


        /// <summary>
        /// Like the technology step, this needs a non-null factory.
        /// </summary>
        private void RegisterTagTablesAndTags()
        {
            var service = m_ServiceFactory.GetService<IDatablockNotificationService>();
            if (service == null)
                return;

            var tagTablesFolderBrowsable = this.Parser?.FindTagTablesFolder(m_ConfigurationObjectId);
            var folder = tagTablesFolderBrowsable?.GetService<ICoreObject>();
            if (tagTablesFolderBrowsable == null)
                return;

            service.ConfigurationObjectId = m_ConfigurationObjectId;
            service.AddObject(folder);


            dynamic price = this.Parser?.FindTagTables(m_ConfigurationObjectId);


            // Tag tables arrive as IBrowsable. Only the items that are also ICoreObject are
            // registered.
            if (!(price is IEnumerable<IBrowsable> tagTables))
                return;

            foreach (var tagTableBrowsable in tagTables.OfType<ICoreObject>().ToList())
            {

                // The table is added first, then each of its tags.
                service.AddObject(tagTableBrowsable);
                // All tags must be registered to receive CRUD events for tags

                foreach (var tag in tagTableBrowsable.GetTags())
                    service.AddObject(tag);
            }
        }

        //  Private Attributes
        //-----------------------------------------------------------------------
        private readonly IServiceFactory m_ServiceFactory;
        private readonly string m_ConfigurationObjectId;
        /// <summary>
        /// Every use of Parser is null-conditional, so a missing parser makes each step end without
        /// adding children.
        /// </summary>
        IStructureItemParserService Parser { get; }
    }
}
