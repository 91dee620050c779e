// Part of the stand-in for the host framework.
namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IAttributeChange
    {
        string AttributeName { get; }
        dynamic GetOldValue(params object[] args);
    }
}
