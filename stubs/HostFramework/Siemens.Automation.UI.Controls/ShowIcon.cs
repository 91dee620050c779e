// Part of the stand-in for the host framework.
namespace Siemens.Automation.UI.Controls
{
    /// <summary>What a button shows.</summary>
    public enum ShowIcon
    {
        TextOnly,
        IconOnly,
        IconAndText
    }
}
