// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Model.ProgUnit
{
    public interface IUnitContainer
    {
        dynamic FindUnit(params object[] args);
        dynamic GetUnits(params object[] args);
    }
}
