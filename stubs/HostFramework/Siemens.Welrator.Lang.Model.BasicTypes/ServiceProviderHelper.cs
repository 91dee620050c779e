// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.Model.BasicTypes
{
    public class ServiceProviderHelper
    {
        public static dynamic AccessService<T>(params object[] args) => null;
    }
}
