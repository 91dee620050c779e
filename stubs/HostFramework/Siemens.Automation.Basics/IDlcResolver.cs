// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    /// <summary>Finds a DLC of the working context by the service it offers.</summary>
    public interface IDlcResolver
    {
        T Get<T>() where T : class;
    }
}
