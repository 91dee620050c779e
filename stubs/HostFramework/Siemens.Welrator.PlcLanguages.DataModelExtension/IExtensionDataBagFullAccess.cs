// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.DataModelExtension
{
    public interface IExtensionDataBagFullAccess
    {
        dynamic Data { get; set; }
    }
}
