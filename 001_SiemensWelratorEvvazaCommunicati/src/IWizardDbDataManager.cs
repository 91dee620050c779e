using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Text;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Welrator.Evvaza.Communications._Delegates;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications._Constants;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.UCWizard;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IWizardDbDataManager
    {
        ICoreObject CoreObject { get; }
        DbDataItems DbData { get; }
        string SubType { get; }
        bool IsGlobalDb { get; }
        bool IsTypeSafeDb { get; }
        DataLayerPartner DbDataLayerPartner { get; }
        IWizardDataObject DataObject { get; }
        string GetCurrentValue(string parameterName);
        string GetCurrentValue(string parameterName, int arrayIndex);
        string GetCurrentValue(string parameterName, string childName, int arrayIndex, int childArrayIndex);
        bool SetCurrentValue(string name, int arrayIndex, string value);
        bool SetCurrentMemberValue(string name, string childName, int arrayIndex, int childArrayIndex, string value);
        bool SetCurrentValue(string name, string childName, int arrayIndex, int childArrayIndex, string value);
        void SetTaddrAddress();
        void SetTaddrRemotePort();
        void SetTaddrValues();
        WizardDbType DbType { get; }
    }
}
