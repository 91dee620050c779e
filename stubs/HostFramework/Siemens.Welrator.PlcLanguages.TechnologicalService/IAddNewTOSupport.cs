// Part of the stand-in for the host framework.
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IAddNewTOSupport
    {

        string GetTOType(IFilterElement selectedItem);

        Icon GetTOTypeIcon(IFilterElement selectedItem);

        string GetTOLongDescription(IFilterElement selectedItem);

        LCSFilterResults IsTOFeatureAvailable(ICoreObject targetController, IFilterElement selectedItem);

        void OpenEditor(NameObjectCollection arguments);
    }
}
