// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IBlockLookupLegacy
    {
        ICoreObject FindBlockByName(object parent, object blockClass, object name);

    }
}
