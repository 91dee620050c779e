// Part of the stand-in for the host framework.

using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UpdateStrategy.Interfaces;
using Siemens.Welrator.Lang.Model;
using System.Collections.Generic;
using System.IO;
using Siemens.Welrator.PlcLanguages.DataModelExtension;

namespace Siemens.Welrator.Lang.Model
{
    public class ExtensionDataBagPluginFactory
    {
        protected virtual IExtensionDataBagPlugin CreateInstance(IExtensionDataBag dataBag, IExtensionDataBagHostServices hostServices) { return default(IExtensionDataBagPlugin); }
    }
}
