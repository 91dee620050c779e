/*
 * Represents one connection in the upload layout. It holds the local and remote SDT DB ids and
 * numbers, the remote target name and two flags, but no local target id. It converts from a
 * ConnectionData or from a regex match made by ConnectionDataListUpload, and writes back a quoted
 * record of seven pipe-separated fields.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Enums;
using System.Xml.Serialization;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FileService;
using DomainModel = Siemens.Automation.DomainModel;
using DomainServices = Siemens.Automation.DomainServices;
using HwConfiguration = Siemens.Welrator.HwConfiguration;
using CommonServices = Siemens.Automation.CommonServices;
using XfeCore = Siemens.Welrator.Evvaza.Communications._Interfaces;
using System.Text.RegularExpressions;
using Siemens.Automation.Basics;
using Siemens.Welrator.Evvaza.Communications._Constants;

namespace Siemens.Welrator.Evvaza.Communications._Helpers
{
    #region Upload class

    /// Used for save/upload communication wizard data from/to persistant data store.
    public class ConnectionDataUpload : IConnectionData
    {
        #region Constructor

        public ConnectionDataUpload()
        {
        }

        /// <summary>
        /// Both flags stay false and the local target id is not kept; RemoteTargetId becomes the
        /// remote target name.
        /// </summary>
        public ConnectionDataUpload(ConnectionData cd)
            : this()
        {
            if (cd == null)
            {
                throw new ArgumentNullException("cd");
            }

            this.LocalSdtDBId = cd.LocalSdtDBId;
            this.LocalSdtDbNumber = cd.LocalSdtDbNumber;
            this.RemoteTargetName = cd.RemoteTargetId;
            this.RemoteSdtDBId = cd.RemoteSdtDBId;
            this.RemoteSdtDbNumber = cd.RemoteSdtDbNumber;
        }
        #endregion


        /// <summary>
        /// A null match leaves all strings null and both flags false.
        /// </summary>
        public ConnectionDataUpload(Match connectionDataMatch)
            : this()
        {
            if (connectionDataMatch == null)
            {
                return;
            }

            this.LocalSdtDbNumber = connectionDataMatch.Groups["LocalSdtDbNumber"].Value;
            this.RemoteSdtDbNumber = connectionDataMatch.Groups["RemoteSdtDbNumber"].Value;
            //as long as remoteTargetName is part of toString(), we need unescape the string elements...
            this.RemoteTargetName = WizardUtilities.UnEscapeCharactersForBackPack(connectionDataMatch.Groups["RemoteTargetId"].Value);
            this.LocalSdtDBId = connectionDataMatch.Groups["LocalSdtDbId"].Value;
            this.RemoteSdtDBId = connectionDataMatch.Groups["RemoteSdtDbId"].Value;
            // Convert.ToBoolean accepts the True and False text that ToString writes and throws
            // FormatException on any other non-empty text.
            if (!string.IsNullOrEmpty(connectionDataMatch.Groups["NeverDeleteFlag"].Value))
            {
                this.NeverDeleteLocalDb = Convert.ToBoolean(connectionDataMatch.Groups["NeverDeleteFlag"].Value);
            }

            // The six-field pattern has no HigherNodeFlag group. Looking up a group name the
            // pattern lacks gives an empty value, so IsUsingHigherNode stays false for six-field
            // records.
            if (!string.IsNullOrEmpty(connectionDataMatch.Groups["HigherNodeFlag"].Value))
            {
                this.IsUsingHigherNode = Convert.ToBoolean(connectionDataMatch.Groups["HigherNodeFlag"].Value);
            }
        }
        #region Properties

        public string RemoteTargetName
        {
            get;
            set;
        }

        public string LocalSdtDBId
        {
            get;
            set;
        }

        public string RemoteSdtDBId
        {
            get;
            set;
        }

        public string LocalSdtDbNumber
        {
            get;
            set;
        }

        public string RemoteSdtDbNumber
        {
            get;
            set;
        }

        public bool NeverDeleteLocalDb
        {
            get;
            set;
        }

        public bool IsUsingHigherNode
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// The field order matches the seven-field pattern of ConnectionDataListUpload, and the
        /// flags print as True or False. Only the remote target name is escaped, matching the
        /// unescape in the Match constructor.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sTmp = new StringBuilder(100);
            sTmp.AppendFormat("\"{0}|{1}|{2}|{3}|{4}|{5}|{6}\"", LocalSdtDbNumber, LocalSdtDBId, WizardUtilities.EscapeCharactersForBackPack(RemoteTargetName), RemoteSdtDbNumber, RemoteSdtDBId, NeverDeleteLocalDb, IsUsingHigherNode);
            return sTmp.ToString();
        }
    }

    #endregion
}
