// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IPlcDataExportImport
    {
        /// <summary>Called after blocks were imported (argument ImportedBlocks: the imported blocks).</summary>
        void PostImport(Siemens.Automation.Basics.NameObjectCollection arguments);
    }
}
