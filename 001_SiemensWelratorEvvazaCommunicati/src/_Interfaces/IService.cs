/*
 * Base contract that IPGService and ITService extend. It exposes the working context, basics
 * facade, image provider, resource manager, settings service, navigation, property-page support,
 * editor support and icon service, plus one method that updates icon state from a validation
 * result and an adapter.
 */
using System;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Automation.Basics;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    public interface IService : IDisposable
    {
        #region member

        IWorkingContext WorkingContext { get; }

        IEvvazaBasicsFacade EvvazaBasicsFacade { get; }

        IImageProvider ImageProvider { get; }

        WizardResourceManager ResourceManager { get; }

        WizardSettingsService SettingsService { get; }

        WizardNavigation Navigation { get; }

        IWizardPropertyPageSupport PropertyPageSupport { get; }

        /// <summary>
        /// The only settable member, so editor support can be replaced after the service exists.
        /// </summary>
        EditorSupportBase EditorSupport { get; set; }

        IconService IconService { get; }

        #endregion member

        #region Methods (1)

        // Public Methods (1) 

        void UpdateIconState(bool validationState, IPropertyAdapter adapterState);

        #endregion Methods
    }
}
