// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    public interface IDlcManager
    {
        object Load(string id);
        object Load(string id, bool throwIfMissing);
        void Unload(string id);
        bool Unload(object dlc);
    }
}
