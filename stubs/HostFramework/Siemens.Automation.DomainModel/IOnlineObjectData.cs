// Part of the stand-in for the host framework.
namespace Siemens.Automation.DomainModel
{
    /// <summary>The online state of an object: how it compares with its offline counterpart.</summary>
    public interface IOnlineObjectData
    {
        OnlineCompareState OwnCompareState { get; }
    }
}
