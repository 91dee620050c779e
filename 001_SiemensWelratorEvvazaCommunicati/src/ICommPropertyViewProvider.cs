/*
 * Contract for the provider of a communication property view: the view, its control and the grid
 * overview controller are settable properties, and it also answers wizard-support and block-kind
 * queries, the wizard-support text coming back through an out parameter.
 */
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Welrator.Evvaza.Communications.PropertyPages;
using Siemens.Welrator.Evvaza.Communications._Enums;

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
