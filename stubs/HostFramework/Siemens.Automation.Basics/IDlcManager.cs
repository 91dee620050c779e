// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    public interface IDlcManager
    {
        object Load(string id);
        void Unload(string id);
        object Load(string id, bool flag);

        bool Unload(object dlc);
    }
}
