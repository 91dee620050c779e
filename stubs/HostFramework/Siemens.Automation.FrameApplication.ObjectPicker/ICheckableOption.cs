// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.FrameApplication.ObjectPicker
{
    public interface ICheckableOption
    {
        bool Visible { get; }
        bool InitiallyChecked { get; }
        MultiLanguageString MultiLanguageText { get; set; }
        CheckedChangedCallBack CheckedChangedCallBack { get; }
    }
}
