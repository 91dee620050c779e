using System;
using System.Collections.Generic;
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal static class WizardAddressUtilitiesIp
    {
        public static bool IpAddrFromUserProgram(object p0) { return default(bool); }
        public static dynamic ConvertToByteArray(object p0) { return null; }
        public static dynamic GetNodeIpAddress(object p0) { return null; }
        public static dynamic GetNodeClusterIpAddress(object p0) { return null; }
        public static bool IpSuiteViaOtherPath(object p0) { return default(bool); }
        public static bool IsValid(object p0, object p1) { return default(bool); }
        public static bool IsValid(object p0) { return default(bool); }
        public static dynamic GetNodeClusterIpAddressString(object p0) { return null; }
        public static bool IsInterfaceDeactivated(object p0) { return default(bool); }
        public static dynamic ConvertToString(object p0) { return null; }
        public static bool NodeHasIpAddressFromConfiguration(object p0) { return default(bool); }
        public static dynamic GetAddress(object p0) { return null; }
        public static dynamic ConvertToByteArrayMacAddr(object p0) { return null; }
        public static bool IsValidMulticast(object p0) { return default(bool); }
        public static dynamic IsEmpty(object p0) { return null; }
        public static dynamic ConvertToInt64(object p0) { return null; }
        public static dynamic ConvertToStringArray(object p0) { return null; }
    }
}
