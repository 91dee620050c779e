// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>
    /// The hardware configuration's facade (DLC id "Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade").
    /// The in-memory project holds no hardware configuration objects; a controller's light-weight configuration is read
    /// from its attribute "OperationalMode" (names of <see cref="OperationalMode"/> separated by ',').
    /// </summary>
    public class EvvazaBasicsFacade : IDlc, IEvvazaBasicsFacade
    {
        public ILeanConfigObject GetLeanConfigObject(ICoreObject controllerTarget)
        {
            var controller = controllerTarget as CoreObject;
            if (controller == null)
            {
                return null;
            }
            var text = controller.GetAttribute("OperationalMode") as string;
            var mode = string.IsNullOrEmpty(text) ? OperationalMode.None : (OperationalMode)Enum.Parse(typeof(OperationalMode), text, true);
            return new LeanConfigObject(mode);
        }

        public IConfigBase GetConfigObject(ICoreObject coreObject) => null;

        public IActionManager CreateEditActionManager() => null;

        public IEditActionData CreateEditActionData() => null;

        public IMethodData CreateMethodData() => null;

        public IFeedbackService FeedbackService => WorkingContext?.DlcManager.Load(typeof(Siemens.Automation.CommonServices.FeedbackService).FullName) as IFeedbackService;

        public ILinkNavigator LinkNavigator => null;

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }

        private class LeanConfigObject : ILeanConfigObject
        {
            public LeanConfigObject(OperationalMode operationalMode)
            {
                OperationalMode = operationalMode;
            }

            public OperationalMode OperationalMode { get; }
        }
    }
}
