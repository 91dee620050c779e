using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications;
using System.ComponentModel;

namespace Siemens.Welrator.Evvaza.Communications.LibraryVersionServiceNotification
{
    internal interface ILibraryVersionServiceNotificationStrategy
    {
        void LibraryVersionChanged(string displayVersion, string prevDisplayVersion);
    }
}
