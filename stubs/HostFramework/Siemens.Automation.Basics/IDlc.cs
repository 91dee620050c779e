// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    /// <summary>A dynamically loaded component, attached to a working context by the DLC manager.</summary>
    public interface IDlc
    {
        bool Attach(IWorkingContext workingContext);
        void PostAttach();
        void PreDetach();
        void Detach();
        PreDetachResults CanUnload { get; }
        IDlc Clone(IWorkingContext workingContext);
        string ClassName { get; }
        IWorkingContext WorkingContext { get; }
    }
}
