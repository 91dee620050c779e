// Part of the stand-in for the host framework.
namespace Siemens.Automation.DomainModel
{
    /// <summary>The online attributes of an object; its properties are read as "IOnlineObjectData.Name".</summary>
    public interface IOnlineObjectData
    {
        OnlineCompareState OwnCompareState { get; }
    }
}
