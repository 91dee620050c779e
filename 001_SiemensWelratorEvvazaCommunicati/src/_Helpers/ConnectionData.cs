/*
 * Holds the communication wizard's connection data and converts it between objects and stored
 * text. A ConnectionData carries the local and remote target ids and the SDT DB ids and numbers of
 * one connection, and writes itself as one quoted record of six pipe-separated fields.
 * ConnectionDataList reads either an XML document or the prefix "project" followed by records. It
 * writes XML when the compatibility version is unknown or below 13, and the prefixed form
 * otherwise. ConnectionDataListUpload handles the other stored layout: XML rooted at
 * ConnectionDataListUpload, or one marker character followed by six- or seven-field records.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Enums;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;
using System.Collections;
using Siemens.Automation.Basics.FileService;
using DomainModel = Siemens.Automation.DomainModel;
using DomainServices = Siemens.Automation.DomainServices;
using HwConfiguration = Siemens.Welrator.HwConfiguration;
using CommonServices = Siemens.Automation.CommonServices;
using XfeCore = Siemens.Welrator.Evvaza.Communications._Interfaces;
using System.Text.RegularExpressions;
using Siemens.Automation.Basics;
using Siemens.Welrator.Evvaza.Communications._Constants;
using Siemens.Automation.ObjectFrame;


namespace Siemens.Welrator.Evvaza.Communications._Helpers
{
    #region  ConnectionData class

    /// Used for internal h/w communication wizard data processing.
    public class ConnectionData : IConnectionData
    {
        #region Constructor

        public ConnectionData()
        {
        }


        /// <summary>
        /// Copies the upload form into the working form. LocalTargetId stays null because upload
        /// entries have no such field, the remote target name becomes RemoteTargetId, and the two
        /// flags of the upload entry are not kept.
        /// </summary>
        public ConnectionData(ConnectionDataUpload cdu)
            : this()
        {
            if (cdu == null)
            {
                throw new ArgumentNullException("cdu");
            }

            this.LocalSdtDBId = cdu.LocalSdtDBId;
            this.LocalSdtDbNumber = cdu.LocalSdtDbNumber;
            this.RemoteTargetId = cdu.RemoteTargetName;
            this.RemoteSdtDBId = cdu.RemoteSdtDBId;
            this.RemoteSdtDbNumber = cdu.RemoteSdtDbNumber;
        }
        #endregion


        /// <summary>
        /// Copies all six fields, so the copy writes the same ToString record as the source.
        /// </summary>
        public ConnectionData(ConnectionData cd) : this() {
            if (cd == null) {
                throw new ArgumentNullException("cd");
            }
            this.LocalTargetId = cd.LocalTargetId;
            this.LocalSdtDBId = cd.LocalSdtDBId;
            this.LocalSdtDbNumber = cd.LocalSdtDbNumber;
            this.RemoteTargetId = cd.RemoteTargetId;
            this.RemoteSdtDBId = cd.RemoteSdtDBId;
            this.RemoteSdtDbNumber = cd.RemoteSdtDbNumber;
        }
        /// <summary>
        /// Builds an entry from one match of the six-field pattern in ConnectionDataList; a null
        /// match leaves every property null. Only the two target ids are unescaped, because
        /// ToString escapes only those two fields.
        /// </summary>
        public ConnectionData(Match connectionDataMatch)
            : this()
        {
            if (connectionDataMatch == null)
            {
                return;
            }

            this.LocalSdtDbNumber = connectionDataMatch.Groups["LocalSdtDbNumber"].Value;
            this.RemoteSdtDbNumber = connectionDataMatch.Groups["RemoteSdtDbNumber"].Value;
            this.LocalTargetId = WizardUtilities.UnEscapeCharactersForBackPack(connectionDataMatch.Groups["LocalTargetId"].Value);
            this.LocalSdtDBId = connectionDataMatch.Groups["LocalSdtDbId"].Value;
            this.RemoteTargetId = WizardUtilities.UnEscapeCharactersForBackPack(connectionDataMatch.Groups["RemoteTargetId"].Value);
            this.RemoteSdtDBId = connectionDataMatch.Groups["RemoteSdtDbId"].Value;
        }

        #region Properties
        /// <summary>
        /// The four properties marked XmlAttribute are serialized as attributes of each entry. The
        /// two DB numbers have no attribute, so XmlSerializer writes them as child elements.
        /// </summary>
        [XmlAttribute]
        public string LocalTargetId
        {
            get;
            set;
        }

        [XmlAttribute]
        public string LocalSdtDBId
        {
            get;
            set;
        }

        [XmlAttribute]
        public string RemoteTargetId
        {
            get;
            set;
        }

        [XmlAttribute]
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
        #endregion

        /// <summary>
        /// Writes the fields in the order the ConnectionDataList pattern reads them: local target,
        /// local DB number, local DB id, remote target, remote DB number, remote DB id. For
        /// example, DB number 5 with id L and remote DB number 7 with id R give "t1|5|L|t2|7|R",
        /// where t1 and t2 are the escaped target ids. A null field becomes an empty slot.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sTmp = new StringBuilder(100);
            sTmp.AppendFormat("\"{0}|{1}|{2}|{3}|{4}|{5}\"", WizardUtilities.EscapeCharactersForBackPack(LocalTargetId), LocalSdtDbNumber, LocalSdtDBId, WizardUtilities.EscapeCharactersForBackPack(RemoteTargetId), RemoteSdtDbNumber, RemoteSdtDBId);
            return sTmp.ToString();
        }
    }
    #endregion


    #region ConnectionDataList class (Serializable listview, used for XML ser)
    /// <summary>
    /// Serializable list of XML connection ,data.
    /// </summary>
    [XmlRoot("ConnectionDataList")]
    public class ConnectionDataList : List<ConnectionData>
    {
        /// <summary>
        /// Select an element from the ConnectionDataList
        /// </summary>
        /// <param name="localSdtDbId">string - representation of the Local SDT-DB id.</param>
        /// <returns>ConnectionData if the ConnectionDataList contains a ConnectionData object whose localSdtDbId matched the parameter localSdtDbId, otherwise null.</returns>
        public ConnectionData SelectElement(string localSdtDbId)
        {
            // Find returns the first entry whose LocalSdtDBId equals the argument, or null when
            // none does. If ids are duplicated, only the first entry is returned.
            return this.Find(delegate(ConnectionData x)
            {
                return x.LocalSdtDBId == localSdtDbId;
            });
        }

        #region Constructor

        private ConnectionDataList()
        {
        }

        /// <summary>
        /// Uses the target only to learn its compatibility version. With a null target, no working
        /// context or no basics facade loaded, m_CompatibilityVersion stays null and ToString falls
        /// back to XML.
        /// </summary>
        public ConnectionDataList(ICoreObject target)
            : this()
        {
            IDlc dlc = target != null ? (IDlc)target.Context : null;
            IWorkingContext ctx = dlc != null ? dlc.WorkingContext : null;
            if (ctx == null)
            {
                return;
            }

            HwConfiguration.Basics.Basics.IEvvazaBasicsFacade basicsFacade = ctx.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade")
                as HwConfiguration.Basics.Basics.IEvvazaBasicsFacade;

            if (basicsFacade == null)
            {
                return;
            }

            m_CompatibilityVersion = WizardUtilities.GetCompatibilityVersion(ctx);
        }

        /// <summary>
        /// Read only by ToString to choose the output format; assigned at most once, in the target
        /// constructor.
        /// </summary>
        private readonly Automation.Basics.DlcVersion m_CompatibilityVersion;

        /// <summary>
        /// Adds the given entries as they are; AddRange throws if collection is null.
        /// </summary>
        public ConnectionDataList(ICoreObject target, IEnumerable<ConnectionData> collection) : this(target)
        {
            this.AddRange(collection);
        }

        /// <summary>
        /// Parses stored text into entries. Null, empty or unrecognized text gives an empty list,
        /// not an error.
        /// </summary>
        public ConnectionDataList(ICoreObject target, string connectionDataListString) : this(target) {
            if (string.IsNullOrEmpty(connectionDataListString)) {
                return;
            }

            if (connectionDataListString.StartsWith("<?xml version=\"1.0\""))
            {
                using (StringReader sr = new StringReader(connectionDataListString))
                {
                    // XML that mentions ConnectionDataListUpload anywhere belongs to the upload
                    // layout, so this list stays empty and ConnectionDataListUpload reads it
                    // instead.
                    if (connectionDataListString.Contains("ConnectionDataListUpload"))
                    {
                        return;
                    }
                    // The deserialized list is a separate instance. Only its entries are copied,
                    // so this list keeps the compatibility version of its own target.
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConnectionDataList));
                    ConnectionDataList cdl = xmlSerializer.Deserialize(sr) as ConnectionDataList;
                    if (cdl != null)
                    {
                        this.AddRange(cdl);
                    }
                }
            }
            else
            {
                // Non-XML text is read only when it carries the "project" prefix. Marker-prefixed
                // upload records give an empty list here.
                if (!connectionDataListString.StartsWith("project"))
                {
                    return;
                }
                // Each match is one quoted record of six pipe-separated fields. A field may be
                // empty but cannot hold a pipe or a quote, so records need no separator between
                // them.
                Regex detailRegex = new Regex("(?:\")((?<LocalTargetId>[^\\|\"]*)\\|(?<LocalSdtDbNumber>[^\\|\"]*)\\|(?<LocalSdtDbId>[^\\|\"]*)\\|(?<RemoteTargetId>[^\\|\"]*)\\|(?<RemoteSdtDbNumber>[^\\|\"]*)\\|(?<RemoteSdtDbId>[^\\|\"]*))(?:\")");

                // Substring(7) skips the seven characters of "project" before matching.
                foreach (Match m in detailRegex.Matches(connectionDataListString.Substring(7)))
                {
                    this.Add(new ConnectionData(m));
                }
            }
        }
        #endregion

        #region Overrides

        public override string ToString()
        {
            // An empty list gives an empty string in either format, so callers can tell when there
            // is nothing to store.
            if (this.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder returnStr = new StringBuilder();

            using (StringWriter textWriter = new StringWriter())
            {
                // A compatibility major version below 13, or none at all, selects XML; 13 and
                // above selects the "project" form.
                if (m_CompatibilityVersion == null || m_CompatibilityVersion.Major < 13) 
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConnectionDataList));
                    xmlSerializer.Serialize(textWriter, this);
                    returnStr.Append(textWriter);
                }
                else {
                    // The string constructor checks for this prefix before parsing. Records follow
                    // one after another, each closed by its own quotes.
                    returnStr.Append("project");
                    
                    // append in backup a list of "LocalTargetId|LocalSdtDbNumber|LocalSdtDbId|RemoteTargetId|RemoteSdtDbNumber|RemoteSdtDbId|" elements in "
                    foreach (ConnectionData cd in this) {
                        returnStr.Append(cd.ToString());

                    }
                }
            }
            return returnStr.ToString();
        }
        #endregion
    }
    #endregion

    #region ConnectionDataListUpload class ( serializable listview for upload/save with version < 13.)
    /// <summary>
    /// Stored layout of upload entries. Its distinct root name lets the ConnectionDataList
    /// constructor recognize such XML and skip it.
    /// </summary>
    [XmlRoot("ConnectionDataListUpload")]
    public class ConnectionDataListUpload : List<ConnectionDataUpload>
    {
        #region Constructor

        /// <summary>
        /// Parameterless constructor for an empty list; XmlSerializer also uses it when it
        /// deserializes this type.
        /// </summary>
        public ConnectionDataListUpload()
        {
        }

        /// Constructor.
        /// <param name="connectionDataListString">String containing connection data.</param>
        public ConnectionDataListUpload(string connectionDataListString)
        {
            // Null or empty text gives an empty list.
            if (string.IsNullOrEmpty(connectionDataListString)) {
                return;
            }
            if (connectionDataListString.StartsWith("<?xml version=\"1.0\""))
            {
                using (StringReader sr = new StringReader(connectionDataListString))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConnectionDataListUpload));
                    ConnectionDataListUpload cdlu = xmlSerializer.Deserialize(sr) as ConnectionDataListUpload;
                    if (cdlu != null)
                    {
                        this.AddRange(cdlu);
                    }
                }
            }
            else
            {
                // Text in the "project" form belongs to ConnectionDataList and gives an empty list
                // here.
                if (connectionDataListString.StartsWith("project"))
                {
                    return;
                }
                // Default pattern: six fields per quoted record, ending with the never-delete
                // flag.
                Regex detailRegex = new Regex("(?:\")((?<LocalSdtDbNumber>[^\\|\"]*)\\|(?<LocalSdtDbId>[^\\|\"]*)\\|(?<RemoteTargetId>[^\\|\"]*)\\|(?<RemoteSdtDbNumber>[^\\|\"]*)\\|(?<RemoteSdtDbId>[^\\|\"]*)\\|(?<NeverDeleteFlag>[^\\|\"]*))(?:\")");
                string usedConnectionDataListString = null;
                // The first character is a format marker and is never part of a record.
                char firstChar = Convert.ToChar(connectionDataListString.Substring(0, 1));
                switch (firstChar)
                {
                    case '\u0001':
                        usedConnectionDataListString = connectionDataListString.Substring(1);
                        break;
                    case '\u0002':
                        usedConnectionDataListString = connectionDataListString.Substring(1);
                        detailRegex = new Regex("(?:\")((?<LocalSdtDbNumber>[^\\|\"]*)\\|(?<LocalSdtDbId>[^\\|\"]*)\\|(?<RemoteTargetId>[^\\|\"]*)\\|(?<RemoteSdtDbNumber>[^\\|\"]*)\\|(?<RemoteSdtDbId>[^\\|\"]*)\\|(?<NeverDeleteFlag>[^\\|\"]*)\\|(?<HigherNodeFlag>[^\\|\"]*))(?:\")");
                        break;
                    // Text that starts directly with a quote has no marker and is not parsed.
                    case '"':
                        return;
                    default:
                        // We always treat first char as above indicator char
                        usedConnectionDataListString = connectionDataListString.Substring(1);
                        break;
                }
                // Each match becomes one ConnectionDataUpload, which reads a flag only when its
                // group holds text.
                foreach (Match m in detailRegex.Matches(usedConnectionDataListString))
                {
                    this.Add(new ConnectionDataUpload(m));
                }
            }
        }
        #endregion


        /// <summary>
        /// Returns the first entry with the given local DB id, or null.
        /// </summary>
        internal ConnectionDataUpload SelectElement(string localSdtDbId)
        {
            return this.Find(delegate(ConnectionDataUpload x)
            {
                return x.LocalSdtDBId == localSdtDbId;
            });
        }
        #region Overrides

        public override string ToString()
        {
            if (this.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder returnStr = new StringBuilder();
            returnStr.Append('\u0002');

            // append in backup a list of "LocalSdtDbNumber|LocalSdtDbId|RemoteTargetName|RemoteSdtDbNumber|RemoteSdtDbId|NeverDeleteFlag" elements in "
            foreach (ConnectionDataUpload conDataEntry in this)
            {
                returnStr.Append(conDataEntry.ToString());
            }
            return returnStr.ToString();
        }
        #endregion
    }
    #endregion
}
