// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Basics.Services.ChangeObserver
{
    public interface IEvvazaChangeObserver
    {
        dynamic SetDirty(params object[] args);
    }
}
