// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainModel
{
    /// <summary>The online connection an online object was read through.</summary>
    public interface IOnlineService
    {
        /// <summary>The offline object of the project that an online object stands for; null when there is none.</summary>
        ICoreObject FindOfflineObject(ICoreObject onlineObject);
    }
}
