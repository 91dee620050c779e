using Siemens.Automation.Basics;

namespace Siemens.Welrator.Evvaza.Communications._Delegates
{
    /// <summary>
    /// The TWorkingContext witch is required for a step crossing connection configuration 
    /// e.g. ISO I-Device.
    /// </summary>
    internal delegate IWorkingContext WizardWorkingContext();
}
