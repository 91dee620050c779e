// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.Model
{
    public class ExtensionDataBagPluginBase
    {
        public ExtensionDataBagPluginBase()
        {
        }

        public ExtensionDataBagPluginBase(params object[] args)
        {
        }
    }
}
