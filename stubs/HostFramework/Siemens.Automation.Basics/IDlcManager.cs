// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    public interface IDlcManager
    {
        object Load(string id);
        void Unload(string id);
        void Unload(object dlc);
        object Load(string id, bool isPersistent);
    }
}
