/*
 * Handles element change notifications for one configuration object and finds its program block
 * folder through the structure item parser service. AddOrchangeAttributeFromDataBlockImpl checks a
 * change set in order: an Action entry equal to the add-or-change-attribute action, a non-empty
 * List<IStructureItem> under StructuredItems, and an ICoreObject under DataBlock. It returns at
 * the first missing or mistyped entry, then builds an element node factory and resolves the
 * folder's core object.
 */
using JetBrains.Annotations;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.Multiuser.Basics.Settings;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic.OFAttributes;
using Siemens.Welrator.Lang.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using System;
using System.Collections.Generic;


namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal class WelratorElementNotificationHandlerService
    {
        /// <summary>
        /// The NotNull attributes are annotations only; the constructor stores the arguments
        /// without checking them.
        /// </summary>
        public WelratorElementNotificationHandlerService([NotNull] string configurationObjectId, [NotNull] IServiceFactory serviceFactory, [NotNull] IServiceProvider viewServiceProvider)
        {
            m_ServiceFactory = serviceFactory;
            m_ConfigurationObjectId = configurationObjectId;
            m_ViewServiceProvider = viewServiceProvider;
        }

        public void AddOrChangeAttributeFromDataBlock(Dictionary<string, object> changeSet)
        {
        }

        public IBrowsable FindProgramBlockFolder()
        {
            return FindProgramBlockFolderImpl();
        }

        public void AddOrchangeAttributeFromDataBlockImpl(Dictionary<string, object> changeSet)
        {
            // Each failed check returns silently, so a malformed change set is ignored rather than
            // reported.
            if (!changeSet.ContainsKey(NotificationSet.Action))
            {
                return;
            }

            if (!changeSet.ContainsKey(NotificationSet.StructuredItems))
            {
                return;
            }

            // The as cast makes a non-string Action value behave like a missing one.
            var action = changeSet[NotificationSet.Action] as string;
            if (action == null || !action.Equals(NotificationSet.ActionAddOrChangeAttribute))
            {
                return;
            }

            // The pattern needs a List<IStructureItem> or a subclass of it; an array or another
            // collection type fails and ends processing.
            if (!(changeSet[NotificationSet.StructuredItems] is List<IStructureItem> items))
            {
                return;
            }

            if (items.Count == 0)
            {
                return;
            }

            // The DataBlock key is read with TryGetValue so a missing key ends processing.
            if (!changeSet.TryGetValue(NotificationSet.DataBlock, out var dataBlockValue) || !(dataBlockValue is ICoreObject dataBlock))
            {
                return;
            }
            // The factory is bound to the same configuration object and service factory as this
            // handler.
            var factory = new SimaticElementNodeFactory(m_ConfigurationObjectId, m_ServiceFactory);

            // FindProgramBlockFolder returns null when no parser service exists, so node is then
            // null.
            var node = FindProgramBlockFolder()?.GetService<ICoreObject>();

        }

        public IBrowsable FindProgramBlockFolderImpl()
        {
            // A null service factory and a missing parser service both give a null folder.
            var parserService = m_ServiceFactory?.GetService<IStructureItemParserService>();
            if (parserService == null)
            {
                return null;
            }
            return parserService.FindProgramBlockFolder(m_ConfigurationObjectId);
        }

        readonly IServiceFactory m_ServiceFactory;

        readonly IServiceProvider m_ViewServiceProvider;

        readonly string m_ConfigurationObjectId;
    }
}
