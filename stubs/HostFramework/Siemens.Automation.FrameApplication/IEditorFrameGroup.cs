// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.Basics;
using System.Collections;

namespace Siemens.Automation.FrameApplication
{
    public interface IEditorFrameGroup
    {
        IWorkingContext WorkingContext { get; }
        IEnumerable<T> GetFrames<T>();
        void BeginInit();
        void EndInit();
        IFrame Show(string viewId, object payload);
        void RegisterUndoSupport(string undoKey, MultiLanguageString caption, string commandId, IList commandObjects, object argument);
        void RegisterEditorBackgroundLogic(object backgroundLogic);

        void RegisterUndoSupport(object undoParameters);

        void Close();
    }
}
