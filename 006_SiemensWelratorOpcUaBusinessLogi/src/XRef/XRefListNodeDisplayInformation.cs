/*
 * Supplies the summary cross-reference row for an OPC UA list node. It wraps a server interface
 * object and an optional node id, and exposes the linked device, the default-language comment, a
 * navigator and a presence state. GetName always returns an empty string here, unlike in the
 * detailed variant. Both constructors cast the server interface to IBrowsable, so a non-null
 * object without that interface throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.XRef.Data;
using Siemens.Welrator.OpcUa.Bl.Online.Subscription;
using Siemens.Welrator.OpcUa.Bl.UA.Message;
using Siemens.Automation.CommonServices;
using CoreObjectExtensions = Siemens.Automation.ObjectFrame.Extensions.CoreObjectExtensions;
using Siemens.Automation.Basics.Goto;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.Messages;
using Siemens.Automation.CommonServices.Library.Interfaces.Messaging;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.BusinessLogic.XRef
{
    internal class XRefListNodeDisplayInformation : IDisplayInformation
    {
        #region Private members
        private const string s_IconService = @"Siemens.Automation.CommonServices.IconService";
        private const string s_GotoEditorCommand = "OpcUaClientEditor.GoToList";

        private readonly ICoreObject m_ServerInterface;
        private readonly IBrowsable m_ServerInterfaceBrowsable;
        private readonly string m_StrNodeId;

        #endregion Private members

        #region Constructor

        public XRefListNodeDisplayInformation(ICoreObject serverInterface)
        {
            this.m_ServerInterface = serverInterface;
            this.m_ServerInterfaceBrowsable = (IBrowsable)serverInterface;
            m_StrNodeId = string.Empty;
        }

        /// <summary>
        /// The node id comes from the sub-object bytes decoded as UTF-8, or stays empty when those
        /// bytes equal Binary.Empty.
        /// </summary>
        public XRefListNodeDisplayInformation(IXRefHierarchyObject hierarchyObject)
        {
            m_ServerInterface = hierarchyObject.GetScopeObject();
            m_ServerInterfaceBrowsable = (IBrowsable)m_ServerInterface;
            m_StrNodeId = hierarchyObject.GetSubObject() == Binary.Empty ? string.Empty : Encoding.UTF8.GetString(hierarchyObject.GetSubObject().Bytes);
        }

        #endregion Constructor

        #region IDisplayInformation Members
        /// <summary>
        /// Always allows deletion through the cross-reference view.
        /// </summary>
        public bool CanBeDeleted()
        {
            return true;
        }

        public string GetAddress()
        {
            return string.Empty;
        }

        public IBrowsable GetBrowsable()
        {
            return m_ServerInterfaceBrowsable;
        }

        /// <summary>
        /// Looks up the core attribute set and indexes its comment by the context's default
        /// language. A null object, attribute set or comment short-circuits to an empty string.
        /// </summary>
        public MultilingualText GetComment()
        {
            CoreTextAttribute comment = ((ICoreAttributes)this.m_ServerInterface?.GetAttributeSet(typeof(ICoreAttributes)))?.Comment;
            return (MultilingualText)(comment?[this.m_ServerInterface.Context.DefaultLanguage] ?? string.Empty);
        }

        /// <summary>
        /// Follows the link named Target, including deleted objects and team references, and
        /// returns the linked object's name. A missing link gives the fixed text No Device name
        /// found.
        /// </summary>
        public string GetDeviceName()
        {
            if (m_ServerInterface == null)
            {
                return string.Empty;
            }

            var target =
                this.m_ServerInterface.GetLinkedObject("Target", GetLinkedObjectsFlags.IncludeDeletedObjects |
                                                                 GetLinkedObjectsFlags.IncludeTeamReferences);
            return target != null ? target.GetName() : "No Device name found";
        }

        /// <summary>
        /// No icon is supplied for list nodes.
        /// </summary>
        public ImageResource GetIcon()
        {
            return null;
        }

        /// <summary>
        /// Runs OpcUaClientEditor.GoToList on the server interface, adding a non-empty node id as
        /// the ErrorNode argument; otherwise the arguments are null. Returns null when there is no
        /// server interface.
        /// </summary>
        public ILocationNavigator GetLocationProvider()
        {
            if (this.m_ServerInterface == null) return null;

            return StandardLocationNavigator.Create(new StandardLocationNavigatorData
            {
                CommandId = s_GotoEditorCommand,
                CommandObjects = new List<object>
                {
                    this.m_ServerInterface
                },
                CommandArguments = !string.IsNullOrEmpty(m_StrNodeId) ? new NameObjectCollection
                {
                    { "ErrorNode", m_StrNodeId }
                } : null
            });
        }

        public string GetName()
        {
            return String.Empty;
        }

        public MultiLanguageString GetObjectType()
        {
            return (MultiLanguageString)string.Empty;
        }

        /// <summary>
        /// Returns OK only when the server interface exists, is not deleted and IsTRef is false;
        /// otherwise Missing.
        /// </summary>
        public XRefObjectState GetState()
        {
            XRefObjectState xRefObjectState = XRefObjectState.Missing;

            if (this.m_ServerInterface != null &&
                !this.m_ServerInterface.IsDeleted && !this.m_ServerInterface.IsTRef)
            {
                xRefObjectState = XRefObjectState.OK;
            }

            return xRefObjectState;
        }

        #endregion IDisplayInformation Members
    }
}
