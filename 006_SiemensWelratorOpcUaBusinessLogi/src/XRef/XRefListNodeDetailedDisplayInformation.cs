/*
 * Supplies the detailed cross-reference view of an OPC UA list node. It wraps a server interface
 * object and an optional node id, shows the object's name, and builds navigators that run the
 * OpcUaClientEditor.GoToList command. Both constructors cast the server interface to IBrowsable,
 * so a non-null object without that interface throws InvalidCastException. Most text getters
 * return empty values; only the name, location text, navigators and state come from the wrapped
 * object.
 */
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
    internal class XRefListNodeDetailedDisplayInformation : IDetailedDisplayInformation
    {
        #region Private members
        private const string s_IconService = @"Siemens.Automation.CommonServices.IconService";
        private const string s_GotoEditorCommand = "OpcUaClientEditor.GoToList";

        private readonly ICoreObject m_ServerInterface;
        private readonly IBrowsable m_ServerInterfaceBrowsable;
        private readonly string m_StrNodeId;
        #endregion Private members

        #region Constructor

        public XRefListNodeDetailedDisplayInformation(ICoreObject serverInterface)
        {
            m_ServerInterface = serverInterface;
            m_ServerInterfaceBrowsable = (IBrowsable)serverInterface;
            m_StrNodeId = string.Empty;
        }

        /// <summary>
        /// The scope object is used as the server interface. The sub-object bytes are decoded as
        /// UTF-8 to give the node id, unless they equal Binary.Empty, which gives an empty string.
        /// </summary>
        public XRefListNodeDetailedDisplayInformation(IXRefHierarchyObject hierarchyObject)
        {
            m_ServerInterface = hierarchyObject.GetScopeObject();
            m_ServerInterfaceBrowsable = (IBrowsable)m_ServerInterface;
            m_StrNodeId = hierarchyObject.GetSubObject() == Binary.Empty ? string.Empty : Encoding.UTF8.GetString(hierarchyObject.GetSubObject().Bytes);
        }

        #endregion Constructor

        #region IDetailedDisplayInformation Members
        /// <summary>
        /// Always reports that the entry can be deleted.
        /// </summary>
        public bool CanBeDeleted()
        {
            return true;
        }

        /// <summary>
        /// Access, address, comment, device name, object type and icon carry no data here; each
        /// returns an empty value or null.
        /// </summary>
        public MultilingualText GetAccess()
        {
            return (MultilingualText)string.Empty;
        }

        public string GetAddress()
        {
            return string.Empty;
        }

        public IBrowsable GetBrowsable()
        {
            return m_ServerInterfaceBrowsable;
        }

        public MultilingualText GetComment()
        {
            return (MultilingualText)string.Empty;
        }

        public MultilingualText GetDetailedLocationDescription()
        {
            return (MultilingualText)$"@{GetName()} ▶ {m_StrNodeId}";
        }

        /// <summary>
        /// Unlike GetLocationProvider, this adds the node id as an ErrorNode command argument when
        /// the id is non-empty; otherwise the arguments are null.
        /// </summary>
        public ILocationNavigator GetDetailedLocationProvider()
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

        public string GetDeviceName()
        {
            return string.Empty;
        }

        public ImageResource GetIcon()
        {
            return null;
        }

        /// <summary>
        /// Plain navigation to the server interface with the same command and no arguments,
        /// whatever the node id.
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
                CommandArguments = null
            });
        }

        public MultilingualText GetMoreDetail()
        {
            return (MultilingualText)"More Detail";
        }

        /// <summary>
        /// Reads Name from the core attributes, and returns an empty string when the object or its
        /// attributes are null.
        /// </summary>
        public string GetName()
        {
            string strName = string.Empty;

            if (m_ServerInterface == null) return strName;

            ICoreAttributes baseIcore = m_ServerInterface.GetAttributes<ICoreAttributes>();

            if (baseIcore == null) return strName;

            strName = baseIcore.Name;

            return strName;
        }

        public MultiLanguageString GetObjectType()
        {
            return (MultiLanguageString)string.Empty;
        }

        /// <summary>
        /// Returns OK only for a server interface that exists, is not deleted and has IsTRef false;
        /// anything else, including null, is Missing.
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

        /// <summary>
        /// Ignores all three arguments and applies the same test as the parameterless overload.
        /// </summary>
        public XRefObjectState GetState(IXRefHierarchyObject sourceObject, IXRefHierarchyObject referencedObject, ReferenceInfo referenceInfo)
        {
            XRefObjectState xRefObjectState = XRefObjectState.Missing;

            if (this.m_ServerInterface != null &&
                !this.m_ServerInterface.IsDeleted && !this.m_ServerInterface.IsTRef)
            {
                xRefObjectState = XRefObjectState.OK;
            }

            return xRefObjectState;
        }

        #endregion IDetailedDisplayInformation Members
    }
}
