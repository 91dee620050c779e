// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>Reasons of a change that come with transactions, as flags of <see cref="PropertyChangedReason"/>.</summary>
    public static class PropertyAdapterChangedReasons
    {
        public const PropertyChangedReason TransactionBasedChange = (PropertyChangedReason)0x100;
        public const PropertyChangedReason TransactionCompleted = (PropertyChangedReason)0x200;
    }
}
