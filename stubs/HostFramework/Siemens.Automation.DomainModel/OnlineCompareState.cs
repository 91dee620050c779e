// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainModel
{
    public enum OnlineCompareState
    {
        NotPresent,
        Present,
        Identical,
        Inconsistent,
        NotIdenticalWithPresentProgram,
        PresentWithDifferences,
        Undefined,
        Unknown,
        None,
        NotAvailable,
        Different,
        Unequal,
        PartialEqual,
        Modified,
        Conflicting,
        DownloadInProgress,
        UploadInProgress,
        ModifiedNotDownloaded
    }
}
