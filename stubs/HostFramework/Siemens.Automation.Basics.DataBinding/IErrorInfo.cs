// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>What a validation found: its state and its text.</summary>
    public interface IErrorInfo
    {
        string ErrorDescription { get; set; }
        ErrorState ErrorState { get; set; }
    }
}
