/*
 * Gathers the internal string constants the PG wizards share: command names with the "PGWiz."
 * prefix, "TechFunc." property keys, label section keys, settings-service names and paths, and
 * names of embedded image and icon resources. The class has no state and no methods. Every member
 * is a string constant. Because the members are const, their values are compiled into each place
 * that uses them, so a changed value takes effect only where that code is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Delegates;
using Siemens.Welrator.Evvaza.Communications._Interfaces;


namespace Siemens.Welrator.Evvaza.Communications._Constants
{
    ///<summary>
    ///String, Int and Double Constants for PG-Wizards.
    ///</summary>
    public static class PGStringConstants
    {
        #region control constants

        // constanst for directmode properties
        internal const string m_Command_CreateConnection = "PGWiz.CreateConnection";             
        /// <summary>
        /// The four command names share the "PGWiz." prefix, and each suffix matches the field name
        /// after m_Command_.
        /// </summary>
        internal const string m_Command_CreateBaseConnection = "PGWiz.CreateBaseConnection";    
        internal const string m_Command_ChangeInterface = "PGWiz.ChangeInterface";
        internal const string m_Command_ChangeConnection = "PGWiz.ChangeConnection";

        
        /// <summary>
        /// Every "TechFunc." key from here to ConnectionOneWay has an Adapter_ property with the
        /// same suffix on IPGService, so keep the two lists aligned when adding or renaming a key.
        /// </summary>
        internal const string EndPointNameLocal = "TechFunc.EndPointNameLocal";
        internal const string EndPointNamePartner = "TechFunc.EndPointNamePartner";
        internal const string EndPointImageLocal = "TechFunc.EndPointImageLocal";
        internal const string EndPointImagePartner = "TechFunc.EndPointImagePartner";
        internal const string ConnLineImage = "TechFunc.ConnLineImage";
        /// <summary>
        /// Text/List of available local Interfaces
        /// </summary>
        internal const string InterfaceListLocal = "TechFunc.InterfaceListLocal";
        /// <summary>
        /// Text/List of available remote Interfaces
        /// </summary>
        internal const string InterfaceListPartner = "TechFunc.InterfaceListPartner";
        
        /// <summary>
        /// Subnet keys come in Local/Partner pairs for the subnet itself, its image and its name.
        /// </summary>
        internal const string ConnSubnetLocal = "TechFunc.ConnSubnetLocal";
        internal const string ConnSubnetImageLocal = "TechFunc.ConnSubnetImageLocal";
        internal const string ConnSubnetPartner = "TechFunc.ConnSubnetPartner";
        internal const string ConnSubnetImagePartner = "TechFunc.ConnSubnetImagePartner";
        internal const string ConnSubnetNameLocal = "TechFunc.ConnSubnetNameLocal";
        internal const string ConnSubnetNamePartner = "TechFunc.ConnSubnetNamePartner";

        internal const string ConnAddressLocal = "TechFunc.ConnAddressLocal";
        internal const string ConnAddressPartner = "TechFunc.ConnAddressPartner";
        
        internal const string ConnectionNameLocal = "TechFunc.ConnectionNameLocal";
        internal const string ConnectionIdLocal = "TechFunc.ConnectionIdLocal";
        internal const string ConnectionActiveConnection = "TechFunc.ConnectionActiveConnection";
        internal const string ConnectionOneWay = "TechFunc.ConnectionOneWay";
        /// <summary>
        /// Unlike the keys above, this value ("TechFunc.ShowMiniConnTable") does not repeat the
        /// field name, and IPGService has no Adapter_ property for it.
        /// </summary>
        internal const string ConnectionShowMiniTable = "TechFunc.ShowMiniConnTable";

        #endregion directmode properties


        #region Connection Properties

        /// <summary>
        /// Uses its own "id_" form rather than the "TechFunc." prefix.
        /// </summary>
        internal const string TreeNodeId = "id_ConnectionParam";

        //referenced from UILABELS types.SCL.1 to .4

        internal const string ADDR1_Section = "ADDR1_label";
        /// <summary>
        /// ADDR, RD and SD each have four section keys numbered 1 to 4, built as prefix, number and
        /// "_label"; for example, RD3 gives "RD3_label".
        /// </summary>
        internal const string ADDR2_Section = "ADDR2_label";
        internal const string ADDR3_Section = "ADDR3_label";
        internal const string ADDR4_Section = "ADDR4_label";

        internal const string RD1_Section = "RD1_label";
        internal const string RD2_Section = "RD2_label";
        internal const string RD3_Section = "RD3_label";
        internal const string RD4_Section = "RD4_label";
        
        internal const string SD1_Section = "SD1_label";
        internal const string SD2_Section = "SD2_label";
        internal const string SD3_Section = "SD3_label";
        internal const string SD4_Section = "SD4_label";

        #endregion

        internal const string SettingServiceFile = "Welrator-Tech-PGWizard-Settings.xml";

        // Constants for SettingsService.
        internal const string SettingServiceReservedPorts = "PGWizard/ReservedPorts";
        /// <summary>
        /// The three settings keys all start with "PGWizard/". The two ID range keys share
        /// "PGWizard/ConnectionIdRangeDec/" and differ only in Min and Max.
        /// </summary>
        internal const string SettingServiceConnectionIdMinDec = "PGWizard/ConnectionIdRangeDec/Min";
        internal const string SettingServiceConnectionIdMaxDec = "PGWizard/ConnectionIdRangeDec/Max";

        // connect image resources
        internal const string ResourcePath = "Siemens.Welrator.Evvaza.Communications.Resources.";
        /// <summary>
        /// ResourcePath ends with a dot, so joining it to a file name gives a full resource name;
        /// for example, ResourcePath + ConnLineMpi gives
        /// "Siemens.Welrator.Evvaza.Communications.Resources.ConnLineMpi.png".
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
        /// The device image is a .png, while the three net-node icons are .ico files.
        /// </summary>
        internal const string UnknownDevice = "UnknownDevice.png";
        internal const string IconNetNodeIE = "ICO_PE_NetnoteIE.ico";
        internal const string IconNetNodePB = "ICO_PE_NetnotePB.ico";
        internal const string IconNetNodeMPI = "ICO_PE_NetnoteMPI.ico";

        // prefix and suffix parts
        internal const string ConnLinePartPrefix = "ConnLine";
        /// <summary>
        /// These parts rebuild the connection-line names above: prefix + Ethernet + Remote + suffix
        /// gives "ConnLineEthernetRemote.png", equal to ConnLineEthernetRemote, and prefix + Mpi +
        /// Mpi + suffix gives ConnLineMpiMpi.
        /// </summary>
        internal const string ConnLinePartEthernet = "Ethernet";
        internal const string ConnLinePartMpi = "Mpi";
        /// <summary>
        /// The field name says ProfiBus, but the value is "Profibus", the spelling the file names
        /// use.
        /// </summary>
        internal const string ConnLinePartProfiBus = "Profibus";
        internal const string ConnLinePartLocal = "Local";
        internal const string ConnLinePartRemote = "Remote";
        internal const string ConnLinePartSuffix = ".png";

        internal const string TCON_ID = "ID";

        internal const string Unspecified = "Unspecified";
        internal const string Unknown = "Unknown";

        // constans for localization of strings in wizards
        internal const string EnablePutGetConnections = "EnablePutGetConnections";        
    }
}
