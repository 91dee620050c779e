// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>Finds the blocks of a controller.</summary>
    public interface IBlockService
    {
        ICoreObject[] FindBlockByAddress(ICoreObject target, BlockClass blockClass, int number);
    }
}
