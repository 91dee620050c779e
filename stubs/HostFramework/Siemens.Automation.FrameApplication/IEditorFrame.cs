// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;

namespace Siemens.Automation.FrameApplication
{
    public interface IEditorFrame : IHierarchyFrame
    {
        EditorState EditorState { get; set; }
        MultiLanguageString ShortCaption { get; set; }
        event EventHandler Closed;
        void Activate(bool activate);
        void Close();
        bool IsOpenedInLocalSession();
        void RemoveMultiuserBannerPage();
    }
}
