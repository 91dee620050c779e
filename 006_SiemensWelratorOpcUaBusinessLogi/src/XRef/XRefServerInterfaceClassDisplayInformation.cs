/*
 * Describes an OPC UA server interface object for the cross-reference view: its name, device,
 * type, icon, comment and presence, plus a navigator that runs Application.EditObject on it. Each
 * getter reads from the wrapped object at the time of the call, so results follow its current
 * state. The constructor casts to IBrowsable, so a non-null object without that interface throws
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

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
    internal class XRefServerInterfaceClassDisplayInformation : IDisplayInformation, IServiceProvider
    {
        #region Private members
        private const string s_IconService = @"Siemens.Automation.CommonServices.IconService";
        private const string s_OpenEditorCommand = "Application.EditObject";

        private readonly ICoreObject m_ServerInterface;
        private readonly IBrowsable m_ServerInterfaceBrowsable;
        private IIconService m_IconService;

        /// <summary>
        /// Answers every IServiceProvider request with null.
        /// </summary>
        public System.Object GetService(System.Type serviceType)
        {
            return null;
        }

        /// <summary>
        /// Resolved from the working context on first use and cached. A null result is not stored,
        /// so the lookup repeats on the next access.
        /// </summary>
        private IIconService IconService => m_IconService ?? (m_IconService = m_ServerInterface?.Context?.WorkingContext?.GetDlc<IIconService>(s_IconService));
        #endregion Private members

        #region Constructor

        public XRefServerInterfaceClassDisplayInformation(ICoreObject serverInterface)
        {
            this.m_ServerInterface = serverInterface;
            this.m_ServerInterfaceBrowsable = (IBrowsable)serverInterface;
        }
        #endregion Constructor

        #region IDisplayInformation Members

        public IBrowsable GetBrowsable()
        {
            return m_ServerInterfaceBrowsable;
        }

        /// <summary>
        /// Asks the browsable type for its icon. Unlike the name and device getters there is no
        /// null check, so this needs a non-null server interface.
        /// </summary>
        public ImageResource GetIcon()
        {
            return m_ServerInterfaceBrowsable.GetBrowsableType().GetIcon(m_ServerInterfaceBrowsable);
        }

        /// <summary>
        /// Returns Name from the core attributes, or an empty string when the object or its
        /// attributes are null.
        /// </summary>
        public string GetName()
        {
            string strName = String.Empty;

            if (m_ServerInterface == null) return strName;

            ICoreAttributes baseIcore = m_ServerInterface.GetAttributes<ICoreAttributes>();

            if (baseIcore == null) return strName;

            strName = baseIcore.Name;

            return strName;
        }

        /// <summary>
        /// Follows the Target link, including deleted objects and team references, and returns the
        /// linked object's name, or the fixed text No Device name found.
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
        /// Runs Application.EditObject with the server interface as the only command object and no
        /// arguments; returns null when there is no server interface.
        /// </summary>
        public ILocationNavigator GetLocationProvider()
        {
            if (this.m_ServerInterface == null) return null;

            return StandardLocationNavigator.Create(new StandardLocationNavigatorData
            {
                CommandId = s_OpenEditorCommand,
                CommandObjects = new List<object>
                {
                    this.m_ServerInterface
                },
                CommandArguments = null
            });
        }

        public string GetAddress()
        {
            return string.Empty;
        }

        /// <summary>
        /// A browsable that implements ITextualReference reports the type of its substitute, and
        /// any other reports its own browsable type. The localized name of that type is returned.
        /// </summary>
        public MultiLanguageString GetObjectType()
        {
            ITextualReference substituteBrowsable = m_ServerInterfaceBrowsable as ITextualReference;
            IBrowsableTypeInfo referenceBrowsableType;
            if (substituteBrowsable != null)
            {
                referenceBrowsableType = substituteBrowsable.GetSubstituteBrowsableType();
            }
            else
            {
                referenceBrowsableType = m_ServerInterfaceBrowsable.GetBrowsableType();
            }

            return referenceBrowsableType.GetLocalizedTypeName();

        }

        /// <summary>
        /// Default-language comment from the core attribute set; a null object, attribute set or
        /// comment gives an empty string.
        /// </summary>
        public MultilingualText GetComment()
        {
            CoreTextAttribute comment = ((ICoreAttributes)this.m_ServerInterface?.GetAttributeSet(typeof(ICoreAttributes)))?.Comment;
            return (MultilingualText)(comment?[this.m_ServerInterface.Context.DefaultLanguage] ?? string.Empty);
        }

        /// <summary>
        /// Returns OK only for a server interface that exists, is not deleted and has IsTRef false;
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

        /// <summary>
        /// Check if it can be deleted through XRef.
        /// </summary>
        public bool CanBeDeleted()
        {
            return true;
        }

        #endregion IDisplayInformation Members
    }
}
