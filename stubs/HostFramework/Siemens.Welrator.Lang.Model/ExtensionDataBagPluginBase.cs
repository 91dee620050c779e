// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.DataModelExtension;

namespace Siemens.Welrator.Lang.Model
{
    /// <summary>A plugin that keeps its data in a data bag of a block; the host's services reach the bag.</summary>
    public abstract class ExtensionDataBagPluginBase : IExtensionDataBagPlugin
    {
        protected ExtensionDataBagPluginBase(IExtensionDataBag dataBag, IExtensionDataBagHostServices hostServices)
        {
            DataBag = dataBag;
            HostServices = hostServices;
        }

        public IExtensionDataBag DataBag { get; }

        public IExtensionDataBagHostServices HostServices { get; }

        /// <summary>A service of the host: the data bag itself, else what the host services offer.</summary>
        protected T GetHostService<T>() where T : class
        {
            return DataBag as T ?? (HostServices as System.IServiceProvider)?.GetService(typeof(T)) as T;
        }
    }
}
