// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.API.TypeSystem
{
    public interface IOnlineService
    {
    
        dynamic GetOnlineState(params object[] args);
        /// <summary>Raised when a device goes online or offline.</summary>
        event EventHandler OnlineStateChanged;
    }
}
