// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.DataModelExtension
{
    public interface IExtensionDataBag
    {
        dynamic PluginId { get; set; }
        dynamic PluginInstance { get; set; }
        dynamic PluginName { get; set; }
    }
}
