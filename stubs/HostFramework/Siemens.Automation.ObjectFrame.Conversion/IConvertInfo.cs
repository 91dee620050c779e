// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.Conversion
{
    /// <summary>What the project conversion knows of an object while it converts it.</summary>
    public interface IConvertInfo
    {
        /// <summary>The number of hook cycles the object has already passed.</summary>
        int GetAlreadyPassedHookCycle(ICoreObject coreObject);
    }
}
