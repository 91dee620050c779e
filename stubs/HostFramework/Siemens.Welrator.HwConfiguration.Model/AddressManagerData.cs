// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Welrator.HwConfiguration.Model
{
    public static class AddressManagerData
    {
        public const string TypeId = "AddressManager";
    }
}
