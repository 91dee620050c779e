using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.DomainServices;
using Siemens.Welrator.Evvaza.Communications.NotificationService;
using Siemens.Welrator.Evvaza.Communications.PGWizard;
using Siemens.Welrator.Evvaza.Communications.PropertyPages;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Helpers;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System.Diagnostics.CodeAnalysis;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using System.ComponentModel;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface ICommPropertyViewProvider
    {
        bool GetWizardSupport(out string wizardSupport);
        void SetWizardBlockKindDepends(BlockKind blockKindToDepend);
        PropertyView PropertyViewControl { get; set; }
        CommGridOverviewController GridOverviewController { get; set; }
        IDictionary<string, object> GetWizardCallbackSupport();
        BlockKind GetBlockKind(ICoreObject workingObject);
        CommPropertyView CommPropertyView { get; set; }
    }
}
