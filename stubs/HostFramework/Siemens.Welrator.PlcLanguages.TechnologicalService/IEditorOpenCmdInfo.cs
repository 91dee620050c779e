// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>A button of the property page that opens an editor for the object of a call.</summary>
    public interface IEditorOpenCmdInfo
    {
        int Priority { get; }
        string Name { get; }
        ICoreObject Target { get; }
        bool IsEnabled { get; }
        void Execute();
    }
}
