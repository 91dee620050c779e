// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>What the library shows for a new master copy: its name and its image.</summary>
    public interface IMasterCopyInitializer
    {
        void SetBitmapImage(System.Drawing.Bitmap bitmap);

        void SetName(string name);

        void SetResourceImage(string assemblyName, string resourceType, string imageId);
    }
}
