// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Bl.Model.ObjectModel
{
    public interface IUndoDescriptionProvider
    {
        dynamic GetDescription(params object[] args);
    }
}
