// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    public interface IDlcManager
    {
        object Load(string id);
        void Unload(string id);

        /// <summary>Loads the DLC; with throwOnError false an unknown id gives null.</summary>
        object Load(string id, bool throwOnError);
    }
}
