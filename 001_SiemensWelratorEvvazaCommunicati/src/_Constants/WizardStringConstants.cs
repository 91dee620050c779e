namespace Siemens.Welrator.Evvaza.Communications._Constants
{
  #region namespaces

  using System.Text.RegularExpressions;

  #endregion

  /// <summary>
  /// This class holds the shared names for the connection wizard. It covers command ids, XML
  /// sections, block names with their type ids and subtypes, GUI keys, attribute names, image names
  /// and parsing patterns.
  /// </summary>
  public static class WizardStringConstants
  {
    #region file path constants

    /// <summary>
    /// Path for Meta Information files
    /// </summary>
    internal const string FilePathMeta = @".\Meta\";

    #endregion

    #region command processor constants

    /// <summary>
    /// name of the command processor
    /// </summary>
    internal const string CommandProcessor = "Siemens.Automation.CommonServices.CommandProcessor";

    #region commands

    /// <summary>
    /// command id to get the BuildingBlockDB resource id of a connectionDB
    /// </summary>
    internal const string m_Command_GetConnBLRessourceID = "Evvaza.Connections.Block.Base.ConnService.GetResourceString";
        /// <summary>
        /// command id to create the connection
        /// </summary>
    internal const string m_Command_CreateConnection = "Wizard.CreateConnection";
    /// <summary>
    /// This is a command id in the same "Wizard." family as its neighbours.
    /// </summary>
    internal const string m_Command_CreateBaseConnection = "Wizard.CreateBaseConnection";
        /// <summary>
        /// command id to change the communication variant used or changing tcon to full tsend trecv or visa versa
        ///
        /// </summary>
    internal const string m_Command_ChangeInterface = "Wizard.ChangeInterface";
        /// <summary>
        /// command id to change the datablock referenced interface
        /// </summary>
    internal const string m_Command_ChangeConnection = "Wizard.ChangeConnection";
        /// <summary>
        /// command id to change the used subtype for the datablock
        /// </summary>
    internal const string m_Command_SetDBSubtype = "Wizard.SetDBSubtype";
        /// <summary>
        /// command id to set the storage location of the datablock
        /// </summary>
    internal const string m_Command_SetLocalStorage = "Wizard.SetLocalStorage";
        /// <summary>
        /// command id to set the datablock for the remote partner
        /// </summary>
    internal const string m_Command_SetRemotePartner = "Wizard.SetRemotePartner";
        /// <summary>
        /// command id to copy a datablock from the library in the user program
        /// </summary>
    internal const string m_Command_CopyLibraryObjectToProject = "Wizard.CopyLibraryObjectToProject";
    /// <summary>
    /// This command id creates a datablock.
    /// </summary>
    internal const string m_Command_CreateDatablock = "Wizard.CreateDatablock";
        /// <summary>
        /// command id to set the current value of a hmicontainer
        /// </summary>
    internal const string m_Command_SetCurrentValue = "Wizard.SetCurrentValue";
        /// <summary>
        /// command id to delete a datablock and its associated interface
        /// </summary>
    internal const string m_Command_DeleteDB = "Wizard.DeleteDB";
        /// <summary>
        /// command id to set a attribute in the connection datastructure
        /// </summary>
    internal const string m_Command_SetConnectionAttribute = "Wizard.SetConnectionAttribute";
        /// <summary>
        /// command id to activate the bausteineditor with the selected datablock
        /// </summary>
    internal const string m_Command_ActivateBlockEditor = "Wizard.ActivateBlockEditor";
    /// <summary>
    /// This command id changes the global DB.
    /// </summary>
    internal const string m_Command_ChangeGlobalDB = "Wizard.ChangeGlobalDB";
    /// <summary>
    /// This command id creates a global DB.
    /// </summary>
    internal const string m_Command_CreateGlobalDB = "Wizard.CreateGlobalDB";
    #endregion

    #endregion


    // regular expressions
    private const string c_RegStrAdress = @"((([1-9]+[0-9]*)+)|([0-9]))(\$)?\.[0-7](\$)?";
    /// <summary>
    /// regular expression for location
    /// </summary>
    private const string c_RegStrStart = @"(P#)(DB *[1-9]+[0-9]*\$?\.DBX *" + c_RegStrAdress + ")";

    /// <summary>
    /// regular expression for type
    /// </summary>
    private const string c_RegStrType = @"(?<type>(BOOL|BYTE|CHAR|WORD|INT|DWORD|DINT|REAL|TIME))?";

    /// <summary>
    /// regular expression for length
    /// </summary>
    private const string c_RegStrLen = @"(?<length>(\d+))?";

    /// <summary>
    /// Regular expression for tvar-value (st location)
    /// </summary>
    internal static readonly Regex s_Regex = new Regex(
      c_RegStrStart + @" *" +
      c_RegStrType + @" *" +
      c_RegStrLen);

    #region Constant strings for wizard resources
    /// <summary>
    /// PcApplication
    /// </summary>
    internal const string PcApplication = "PcApplication";

    /// <summary>
    /// Section for "TCP" in XML
    /// </summary>
    internal const string SectionTcp = "AddressDetailsTCP";

    /// <summary>
    /// Section for "ISO on TCP" in XML
    /// </summary>
    internal const string SectionIsoOnTcp = "AddressDetailsISOonTCP";

    /// <summary>
    /// Section for "FDL" in XML
    /// </summary>
    internal const string SectionFDL = "AddressDetailsFDL";

    /// <summary>
    /// Section in the xml-file that defines texts for multiuser awareness note
    /// </summary>
    internal const string SectionMUNote = "Note_label";

    /// <summary>
    /// Section in the xml-file that defines texts for multiuser awareness note in PN IO Device overview
    /// </summary>
    internal const string SectionMUNoteInOverview = "Note_labelInOverview";

    #endregion

    #region predefined communication datablocks

    /// <summary>
    /// S7 connection of a S71200/S71500 controller via the Ethernet interface
    /// to an arbitrary device that supports TCP/IP* protocol; compatible to V3
    /// </summary>
    internal const string TCON_IP_v4 = "TCON_IP_v4";

    /// <summary>
    /// S7 connection of a S71200/S71500 controller via the Ethernet interface to an arbitrary device
    /// that supports TCP/IP* protocol; compatible to V4
    /// </summary>
    internal const string TCON_IP_RFC = "TCON_IP_RFC";

    /// <summary>
    /// S7 communication with an S7_300/ S7400  Configured S7 Connection via
    /// ethernet interface to a remote CPU 1200 / CPU S7_1500 station (connection
    /// type S7 connection) Or to an arbitrary device that supports TCP/IP protocol
    /// (Connection type TCP Connection or ISO on TCP connection)
    /// </summary>
    internal const string TCON_Param_Blockname = "TCON_Param";
    /// <summary>
    /// The subtype for this block is "DB.TO.COMM.TCON_PAR", in upper case. It cannot be built as
    /// "DB.TO.COMM." plus this name, unlike the other subtypes.
    /// </summary>
    internal const string TCON_Par_Blockname = "TCON_Par";
    /// <summary>
    /// Its subtype is "DB.TO.COMM." followed by exactly this name.
    /// </summary>
    internal const string TCON_Configured = "TCON_Configured";

    /// <summary>
    /// S7 connection of a S71200/S71500 controller via the Ethernet interface
    /// to an arbitrary device that supports the ISO protocol
    /// </summary>
    internal const string TCON_ISOnative = "TCON_ISOnative";

    /// <summary>
    /// Connection for Comboxes at controls: Depending on the select global
    /// (connection) DB the fitting combo-box is
    /// used; it can be used for all connection db types
    /// </summary>
    internal const string TconGlobal = "TCON_Global";

    //interface member names
    internal const string TCON_ID = "ID";
    /// <summary>
    /// Interface member names are upper case. The GUI key for CONNECT is StorageLocal.
    /// </summary>
    internal const string TCON_CONNECT = "CONNECT";
    /// <summary>
    /// This is the address member name, which the GUI shows through ConnAddressLocal.
    /// </summary>
    internal const string TCON_ADDR = "ADDR";
    /// <summary>
    /// This is the member name for CONT, which SHOW_CONT also refers to.
    /// </summary>
    internal const string TCON_CONT = "CONT";

    #endregion

    #region type and subtype guid

    /// <summary>
    /// guid for TCON_IP_v4
    /// </summary>
    internal const string TconIpV4TypeGuid = "B8D6AFD0-9E46-432C-B322-FFE2A692A401";

    /// <summary>
    /// guid for TCON_IP_RFC
    /// </summary>
    internal const string TconIpRfcTypeGuid = "CCF43043-7595-48F5-8AF0-2B0FD11D846C";

    /// <summary>
    /// guid for TCON_Configured
    /// </summary>
    internal const string TconConfiguredTypeGuid = "4DF15ADB-D912-4A3D-9BC9-629ACB6F7215";

    /// <summary>
    /// guid for TCON_FDL
    /// </summary>
    internal const string TconFdlTypeGuid = "95AF0EB7-DDD6-4BCE-A0E1-26AF326FBA7A";

    /// <summary>
    /// guid for TCON_ISOnative
    /// </summary>
    internal const string TconIsOnativeTypeGuid = "0000-0000";

    /// <summary>
    /// guid for TCON_Global
    /// </summary>
    internal const string TconGlobalDbTypeGuid = "00000000-0000-0000-0000-000000000000";

    /// <summary>
    /// subtype of TCON_IP_v4
    /// </summary>
    internal const string TconIpV4Subtype = "DB.TO.COMM.TCON_IP_v4";

    /// <summary>
    /// subtype of TCON_IP_RFC
    /// </summary>
    internal const string TconIpRfcSubtype = "DB.TO.COMM.TCON_IP_RFC";

    /// <summary>
    /// subtype of TCON_Configured
    /// </summary>
    internal const string TconConfiguredSubtype = "DB.TO.COMM.TCON_Configured";

    /// <summary>
    /// subtype of TCON_FDL
    /// </summary>
    internal const string TconFdlSubtype = "DB.TO.COMM.TCON_FDL";

    /// <summary>
    /// subtype of TCON_ISOnative
    /// </summary>
    internal const string TconIsOnativeSubtype = "DB.TO.COMM.TCON_ISOnative";

    /// <summary>
    /// subtype of TCON_Global
    /// </summary>
    internal const string TconGlobalSubtype = "DB.TO.COMM.TCON_Global";


    /// <summary>
    /// guid of TCON_Param
    /// </summary>
    internal const string TconParamBlocknameTypeGuid = "D04F4E22-2189-4BEB-B955-CA2DF566BCB6";

    /// <summary>
    /// guid of TCON_PAR
    /// </summary>
    internal const string TconParBlocknameTypeGuid = "1AA538C3-78C4-451B-8B89-F52F7530E13F";

    /// <summary>
    /// subtype of TCON_PAR
    /// </summary>
    internal const string TconParSubtype = "DB.TO.COMM.TCON_PAR";

    /// <summary>
    /// subtype of TCON_Param
    /// </summary>
    internal const string TconParamSubtype = "DB.TO.COMM.TCON_Param";

    #endregion

    #region Constant strings for GUI Bridge

    /// <summary>
    /// Every GUI bridge key carries the "TechFunc." prefix. The suffix does not always follow the
    /// constant name, for example ConnectionStorage is "lab_Storage" and MiniConnTableButton is
    /// "REQ_Button", so look a key up by its value.
    /// </summary>
    internal const string ConfigurationMode = "TechFunc.ConfigurationMode";
    internal const string EndPointNameLocal = "TechFunc.EndPointNameLocal";
    internal const string EndPointNamePartner = "TechFunc.EndPointNamePartner";
    internal const string EndPointImageLocal = "TechFunc.EndPointImageLocal";
    internal const string EndPointImagePartner = "TechFunc.EndPointImagePartner";
    internal const string ConnLineImage = "TechFunc.ConnLineImage";
    internal const string InterfaceListLocal = "TechFunc.InterfaceListLocal";
    internal const string InterfaceListPartner = "TechFunc.InterfaceListPartner";
    internal const string ConnSubnetImageLocal = "TechFunc.ConnSubnetImageLocal";
    internal const string ConnSubnetLocal = "TechFunc.ConnSubnetLocal";
    internal const string SubnetImagePartner = "TechFunc.SubnetImagePartner";
    internal const string ConnSubnetPartner = "TechFunc.ConnSubnetPartner";
    internal const string ConnAddressLocal = "TechFunc.ConnAddressLocal";
    internal const string ConnAddressPartner = "TechFunc.ConnAddressPartner";
    internal const string ProtocolType = "TechFunc.ProtocolType";
    /// <summary>
    /// The part after "TechFunc." equals TCON_ID. Likewise StorageLocal ends in TCON_CONNECT, so
    /// GUI keys and interface member names share these spellings.
    /// </summary>
    internal const string ConnectionIDLocal = "TechFunc.ID";
    internal const string ConnectionIDPartner = "TechFunc.ConnectionIDPartner";
    internal const string StorageLocal = "TechFunc.CONNECT";
    /// <summary>
    /// Partner storage has its own key.
    /// </summary>
    internal const string StoragePartner = "TechFunc.StoragePartner";
    internal const string ActiveConnection = "TechFunc.ActiveConnection";
    internal const string PortSettings = "TechFunc.PortSettings";
    internal const string LocalPort = "TechFunc.LocalPort";
    internal const string RemotePort = "TechFunc.RemotePort";
    internal const string TsapSettings = "TechFunc.TsapSettings";
    internal const string LocalTsapAsc = "TechFunc.LocalTsapAsc";
    internal const string RemoteTsapAsc = "TechFunc.RemoteTsapAsc";
    internal const string LocalTsapId = "TechFunc.LocalTsapId";
    internal const string RemoteTsapId = "TechFunc.RemoteTsapId";
    internal const string ConnectionIdPartnerLabel = "TechFunc.ConnectionIdPartnerLabel";
    /// <summary>
    /// The value differs from the constant name.
    /// </summary>
    internal const string ConnectionStorage = "TechFunc.lab_Storage";
    /// <summary>
    /// The value is "ShowMiniConnTable", not "MiniConnTable".
    /// </summary>
    internal const string MiniConnTable = "TechFunc.ShowMiniConnTable";
    /// <summary>
    /// The button key is "REQ_Button".
    /// </summary>
    internal const string MiniConnTableButton = "TechFunc.REQ_Button";
    /// <summary>
    /// The key ends in "LocalLSAP" with no "Id" suffix.
    /// </summary>
    internal const string LocalLSAPId = "TechFunc.LocalLSAP";
    internal const string RemoteLSAPId = "TechFunc.RemoteLSAP";
    internal const string MuNoteWarningIcon = "TechFunc.MuNoteWarningIcon";
    internal const string MuNoteWarningText = "TechFunc.MuNoteWarningText";
    internal const string MuNoteWarningLink = "TechFunc.MuNoteWarningLink";
    /// <summary>
    /// This key controls whether the cluster IP is used locally.
    /// </summary>
    internal const string UseClusterIp = "TechFunc.UseClusterIp";
    /// <summary>
    /// This key controls whether the cluster IP is used on the partner side.
    /// </summary>
    internal const string UseClusterIpRemote = "TechFunc.UseClusterIpRemote";

    #endregion

    #region Interface attribute names

    /// <summary>
    /// Attribute names are plain strings with mixed casing. "interfaceID", the lower-case group and
    /// the Pascal-case group below must be spelled exactly as given.
    /// </summary>
    internal const string InterfaceID = "interfaceID";

    /// <summary>
    /// This group is all lower case.
    /// </summary>
    internal const string ID = "id";
    internal const string ConnectionType = "connectiontype";
    internal const string ActiveEstablished = "activeestablished";

    internal const string RemoteAddress = "remoteaddress";
    /// <summary>
    /// The constant name ends in DB, but the value is just "remoteport".
    /// </summary>
    internal const string RemotePortDB = "remoteport";
    internal const string LocalPortDB = "localport";

    /// <summary>
    /// The values read "tselector", while the constant names say Selector.
    /// </summary>
    internal const string RemoteSelector = "remotetselector";
    internal const string LocalSelector = "localtselector";

    /// <summary>
    /// From here the attribute names switch to Pascal case.
    /// </summary>
    internal const string RemotePBAddress = "RemotePBAddress";
    internal const string LocalPBAddress = "LocalPBAddress";

    internal const string RemoteLSAP = "RemoteLSAP";
    internal const string LocalLSAP = "LocalLSAP";

    internal const string RemoteMACAddress = "RemoteMACAddress";
    internal const string LocalMACAddress = "LocalMACAddress";

    /// <summary>
    /// "Retransmition" is spelled this way in the stored names, and these three values must keep
    /// that spelling.
    /// </summary>
    internal const string CrRetransmitionTime = "CrRetransmitionTime";
    internal const string DataRetransmitionTime = "DataRetransmitionTime";
    internal const string MaxRetransmitionCount = "MaxRetransmitionCount";
    internal const string InactivityTime = "InactivityTime";
    internal const string WindowTime = "WindowTime";

    /// <summary>
    /// These two names use upper case with underscores, unlike the attribute names above.
    /// </summary>
    internal const string REM_PORT_NR = "REM_PORT_NR";
    internal const string REM_IP_ADDR = "REM_IP_ADDR";

    #endregion

    #region Constant strings for ConnLine handling

    /// <summary>
    /// This ends with a dot so an image name can be appended directly. ResourcePath + ConnLineEmpty
    /// gives "Siemens.Welrator.Evvaza.Communications.Resources.ConnLineEmpty.png".
    /// </summary>
    internal const string ResourcePath = "Siemens.Welrator.Evvaza.Communications.Resources.";

    /// <summary>
    /// Each line image name is ConnLinePartPrefix, one or two network parts, an optional Local or
    /// Remote, and then ".png".
    /// </summary>
    internal const string ConnLineEmpty = "ConnLineEmpty.png";
    internal const string ConnLineEthernet = "ConnLineEthernet.png";
    internal const string ConnLineEthernetEthernet = "ConnLineEthernetEthernet.png";
    internal const string ConnLineEthernetLocal = "ConnLineEthernetLocal.png";
    internal const string ConnLineEthernetRemote = "ConnLineEthernetRemote.png";
    internal const string ConnLineMpi = "ConnLineMpi.png";
    internal const string ConnLineMpiMpi = "ConnLineMpiMpi.png";
    internal const string ConnLineMpiLocal = "ConnLineMpiLocal.png";
    internal const string ConnLineMpiRemote = "ConnLineMpiRemote.png";
    internal const string ConnLineProfibus = "ConnLineProfibus.png";
    internal const string ConnLineProfibusProfibus = "ConnLineProfibusProfibus.png";
    internal const string ConnLineProfibusLocal = "ConnLineProfibusLocal.png";
    internal const string ConnLineProfibusRemote = "ConnLineProfibusRemote.png";

    /// <summary>
    /// This image is shown when a device cannot be resolved.
    /// </summary>
    internal const string UnknownDevice = "UnknownDevice.png";

    /// <summary>
    /// Icon names are given exactly as the icon files are named.
    /// </summary>
    internal const string IconNetNodeIE = "ICO_PE_NetnoteIE.ico";
    internal const string IconNetNodePB = "ICO_PE_NetnotePB.ico";
    internal const string IconNetNodeMPI = "ICO_PE_NetnoteMPI.ico";

    // string constants for connline name replacement
    internal const string ConnLinePartPrefix = "ConnLine";
    /// <summary>
    /// These parts build the line image names above. Prefix + Ethernet + Local + Suffix gives
    /// "ConnLineEthernetLocal.png", and Prefix + Mpi + Mpi + Suffix gives "ConnLineMpiMpi.png".
    /// Renaming a part or an image breaks that match.
    /// </summary>
    internal const string ConnLinePartEthernet = "Ethernet";
    internal const string ConnLinePartMpi = "Mpi";
    internal const string ConnLinePartProfiBus = "Profibus";
    internal const string ConnLinePartLocal = "Local";
    internal const string ConnLinePartRemote = "Remote";
    internal const string ConnLinePartSuffix = ".png";

    #endregion

    //other constants
    internal const string WarningIcon = "ICO_PE_InfoWarning2.ico";

    /// <summary>
    /// This fallback text is used when a value has not been set.
    /// </summary>
    internal const string Unspecified = "Unspecified";
    /// <summary>
    /// This fallback text is used when a value cannot be resolved.
    /// </summary>
    internal const string Unknown = "Unknown";

    /// <summary>
    /// Name for the global block container
    /// </summary>
    internal const string Global = "GLOBAL";

    /// <summary>
    /// Name for the connection data block container
    /// </summary>
    internal const string ConnectionData = "ConnectionData";

  

    /// <summary>
    /// interface parameters of tsend
    /// </summary>
    internal const string TADDR_Param = "TADDR_Param";
    /// <summary>
    /// This is an interface parameter name, paired with TADDR_Param.
    /// </summary>
    internal const string ADDR_Send = "ADDR_Send";
    /// <summary>
    /// This is an interface parameter name used to show the connection state.
    /// </summary>
    internal const string SHOW_CONT = "SHOW_CONT";

    #region regular expressions
    /// <summary>
    /// Regular expression for the object id
    /// </summary>
    internal const string ObjectIdRegex = @"(\{){1}([0-9]{7})+\-+([0-9]{4,})(\}){1}"; 

    /// <summary>
    /// Regular expression to seperate a set of a project file entry
    /// </summary>
    internal const string SplitterRegexProjectSet = @"(?:\"")((?<LocalTargetId>[^\|\""]*)\|(?<LocalSdtDbNumber>[^\|\""]*)\|(?<LocalSdtDbId>[^\|\""]*)\|(?<RemoteTargetId>[^\|\""]*)\|(?<RemoteSdtDbNumber>[^\|\""]*)\|(?<RemoteSdtDbId>[^\|\""]*))(?:\"")";

    /// <summary>
    /// Regular expression to seperate a set of a project file entry
    /// </summary>
      internal const string SplitterRegexUploadSet = @"(?:\"")((?<LocalSdtDbNumber>[^\|\""]*)\|(?<LocalSdtDbId>[^\|\""]*)\|(?<RemoteTargetId>[^\|\""]*)\|(?<RemoteSdtDbNumber>[^\|\""]*)\|(?<RemoteSdtDbId>[^\|\""]*)\|(?<NeverDeleteFlag>[^\|\""]*))(?:\"")";

      /// <summary>
      /// Each entry is seven pipe-separated fields inside double quotes; a field may be empty but
      /// may not hold a pipe or a quote. For example "12|a|b|13|c|1|0" yields LocalSdtDbNumber 12
      /// and HigherNodeFlag 0. It is the upload set plus HigherNodeFlag. The upload pattern needs a
      /// quote straight after its sixth field, so it never matches a seven-field entry, and this
      /// pattern never matches a six-field one.
      /// </summary>
      internal const string SplitterRegexUploadNodeInfoSet = @"(?:\"")((?<LocalSdtDbNumber>[^\|\""]*)\|(?<LocalSdtDbId>[^\|\""]*)\|(?<RemoteTargetId>[^\|\""]*)\|(?<RemoteSdtDbNumber>[^\|\""]*)\|(?<RemoteSdtDbId>[^\|\""]*)\|(?<NeverDeleteFlag>[^\|\""]*)\|(?<HigherNodeFlag>[^\|\""]*))(?:\"")";

    #endregion regular expressions

    /// <summary>
    /// These are block names of the compact send and receive instructions.
    /// </summary>
    internal const string TRCV_C = "TRCV_C";
    internal const string TSEND_C = "TSEND_C";

    /// <summary>
    /// This is an attribute name and is matched by string.
    /// </summary>
    internal const string AttributeUseTransientExtraInfo = "UseTransientExtraInfo";
    /// <summary>
    /// This is an attribute name used to set the transient extra info.
    /// </summary>
    internal const string SetTransientExtraInfo = "SetTransientExtraInfo";
    /// <summary>
    /// This is an attribute name marking the active wizard.
    /// </summary>
    internal const string ActiveOUCWizard = "ActiveOUCWizard";
    /// <summary>
    /// This is an attribute name for a flag that keeps an object in the system folder.
    /// </summary>
    internal const string NeverRemoveFromSystemFolder = "NeverRemoveFromSystemFolder";

    /// <summary>
    /// The constant name carries EVVAZA, but the value is "AsLADDR" only.
    /// </summary>
    internal const string EVVAZA_ASLADDR = "AsLADDR";
    /// <summary>
    /// This is the plain LADDR attribute name.
    /// </summary>
    internal const string LADDR = "LADDR";

    /// <summary>
    /// This is an attribute name for a deactivated port.
    /// </summary>
    internal const string PnPortDeactivated = "PnPortDeactivated";
    /// <summary>
    /// "Assigment" is spelled this way in the value, and it must keep that spelling.
    /// </summary>
    internal const string OnBoardCpAssigment = "OnBoardCpAssigment";

  }
}
