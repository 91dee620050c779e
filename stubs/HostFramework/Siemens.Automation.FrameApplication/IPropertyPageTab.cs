// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Diagnostics;
using Siemens.Automation.Basics.FormattedText.Model;
using Siemens.Automation.Basics.Licensing;
using Siemens.Automation.Basics.NlsSupport;
using Siemens.Automation.Basics.Services;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.Features;
using Siemens.Automation.FrameApplication.CommandManagerImp;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.CoreObjectUi;
using Siemens.Automation.FrameApplication.ManualDirectoryGenerator;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.OnlineHelp;
using Siemens.Automation.OnlineHelpLib;
using Siemens.Automation.UI.Abstraction.Grid;
using Siemens.Automation.UI.Abstraction.Helpers;
using Siemens.Automation.UI.Controls.Abstraction;
using Siemens.Automation.UI.Controls.Command;
using Siemens.Automation.UI.Controls.Grid.Cells;
using Siemens.Automation.UI.Controls.Grid.Search;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.UI.Controls;
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IPropertyPageTab
    {
    
        void UpdatePropertyPage(ISelectionProvider selectionProvider, IWorkingContext workingContext);
    }
}
