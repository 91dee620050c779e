// Part of the stand-in for the host framework.
using System.Collections;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IBlockService
    {
        dynamic CreateUserDataType(params object[] args);
        dynamic FindBlockByName(params object[] args);
        dynamic GetBlocksByTypeAndLanguage(params object[] args);
        dynamic GetUniqueName(params object[] args);

        IEnumerable GetBlocksByTypeAndSubtype(ICoreObject plc, BlockClass blockClass, string subtype);

        ICoreObject[] FindBlockByAddress(ICoreObject target, BlockClass blockClass, int number);

        ICoreObject FindBlockByName(object parent, object blockClass, object name);
    }
}
