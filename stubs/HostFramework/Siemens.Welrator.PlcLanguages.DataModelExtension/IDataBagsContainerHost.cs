// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.DataModelExtension
{
    public interface IDataBagsContainerHost
    {
        dynamic CreateDataBag(params object[] args);
        dynamic DataBags { get; set; }
        dynamic DeleteDataBag(params object[] args);
    }
}
