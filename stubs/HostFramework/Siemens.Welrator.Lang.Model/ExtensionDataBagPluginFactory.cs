// Part of the stand-in for the host framework.

using Siemens.Welrator.PlcLanguages.DataModelExtension;

namespace Siemens.Welrator.Lang.Model
{
    public class ExtensionDataBagPluginFactory
    {
        protected virtual IExtensionDataBagPlugin CreateInstance(IExtensionDataBag dataBag, IExtensionDataBagHostServices hostServices) { return default(IExtensionDataBagPlugin); }
    }
}
