// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.BusinessLogic
{
    /// <summary>Called for each object of a product's types when a project of an older version is converted.</summary>
    public interface IConvertInstanceHook
    {
        bool OnConvert(ICoreObject objectToConvert, IConvertInfo conversionInfo);
    }
}
