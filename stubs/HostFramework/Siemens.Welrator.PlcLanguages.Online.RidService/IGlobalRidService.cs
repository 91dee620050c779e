// Part of the stand-in for the host framework.

using System;
namespace Siemens.Welrator.PlcLanguages.Online.RidService
{
    public interface IGlobalRidService
    {
    }
}
