// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport.CopyPaste
{
    public interface IBrowsableGridTextualCopyPasteHandler
    {
        dynamic ProvideCopyData(params object[] args);
        dynamic ShowCannotProvideCopyDataMessageBox(params object[] args);
        dynamic CanProvideCopyData(params object[] args);
        dynamic CanPaste(params object[] args);
        dynamic Paste(params object[] args);
    }
}
